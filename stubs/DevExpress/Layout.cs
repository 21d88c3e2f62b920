// DevExpress 替身 (stand-in), 布局部分: DevExpress.XtraLayout / DevExpress.XtraLayout.Utils。
// 只依据本项目调用方 (基础库, 商店插件) 的用法编写, 不是 DevExpress 的源码。
// LayoutControl 按各布局项在设计器中的位置/大小摆放控件, 并把项的标题 (Text) 画成 Label。
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraLayout.Utils
{
    /// <summary>布局项内边距, 参数顺序 (左, 右, 上, 下)</summary>
    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom)
        {
            Left = left; Right = right; Top = top; Bottom = bottom;
        }

        public int Left { get; }
        public int Right { get; }
        public int Top { get; }
        public int Bottom { get; }
    }
}

namespace DevExpress.XtraLayout
{
    using LayoutPadding = DevExpress.XtraLayout.Utils.Padding;

    public class OptionsCustomizationForm
    {
        /// <summary>
        /// Only stored, because no customization form exists in this stub, unlike DevExpress.
        /// </summary>
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    /// <summary>
    /// 布局容器 (Root 中的项只排一层)。布局规则 (简化):
    /// 横向按 当前宽度/Root.Size.Width 等比缩放各项;
    /// 纵向保持各行的设计高度 (乘以窗体自动缩放系数), 多出或不足的高度由可拉伸的行承担
    /// (含表格/多行文本/面板等的项, 以及 EmptySpaceItem); 仍不够高时出现滚动条。
    /// 每项先扣除 Padding, 再按 TextLocation 划出标题 Label 区域, 余下给控件。
    /// </summary>
    public class LayoutControl : Panel, ISupportInitialize, IStyleController
    {
        readonly Dictionary<BaseLayoutItem, Label> captions = new Dictionary<BaseLayoutItem, Label>();
        readonly List<Rectangle> separators = new List<Rectangle>();
        LayoutControlGroup root;
        SizeF scale = new SizeF(1f, 1f);
        int initCount;
        bool arranging;

