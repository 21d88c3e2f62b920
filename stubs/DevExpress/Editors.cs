// DevExpress 替身 (stand-in), 编辑器部分: DevExpress.XtraEditors。
// 只依据本项目调用方 (基础库, 商店插件) 的用法编写, 不是 DevExpress 的源码。
// 每个控件都派生自最接近的 WinForms 控件, 在 Mono WinForms 下可以真实显示和操作。
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>样式控制器 (LayoutControl 实现); 替身中不起作用</summary>
    public interface IStyleController { }

    /// <summary>SearchControl 的搜索目标 (GridControl 实现)</summary>
    public interface ISearchControlClient
    {
        void ApplyFindFilter(string text);
    }

    public enum ImageAlignToText { None, LeftCenter }

    /// <summary>各控件 ToolTip 属性共用的提示组件</summary>
    internal static class ToolTips
    {
        static System.Windows.Forms.ToolTip tip;

        public static void Set(Control control, string text)
        {
            if (tip == null) tip = new System.Windows.Forms.ToolTip();
            tip.SetToolTip(control, text);
        }
    }

    public class XtraForm : Form
    {
        public XtraForm() { IconOptions = new FormIconOptions(this); }

        public FormIconOptions IconOptions { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>窗体图标; Image/LargeImage 尽量转成 Form.Icon</summary>
    public class FormIconOptions
    {
        readonly Form form;
        Image image, largeImage;

        internal FormIconOptions(Form form) { this.form = form; }

        public Image Image { get => image; set { image = value; UpdateIcon(); } }
        public Image LargeImage { get => largeImage; set { largeImage = value; UpdateIcon(); } }
        public SvgImage SvgImage { get; set; }

        void UpdateIcon()
        {
            if (!((image ?? largeImage) is Bitmap bmp)) return;
            try { form.Icon = Icon.FromHandle(bmp.GetHicon()); }
            catch (Exception) { /* 平台不支持时保留默认图标 */ }
        }
    }

    public class XtraUserControl : UserControl { }

    public class TextEdit : TextBox
    {
        string toolTip;

        public TextEdit() { Properties = CreateProperties(); }

        internal virtual RepositoryItemTextEdit CreateProperties() => new RepositoryItemTextEdit(this);

        public RepositoryItemTextEdit Properties { get; }
        public IStyleController StyleController { get; set; }
        public string ToolTip { get => toolTip; set { toolTip = value; ToolTips.Set(this, value); } }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Properties.Apply();
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            AcceptsReturn = true;
            ScrollBars = ScrollBars.Vertical;
        }
    }

    /// <summary>下拉框: 派生自 ComboBox, Properties.Items 即下拉项</summary>
    public class ComboBoxEdit : ComboBox
    {
        string toolTip, lockedText;

        public ComboBoxEdit() { Properties = new RepositoryItemComboBox(this); }

        public RepositoryItemComboBox Properties { get; }
        public IStyleController StyleController { get; set; }
        public string ToolTip { get => toolTip; set { toolTip = value; ToolTips.Set(this, value); } }

        /// <summary>DisableTextEditor (DropDownList) 时, 不在下拉项中的文字会先加入下拉项再选中</summary>
        public override string Text
        {
            get => base.Text;
            set
            {
                lockedText = value;
                if (DropDownStyle != ComboBoxStyle.DropDownList) { base.Text = value; return; }
                int index = string.IsNullOrEmpty(value) ? -1 : FindStringExact(value);
                // DevExpress displays such a value without changing Properties.Items, but this
                // stub adds it to the list, so it also appears in the drop-down afterwards.
                if (index < 0 && !string.IsNullOrEmpty(value)) index = Items.Add(value);
                SelectedIndex = index;
            }
        }

        // ReadOnly: 不接受键入, 用户选择后恢复为代码设定的值
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (Properties.ReadOnly) e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            if (Properties.ReadOnly && IsHandleCreated)
            {
                // A read-only DevExpress editor does not open its drop-down at all. Here the list
                // still opens, and the committed choice is undone afterwards by posting the locked
                // text back through BeginInvoke.
                string keep = lockedText;
                BeginInvoke(new Action(() => Text = keep));
                return;
            }
            base.OnSelectionChangeCommitted(e);
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit() { Properties = new RepositoryItemCheckEdit(this); }

        public RepositoryItemCheckEdit Properties { get; }
        public IStyleController StyleController { get; set; }
    }

    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl() { Properties = new RepositoryItemProgressBar(this); }

        public RepositoryItemProgressBar Properties { get; }
        public IStyleController StyleController { get; set; }

        /// <summary>当前进度 (超出范围时取边界值)</summary>
        public int Position
        {
            get => Value;
            set => Value = Math.Max(Minimum, Math.Min(Maximum, value));
        }
    }

    public class SimpleButton : Button
    {
        string toolTip;

        public SimpleButton() { ImageOptions = new SimpleButtonImageOptions(this); }

        public SimpleButtonImageOptions ImageOptions { get; }
        public IStyleController StyleController { get; set; }
        public string ToolTip { get => toolTip; set { toolTip = value; ToolTips.Set(this, value); } }
    }

    /// <summary>按钮图片; SvgImage 只保存 (无 SVG 渲染)</summary>
    public class SimpleButtonImageOptions
    {
        readonly Button owner;
        ImageAlignToText alignment;

        internal SimpleButtonImageOptions(Button owner) { this.owner = owner; }

        public Image Image { get => owner.Image; set => owner.Image = value; }
        public SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }

        public ImageAlignToText ImageToTextAlignment
        {
            get => alignment;
            set
            {
                alignment = value;
                if (value == ImageAlignToText.LeftCenter)
                {
                    owner.ImageAlign = ContentAlignment.MiddleLeft;
                    owner.TextImageRelation = TextImageRelation.ImageBeforeText;
                }
            }
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles borderStyle;

        public PanelControl() { base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }

        /// <summary>NoBorder 对应无边框, 其余为细边框</summary>
        public new BorderStyles BorderStyle
        {
            get => borderStyle;
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder
                    ? System.Windows.Forms.BorderStyle.None
                    : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>分隔条: 即 WinForms Splitter (SplitPosition / SplitterMoved 语义不变)</summary>
    public class SplitterControl : Splitter { }

    /// <summary>搜索框: 文字改变时让 Client (GridControl) 按文字过滤行</summary>
    public class SearchControl : TextEdit
    {
        internal override RepositoryItemTextEdit CreateProperties() => new RepositoryItemSearchControl(this);

        public new RepositoryItemSearchControl Properties => (RepositoryItemSearchControl)base.Properties;

        public ISearchControlClient Client { get => Properties.Client; set => Properties.Client = value; }

        public object EditValue { get => Text; set => Text = value?.ToString() ?? string.Empty; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // The filter is applied on every text change with no delay, unlike DevExpress
            // SearchControl, which waits for its FindDelay before filtering.
            Client?.ApplyFindFilter(Text);
        }
    }
}
