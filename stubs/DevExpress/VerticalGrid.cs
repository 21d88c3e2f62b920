// DevExpress 替身 (stand-in), 属性表部分: DevExpress.XtraVerticalGrid (.Events / .Rows)。
// 只依据本项目调用方 (基础库的 PropertyView) 的用法编写, 不是 DevExpress 的源码。
// PropertyGridControl 即 WinForms PropertyGrid; PropertyDescriptionControl 显示选中属性的说明。
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    public enum EditorAlignment { Default, Stretch }

    /// <summary>替身只保存</summary>
    public class PGridOptionsBehavior
    {
        public bool SmartExpand { get; set; } = true;
    }

    /// <summary>替身只保存</summary>
    public class PGridOptionsView
    {
        public DefaultBoolean AllowReadOnlyRowAppearance { get; set; }
        public EditorAlignment EditorAlignment { get; set; }
        public int FixedLineWidth { get; set; }
        public int MinRowAutoHeight { get; set; }
    }

    /// <summary>
    /// 属性表: SelectedObject 的属性可直接编辑。选中对象改变时, 为每个可浏览属性引发一次 CustomRowCreated
    /// (数值属性的行是 PGridNumericEditorRow; 行上的 Min/Max 等设置替身不强制)。
    /// </summary>
    public class PropertyGridControl : PropertyGrid, ISupportInitialize
    {
        public int BandsInterval { get; set; }
        public Rectangle CustomizationFormBounds { get; set; }
        public PGridOptionsBehavior OptionsBehavior { get; } = new PGridOptionsBehavior();
        public PGridOptionsView OptionsView { get; } = new PGridOptionsView();

        /// <summary>替身只保存 (PropertyGrid 没有边框样式)</summary>
        public BorderStyles BorderStyle { get; set; }

        public event CustomRowCreatedEventHandler CustomRowCreated;

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, whereas the DevExpress control holds back
        /// layout and row updates until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        // 窗体自动缩放时 Mono 把 PropertyGrid 的表格缩放两次 (外框 BorderHelperControl 按新大小重设它之后又缩放它),
        // 表格只占外框的一部分; 这里按外框重设 (外框留 1 像素边)
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            foreach (Control frame in Controls)
                if (frame.GetType().Name == "BorderHelperControl" && frame.Controls.Count == 1)
                    frame.Controls[0].Bounds = new Rectangle(1, 1, frame.ClientSize.Width - 2, frame.ClientSize.Height - 2);
        }

        protected override void OnSelectedObjectsChanged(EventArgs e)
        {
            base.OnSelectedObjectsChanged(e);
            if (CustomRowCreated == null || SelectedObject == null) return;
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(SelectedObject, new Attribute[] { BrowsableAttribute.Yes }))
            {
                // Each browsable property becomes one flat row here, with no category rows and no
                // child rows for expandable properties, unlike the DevExpress property grid, which
                // builds both.
                var row = IsNumeric(p.PropertyType) ? new PGridNumericEditorRow() : new BaseRow();
                row.Properties.FieldName = p.Name;
                CustomRowCreated(this, new CustomRowCreatedEventArgs(row));
            }
        }

        static bool IsNumeric(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            switch (Type.GetTypeCode(t))
            {
                case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                    return !t.IsEnum;
                default:
                    return false;
            }
        }
    }

    /// <summary>显示 PropertyGrid 当前选中属性的名称和说明 (此时隐藏 PropertyGrid 自带的说明区)</summary>
    public class PropertyDescriptionControl : Label
    {
        PropertyGridControl propertyGrid;

        public PropertyDescriptionControl()
        {
            AutoSize = false;
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Padding = new System.Windows.Forms.Padding(4);
        }

        public IStyleController StyleController { get; set; }

        public PropertyGridControl PropertyGrid
        {
            get => propertyGrid;
            set
            {
                if (propertyGrid != null) propertyGrid.SelectedGridItemChanged -= Grid_SelectedGridItemChanged;
                propertyGrid = value;
                if (propertyGrid == null) return;
                propertyGrid.HelpVisible = false;
                propertyGrid.SelectedGridItemChanged += Grid_SelectedGridItemChanged;
            }
        }

        void Grid_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            var item = e.NewSelection;
            Text = item == null ? string.Empty : item.Label + "\r\n" + item.PropertyDescriptor?.Description;
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Events
{
    public delegate void CustomRowCreatedEventHandler(object sender, CustomRowCreatedEventArgs e);

    public class CustomRowCreatedEventArgs : EventArgs
    {
        public CustomRowCreatedEventArgs(BaseRow row) { Row = row; }

        public BaseRow Row { get; }
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        public string FieldName { get; set; }
    }

    public class BaseRow
    {
        public RowProperties Properties { get; } = new RowProperties();
    }

    /// <summary>数值属性行; 替身只保存这些设置</summary>
    public class PGridNumericEditorRow : BaseRow
    {
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public bool ShowTrackBar { get; set; }
        public bool IgnoreMinMaxForSpinEdit { get; set; }
    }
}