        public LayoutControl()
        {
            AutoScroll = true;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();

        public LayoutControlGroup Root
        {
            get => root;
            set { root = value; PerformLayout(); }
        }

        public void BeginInit() => initCount++;

        public void EndInit()
        {
            if (initCount > 0) initCount--;
            PerformLayout();
        }

        const float MinStretchHeight = 40f;
        static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

        // 窗体自动缩放 (AutoScaleMode.Dpi/Font) 时记下系数, 设计坐标都乘以它。
        // Mono 缩放控件时不缩放 MinimumSize/MaximumSize (.NET 会), 这里替所含控件补上。
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            scale = new SizeF(scale.Width * factor.Width, scale.Height * factor.Height);
            base.ScaleControl(factor, specified);
            if (!IsMono) return;
            Size Scaled(Size s) => new Size((int)Math.Round(s.Width * factor.Width), (int)Math.Round(s.Height * factor.Height));
            foreach (Control c in Controls)
            {
                Size min = Scaled(c.MinimumSize), max = Scaled(c.MaximumSize);
                if (factor.Width * factor.Height >= 1) { c.MaximumSize = max; c.MinimumSize = min; }
                else { c.MinimumSize = min; c.MaximumSize = max; }
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (initCount > 0 || arranging || root == null) return;
            arranging = true;
            try
            {
                // 出现/消失滚动条会改变可用宽度, 此时再排一次
                for (int i = 0; i < 3; i++)
                {
                    Size before = Available;
                    ArrangeItems();
                    if (Available == before) break;
                }
            }
            finally { arranging = false; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var r in separators)
                e.Graphics.FillRectangle(SystemBrushes.ControlDark, r);
        }

        static bool IsStretchable(BaseLayoutItem item)
        {
            if (item is EmptySpaceItem) return true;
            var c = (item as LayoutControlItem)?.Control;
            if (c == null || c.MaximumSize.Height > 0) return false;
            if (c is TextBox box) return box.Multiline;
            return !(c is ButtonBase || c is ComboBox || c is ProgressBar || c is Label);
        }

        // 可用区域: 竖滚动条占去的宽度不算 (Mono 的 ClientSize 不扣除滚动条, DisplayRectangle 扣除)
        Size Available => new Size(Math.Min(ClientSize.Width, DisplayRectangle.Width), ClientSize.Height);

        int Sx(int v) => (int)Math.Round(v * scale.Width);
        int Sy(int v) => (int)Math.Round(v * scale.Height);

        void ArrangeItems()
        {
            var items = root.Items.Where(i => i != null).ToList();
            if (items.Count == 0) return;
            // 项坐标相对 Root 的内容区; Root.Size 比各项范围大出的部分平分在四周 (组的缩进)
            int itemsW = items.Max(i => i.Location.X + i.Size.Width), itemsH = items.Max(i => i.Location.Y + i.Size.Height);
            Size design = new Size(Math.Max(root.Size.Width, itemsW), Math.Max(root.Size.Height, itemsH));
            if (design.Width <= 0 || design.Height <= 0) return;
            var cells = items.ToDictionary(i => i, i => new Rectangle(
                i.Location.X + (design.Width - itemsW) / 2, i.Location.Y + (design.Height - itemsH) / 2, i.Size.Width, i.Size.Height));

            // 纵向: 按各项上下边界切成若干行带; 可拉伸的行带分得多出的高度, 不够高时先压缩它们
            // (每带至少留 MinStretchHeight), 仍不够才出现滚动条。算出每条边界的新 y。
            var ys = cells.Values.SelectMany(r => new[] { r.Top, r.Bottom })
                          .Concat(new[] { 0, design.Height }).Distinct().OrderBy(y => y).ToList();
            var heights = new float[ys.Count];
            var stretch = new bool[ys.Count];
            float stretchTotal = 0, shrinkable = 0;
            for (int b = 0; b + 1 < ys.Count; b++)
            {
                int y0 = ys[b], y1 = ys[b + 1];
                heights[b] = (y1 - y0) * scale.Height;
                stretch[b] = cells.Any(c => c.Value.Top <= y0 && c.Value.Bottom >= y1 && IsStretchable(c.Key));
                if (!stretch[b]) continue;
                stretchTotal += heights[b];
                shrinkable += Math.Max(0, heights[b] - MinStretchHeight);
            }
            float delta = ClientSize.Height - design.Height * scale.Height;
            if (delta < 0) delta = Math.Max(delta, -shrinkable);
            for (int b = 0; b + 1 < ys.Count; b++)
            {
                if (!stretch[b]) continue;
                if (delta >= 0) heights[b] += stretchTotal > 0 ? delta * heights[b] / stretchTotal : 0;
                else heights[b] += delta * Math.Max(0, heights[b] - MinStretchHeight) / shrinkable;
            }
            float total = heights.Sum();
            AutoScrollMinSize = total > ClientSize.Height + 1 ? new Size(0, (int)Math.Ceiling(total)) : Size.Empty;
            Size client = Available;
            var mapY = new Dictionary<int, int>();
            float pos = 0;
            for (int b = 0; b < ys.Count; b++)
            {
                mapY[ys[b]] = (int)Math.Round(pos);
                pos += heights[b];
            }
            // 横向: 等比缩放到当前宽度
            float sx = (float)client.Width / design.Width;
            int MapX(int x) => (int)Math.Round(x * sx);
            Point origin = AutoScrollPosition;

            separators.Clear();
            foreach (var pair in cells)
            {
                var item = pair.Key;
                var r = pair.Value;
                item.Owner = this;
                var cell = Rectangle.FromLTRB(MapX(r.Left), mapY[r.Top], MapX(r.Right), mapY[r.Bottom]);
                cell.Offset(origin);
                var p = item.Padding;
                var inner = Rectangle.FromLTRB(cell.Left + Sx(p.Left), cell.Top + Sy(p.Top),
                    Math.Max(cell.Left + Sx(p.Left), cell.Right - Sx(p.Right)),
                    Math.Max(cell.Top + Sy(p.Top), cell.Bottom - Sy(p.Bottom)));

                // Only control, label and separator items are drawn. An EmptySpaceItem only takes
                // space, and a nested LayoutControlGroup takes its space without its own Items
                // being placed, while DevExpress lays out nested groups.
                switch (item)
                {
                    case LayoutControlItem lci: PlaceControlItem(lci, inner); break;
                    case SimpleLabelItem sli: SetCaption(sli, inner, sli.Text, true, true); break;
                    case SimpleSeparator _: separators.Add(new Rectangle(cell.X, cell.Y + cell.Height / 2, cell.Width, 1)); break;
                }
            }
            Invalidate();
        }

        void PlaceControlItem(LayoutControlItem item, Rectangle inner)
        {
            Rectangle text = Rectangle.Empty, area = inner;
            bool showText = item.TextVisible && !string.IsNullOrEmpty(item.Text);
            if (item.TextVisible)
            {
                Size measured = string.IsNullOrEmpty(item.Text) ? Size.Empty : TextRenderer.MeasureText(item.Text, Font);
                int tw = item.TextSize.Width > 0 ? Sx(item.TextSize.Width) : measured.Width;
                // 比文字行矮时 Mono 的 Label 不画文字, 故至少取文字的高度
                int th = Math.Max(item.TextSize.Height > 0 ? Sy(item.TextSize.Height) : 0, measured.Height);
                th = Math.Min(th, inner.Height);
                tw = Math.Min(tw, inner.Width);
                switch (item.TextLocation)
                {
                    case Locations.Top:
                        text = new Rectangle(inner.X, inner.Y, inner.Width, th);
                        area = Rectangle.FromLTRB(inner.Left, inner.Top + th, inner.Right, inner.Bottom);
                        break;
                    case Locations.Bottom:
                        text = new Rectangle(inner.X, inner.Bottom - th, inner.Width, th);
                        area = Rectangle.FromLTRB(inner.Left, inner.Top, inner.Right, inner.Bottom - th);
                        break;
                    // Locations.Right falls in this branch too, so its caption is placed on the
                    // left here, while DevExpress puts it to the right of the control.
                    default:
                        text = new Rectangle(inner.X, inner.Y, tw, inner.Height);
                        area = Rectangle.FromLTRB(inner.Left + tw, inner.Top, inner.Right, inner.Bottom);
                        break;
                }
            }
            SetCaption(item, text, item.Text, showText && item.ContentVisible, item.Enabled);

            var c = item.Control;
            if (c == null) return;
            if (c.Parent != this) Controls.Add(c);
            int w = area.Width, h = area.Height;
            if (c.MaximumSize.Width > 0) w = Math.Min(w, c.MaximumSize.Width);
            if (c.MaximumSize.Height > 0) h = Math.Min(h, c.MaximumSize.Height);
            // Only the vertical part of ControlAlignment is used. The control always starts at the
            // left edge of the area, unlike DevExpress, which also aligns it horizontally.
            int y = area.Y;
            var align = item.ControlAlignment;
            if (align == ContentAlignment.MiddleLeft || align == ContentAlignment.MiddleCenter || align == ContentAlignment.MiddleRight)
                y += (area.Height - h) / 2;
            else if (align == ContentAlignment.BottomLeft || align == ContentAlignment.BottomCenter || align == ContentAlignment.BottomRight)
                y += area.Height - h;
            c.Bounds = new Rectangle(area.X, y, Math.Max(w, 0), Math.Max(h, 0));
        }

        // 项的标题: 每项一个 Label (按需创建)
        void SetCaption(BaseLayoutItem item, Rectangle bounds, string text, bool visible, bool enabled)
        {
            if (!captions.TryGetValue(item, out var label))
            {
                if (!visible) return;
                label = new Label { AutoSize = false, AutoEllipsis = true, BackColor = Color.Transparent, TextAlign = ContentAlignment.MiddleLeft };
                captions[item] = label;
                Controls.Add(label);
            }
            label.Text = text;
            label.Bounds = bounds;
            label.Enabled = enabled;
            label.Visible = visible && bounds.Width > 0 && bounds.Height > 0;
        }
    }

