// DevExpress 替身 (stand-in), 选项卡部分: DevExpress.XtraTab。
// 只依据本项目调用方 (商店插件的 StoreView) 的用法编写, 不是 DevExpress 的源码。
// XtraTabControl 即 WinForms TabControl, XtraTabPage 即 TabPage。
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Svg;

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top }

    /// <summary>页头文字方向; 替身只保存</summary>
    public enum TabOrientation { Default, Vertical }

    /// <summary>页头图片位置; 替身只保存</summary>
    public enum TabPageImagePosition { Default, Left }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        XtraTabPage pending;

        public XtraTabControl() { ShowToolTips = true; }

        public TabHeaderLocation HeaderLocation { get; set; }
        public TabOrientation HeaderOrientation { get; set; }
        public TabPageImagePosition PageImagePosition { get; set; }

        /// <summary>可在页加入之前设置, 加入后生效</summary>
        public XtraTabPage SelectedTabPage
        {
            get => SelectedTab as XtraTabPage;
            set
            {
                if (value != null && TabPages.Contains(value)) { SelectedTab = value; pending = null; }
                else pending = value;
            }
        }

        public int SelectedTabPageIndex
        {
            get => SelectedIndex;
            set { if (value >= 0 && value < TabPages.Count) SelectedIndex = value; }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (pending != null && e.Control == pending) SelectedTabPage = pending;
        }

        public void BeginInit() { }
        public void EndInit() { if (pending != null) SelectedTabPage = pending; }
    }

    public class XtraTabPage : TabPage
    {
        SuperToolTip superTip;
        string tooltip;

        public XtraTabPageImageOptions ImageOptions { get; } = new XtraTabPageImageOptions();

        /// <summary>页头提示 (即 ToolTipText)</summary>
        public string Tooltip { get => tooltip; set { tooltip = value; ToolTipText = value; } }

        /// <summary>多行提示; 转成页头提示文字</summary>
        public SuperToolTip SuperTip
        {
            get => superTip;
            set
            {
                superTip = value;
                if (string.IsNullOrEmpty(tooltip)) ToolTipText = value?.ToPlainText();
            }
        }
    }

    /// <summary>页图标; SvgImage 只保存 (无 SVG 渲染)</summary>
    public class XtraTabPageImageOptions
    {
        public SvgImage SvgImage { get; set; }
    }
}
