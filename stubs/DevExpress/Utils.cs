// DevExpress 替身 (stand-in), 公共部分: DevExpress.Utils / DevExpress.Utils.Svg / DevExpress.LookAndFeel。
// 只依据本项目调用方 (基础库, 商店插件) 的用法编写, 不是 DevExpress 的源码。
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }

    public enum HorzAlignment { Default, Near, Center }

    public enum VertAlignment { Default, Center }

    /// <summary>布局项标题的位置 (Default = 左侧)</summary>
    public enum Locations { Default, Top, Bottom }

    /// <summary>外观: 字体与文字对齐</summary>
    public class AppearanceObject
    {
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
    }

    /// <summary>多行提示; 替身中以各项文字拼成普通提示文字</summary>
    public class SuperToolTip
    {
        public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();

        internal string ToPlainText()
        {
            var lines = new List<string>();
            foreach (var item in Items)
                if (!string.IsNullOrEmpty(item?.Text)) lines.Add(item.Text);
            return string.Join("\n", lines);
        }
    }

    public class ToolTipItem
    {
        public string Text { get; set; }
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>SVG 图像: 替身只保存原始字节 (Mono 下无 SVG 渲染)</summary>
    public class SvgImage
    {
        public SvgImage(byte[] data) { Data = data; }

        public byte[] Data { get; }

        /// <summary>ModuleBase 中 (SvgImage)Properties.Resources.Default 用到; null 得 null</summary>
        public static explicit operator SvgImage(byte[] data) => data == null ? null : new SvgImage(data);
    }
}

namespace DevExpress.LookAndFeel
{
    // 调用方只有 using DevExpress.LookAndFeel; 命名空间须存在, 故放一个内部占位类型。
    internal static class NamespaceAnchor { }
}