    /// <summary>布局项基类 (不是控件); 位置与大小为设计坐标</summary>
    public abstract class BaseLayoutItem : ISupportInitialize
    {
        string text;

        internal LayoutControl Owner { get; set; }

        public string Name { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public LayoutPadding Padding { get; set; } = new LayoutPadding(2, 2, 2, 2);
        public Size TextSize { get; set; }
        public bool TextVisible { get; set; } = true;
        public bool AllowHotTrack { get; set; }
        public string CustomizationFormText { get; set; }

        /// <summary>标题; 运行中修改会立即更新显示的 Label</summary>
        public string Text
        {
            get => text;
            set { text = value; Owner?.PerformLayout(); }
        }

        public void BeginInit() { }
        public void EndInit() { Owner?.PerformLayout(); }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        /// <summary>
        /// GroupBordersVisible and EnableIndentsWithoutBorders are only stored, so no group border
        /// or caption is drawn here, unlike DevExpress, which draws them when borders are visible.
        /// </summary>
        public bool GroupBordersVisible { get; set; } = true;
        public List<BaseLayoutItem> Items { get; } = new List<BaseLayoutItem>();
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        bool contentVisible = true, enabled = true;

        public Control Control { get; set; }
        public Locations TextLocation { get; set; }

        /// <summary>控件比格子矮时的纵向对齐 (默认靠上)</summary>
        public ContentAlignment ControlAlignment { get; set; } = ContentAlignment.TopLeft;

        /// <summary>false 时隐藏控件和标题 (仍占位置)</summary>
        public bool ContentVisible
        {
            get => contentVisible;
            set
            {
                contentVisible = value;
                if (Control != null) Control.Visible = value;
                Owner?.PerformLayout();
            }
        }

        public bool Enabled
        {
            get => enabled;
            set
            {
                enabled = value;
                if (Control != null) Control.Enabled = value;
                Owner?.PerformLayout();
            }
        }
    }

    /// <summary>空白项 (可拉伸)</summary>
    public class EmptySpaceItem : BaseLayoutItem { }

    /// <summary>只显示文字的项</summary>
    public class SimpleLabelItem : BaseLayoutItem { }

    /// <summary>分隔线</summary>
    public class SimpleSeparator : BaseLayoutItem
    {
        public SimpleSeparator() { Padding = new LayoutPadding(0, 0, 0, 0); }
    }
}
