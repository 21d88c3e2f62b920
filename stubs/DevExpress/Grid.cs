// DevExpress 替身 (stand-in), 表格部分: DevExpress.XtraGrid (.Views.Base / .Views.Grid / .Columns)。
// 只依据本项目调用方 (商店插件的 ModuleInstalledCtl) 的用法编写, 不是 DevExpress 的源码。
// GridControl 内含一个 DataGridView 显示 DataSource; GridView 的列 (FieldName/Caption/Visible...) 应用到它上面。
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>内嵌导航条; 替身只保存 Margin</summary>
    public class GridEmbeddedNavigator
    {
        public System.Windows.Forms.Padding Margin { get; set; }
    }

    public class GridControl : Control, ISupportInitialize, ISearchControlClient
    {
        readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            BackgroundColor = SystemColors.Window,
        };
        BaseView mainView;
        string findText = string.Empty;
        int initCount;

        public GridControl()
        {
            Controls.Add(grid);
            grid.RowPostPaint += Grid_RowPostPaint;
        }

        public GridEmbeddedNavigator EmbeddedNavigator { get; } = new GridEmbeddedNavigator();

        /// <summary>
        /// Views in this list are only stored, and only MainView is applied to the grid, unlike
        /// DevExpress, which also uses the collection for detail views.
        /// </summary>
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public BaseView MainView
        {
            get => mainView;
            set
            {
                mainView = value;
                if (value != null && value.GridControl != this) value.GridControl = this;
                ApplyView();
            }
        }

        /// <summary>数据源 (DataTable, BindingSource, 列表...)</summary>
        public object DataSource
        {
            get => grid.DataSource;
            set
            {
                grid.DataSource = value;
                ApplyFindFilter(findText);
                ApplyView();
            }
        }

        public void BeginInit() => initCount++;

        public void EndInit()
        {
            if (initCount > 0) initCount--;
            ApplyView();
        }

        /// <summary>
        /// 把 GridView 的设置应用到 DataGridView: 只读, 行头宽; 有列定义时按 VisibleIndex 顺序
        /// 只建可见列 (FieldName 绑定, Caption 作列头, Width 作比例宽度, MinWidth, 对齐); 无列定义时自动生成列。
        /// </summary>
        internal void ApplyView()
        {
            if (initCount > 0 || !(mainView is GridView view)) return;
            grid.ReadOnly = view.OptionsBehavior.ReadOnly;
            if (view.IndicatorWidth > 0) grid.RowHeadersWidth = Math.Max(4, view.IndicatorWidth);
            var wanted = view.Columns.Where(c => c != null && c.Visible)
                .OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex).ToList();
            grid.AutoGenerateColumns = wanted.Count == 0;
            if (wanted.Count == 0) return;
            // The check compares only which GridColumn objects back the columns. Caption, Width or
            // alignment changed later on the same columns are therefore not shown here, unlike
            // DevExpress, which updates the grid at once.
            if (grid.Columns.Count == wanted.Count && wanted.Select((c, i) => grid.Columns[i].Tag == c).All(x => x)) return;
            grid.Columns.Clear();
            foreach (var gc in wanted)
            {
                var column = new DataGridViewTextBoxColumn
                {
                    Tag = gc,
                    Name = gc.Name ?? gc.FieldName,
                    DataPropertyName = gc.FieldName,
                    HeaderText = gc.Caption ?? gc.FieldName,
                    FillWeight = gc.Width > 0 ? gc.Width : 100,
                    MinimumWidth = Math.Max(2, gc.MinWidth),
                };
                column.DefaultCellStyle.Alignment = ToAlignment(gc.AppearanceCell);
                column.HeaderCell.Style.Alignment = ToAlignment(gc.AppearanceHeader);
                grid.Columns.Add(column);
            }
        }

        static DataGridViewContentAlignment ToAlignment(AppearanceObject appearance)
        {
            if (!appearance.Options.UseTextOptions) return DataGridViewContentAlignment.NotSet;
            return appearance.TextOptions.HAlignment == HorzAlignment.Center
                ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
        }

        /// <summary>当前行移动 (GridView.MoveNext 用)</summary>
        internal void MoveCurrent(int delta)
        {
            if (grid.DataSource == null || grid.BindingContext == null) return;
            var manager = grid.BindingContext[grid.DataSource, grid.DataMember];
            if (manager.Count > 0) manager.Position = Math.Max(0, Math.Min(manager.Count - 1, manager.Position + delta));
        }

        /// <summary>SearchControl 的搜索: 任一列的文字包含搜索文字的行才显示 (经 DataView 行过滤)</summary>
        public void ApplyFindFilter(string text)
        {
            findText = text ?? string.Empty;
            var list = grid.DataSource as IBindingListView ?? (grid.DataSource as DataTable)?.DefaultView;
            if (list == null || !list.SupportsFiltering) return;
            if (findText.Trim().Length == 0) { list.RemoveFilter(); return; }
            var like = new StringBuilder();
            foreach (char ch in findText.Trim())
            {
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']') like.Append('[').Append(ch).Append(']');
                else if (ch == '\'') like.Append("''");
                else like.Append(ch);
            }
            var parts = new List<string>();
            foreach (PropertyDescriptor p in ListBindingHelper.GetListItemProperties(list))
                parts.Add("CONVERT([" + p.Name.Replace("]", "\\]") + "], 'System.String') LIKE '%" + like + "%'");
            if (parts.Count > 0) list.Filter = string.Join(" OR ", parts);
        }

        // 行头: 引发 CustomDrawRowIndicator, 画出处理方给的文字 (如行号)
        void Grid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            if (!grid.RowHeadersVisible || !(mainView is GridView view)) return;
            // Only the DisplayText set by the handler is drawn, centred in the row header, and
            // RowHandle is the DataGridView row index.
            string text = view.RaiseRowIndicator(e.RowIndex);
            if (string.IsNullOrEmpty(text)) return;
            var bounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, grid.RowHeadersWidth, e.RowBounds.Height);
            TextRenderer.DrawText(e.Graphics, text, grid.RowHeadersDefaultCellStyle.Font ?? grid.Font, bounds,
                grid.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : ISupportInitialize
    {
        GridControl gridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get => gridControl;
            set
            {
                gridControl = value;
                if (value != null && value.MainView == null) value.MainView = this;
            }
        }

        public void BeginInit() { }
        public void EndInit() { gridControl?.ApplyView(); }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        public RowIndicatorCustomDrawEventArgs(int rowHandle) { RowHandle = rowHandle; }

        public int RowHandle { get; }
        public RowIndicatorInfo Info { get; } = new RowIndicatorInfo();
    }

    public class RowIndicatorInfo
    {
        public bool IsRowIndicator { get; internal set; } = true;
        public string DisplayText { get; set; }
    }

    public class GridOptionsBehavior
    {
        public bool ReadOnly { get; set; }
    }

    /// <summary>替身只保存</summary>
    public class GridOptionsView
    {
        /// <summary>
        /// ShowGroupPanel is only stored, so this stub never shows a group panel, while DevExpress
        /// shows one above the rows when it is true.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
    }

    public class GridView : BaseView
    {
        public List<GridColumn> Columns { get; } = new List<GridColumn>();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        /// <summary>
        /// DetailHeight is only stored and has no effect here.
        /// </summary>
        public int DetailHeight { get; set; }
        public int IndicatorWidth { get; set; }

        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;

        /// <summary>当前行移到下一行</summary>
        public void MoveNext() => GridControl?.MoveCurrent(1);

        internal string RaiseRowIndicator(int rowHandle)
        {
            if (CustomDrawRowIndicator == null) return null;
            var e = new RowIndicatorCustomDrawEventArgs(rowHandle);
            CustomDrawRowIndicator(this, e);
            return e.Info.DisplayText;
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; }
        public int MinWidth { get; set; }
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
    }
}
