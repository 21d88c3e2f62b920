using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;

namespace AT.Librarys.Container.Toolkit.Vision
{
    /// <summary>
    /// Lib窗体回调接口
    /// PixelEquivalent : 像素当量[%s/s]
    /// </summary>
    public interface IWindowImage : IToolkitBase, IModuleBase
    {
        /// <summary>
        /// A plain double; the interface puts no range on it, so how zero or negative values are
        /// handled is left to each implementation.
        /// </summary>
        double PixelEquivalent { get; set; }

        /// <summary>
        /// Read-only through this interface; callers cannot assign an image here.
        /// </summary>
        CObject Image { get; }

        /// <summary>
        /// 显示图片
        /// </summary>
        /// <returns></returns>
        bool ShowImage();

        /// <summary>
        /// 显示图片
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        bool ShowImage(CObject image);

        /// <summary>
        /// 显示图片
        /// </summary>
        /// <param name="image"></param>
        /// <param name="isClear"></param>
        /// <returns></returns>
        bool ShowImage(CObject image, bool isClear);

        /// <summary>
        /// 还原窗体
        /// </summary>
        void WindowFit();

        /// <summary>
        /// 窗体至于顶层
        /// </summary>
        void ShowWindowTop();

        /// <summary>
        /// 显示对象
        /// </summary>
        /// <param name="cObject"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        bool ShowObject(CObject cObject, WindowColor? color = null);

        /// <summary>
        /// 显示十字
        /// </summary>
        /// <param name="position"></param>
        /// <param name="size"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        bool ShowObject(CPoint position, int size, WindowColor? color = null);

        /// <summary>
        /// 显示十字
        /// </summary>
        /// <param name="position"></param>
        /// <param name="size"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        bool ShowObject(CPointAngle position, int size, WindowColor? color = null);

        /// <summary>
        /// 显示直线
        /// </summary>
        /// <param name="line"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        bool ShowObject(CLine line, WindowColor? color = null);

        /// <summary>
        /// 显示矩形
        /// </summary>
        /// <param name="rectangle1"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        bool ShowObject(CRectangle1 rectangle1, WindowColor? color = null);

        /// <summary>
        /// 显示矩形
        /// </summary>
        /// <param name="rectangle2"></param>
        /// <param name="isArrow"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        bool ShowObject(CRectangle2 rectangle2, bool isArrow = true, WindowColor? color = null);

        /// <summary>
        /// 显示圆
        /// </summary>
        /// <param name="circle"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        bool ShowObject(CCircle circle, WindowColor? color = null);

        /// <summary>
        /// 显示扇形圆
        /// </summary>
        /// <param name="circleArc"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        bool ShowObject(CCircleArc circleArc, WindowColor? color = null);

        /// <summary>
        /// 显示椭圆
        /// </summary>
        /// <param name="ellipse"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        bool ShowObject(CEllipse ellipse, WindowColor? color = null);

        /// <summary>
        /// 显示扇形椭圆
        /// </summary>
        /// <param name="ellipseArc"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        bool ShowObject(CEllipseArc ellipseArc, WindowColor? color = null);

        /// <summary>
        /// 显示文字
        /// </summary>
        /// <param name="text"></param>
        /// <param name="fontSize"></param>
        /// <param name="color"></param>
        /// <param name="coord"></param>
        /// <returns></returns>
        bool ShowText(string text, int fontSize, WindowColor? color = null, WindowImageCoord coord = WindowImageCoord.Window);

        /// <summary>
        /// 显示文字
        /// </summary>
        /// <param name="text"></param>
        /// <param name="color"></param>
        /// <param name="coord"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        bool ShowText(string text, WindowColor? color = null, WindowImageCoord coord = WindowImageCoord.Window, WindowImageFont font = null);

        /// <summary>
        /// 显示文字
        /// </summary>
        /// <param name="text"></param>
        /// <param name="position"></param>
        /// <param name="color"></param>
        /// <param name="coord"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        bool ShowText(string text, CPoint position, WindowColor? color = null, WindowImageCoord coord = WindowImageCoord.Image, WindowImageFont font = null);

        /// <summary>
        /// 增加检测对象
        /// </summary>
        /// <param name="cObject"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        bool AddObject(CObject cObject, WindowColor? color = null);

        /// <summary>
        /// 增加显示对象
        /// </summary>
        /// <param name="point"></param>
        /// <param name="size"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        object AddObject(CPoint point, int size, WindowColor? color = null);

        /// <summary>
        /// 增加显示对象
        /// </summary>
        /// <param name="points"></param>
        /// <param name="size"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        object AddObject(List<CPoint> points, int size, WindowColor? color = null);

        /// <summary>
        /// 增加显示对象
        /// </summary>
        /// <param name="point"></param>
        /// <param name="length"></param>
        /// <param name="width"></param>
        /// <param name="isCenterLine"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        object AddObject(CPointAngle point, double length, double width, bool isCenterLine, WindowColor? color);

        /// <summary>
        /// 增加显示对象
        /// </summary>
        /// <param name="position"></param>
        /// <param name="size"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        object AddObject(CPointAngle position, int size, WindowColor? color = null);

        /// <summary>
        /// 增加显示对象
        /// </summary>
        /// <param name="line"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        object AddObject(CLine line, WindowColor? color = null);

        /// <summary>
        /// 增加显示对象
        /// </summary>
        /// <param name="rectangle1"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        object AddObject(CRectangle1 rectangle1, WindowColor? color = null);

        /// <summary>
        /// 增加显示对象
        /// </summary>
        /// <param name="rectangle2"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        object AddObject(CRectangle2 rectangle2, bool isArrow = true, WindowColor? color = null);

        /// <summary>
        /// 增加显示对象
        /// </summary>
        /// <param name="circle"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        object AddObject(CCircle circle, WindowColor? color = null);

        /// <summary>
        /// 增加显示对象
        /// </summary>
        /// <param name="circleArc"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        object AddObject(CCircleArc circleArc, WindowColor? color = null);

        /// <summary>
        /// 增加显示对象
        /// </summary>
        /// <param name="ellipse"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        object AddObject(CEllipse ellipse, WindowColor? color = null);

        /// <summary>
        /// 增加显示对象
        /// </summary>
        /// <param name="ellipseArc"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        object AddObject(CEllipseArc ellipseArc, WindowColor? color = null);

        /// <summary>
        /// 增加显示对象
        /// </summary>
        /// <param name="contour"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        object AddObject(CContour contour, WindowColor? color = null);

        /// <summary>
        /// 增加显示文字
        /// </summary>
        /// <param name="text"></param>
        /// <param name="position"></param>
        /// <param name="color"></param>
        /// <param name="coord"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        ShowTextEventArgs AddText(string text, CPoint position, WindowColor? color = null, WindowImageCoord coord = WindowImageCoord.Image, WindowImageFont font = null);

        /// <summary>
        /// 增加显示文字
        /// </summary>
        /// <param name="text"></param>
        /// <param name="color"></param>
        /// <param name="coord"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        ShowTextEventArgs AddText(string text, WindowColor? color = null, WindowImageCoord coord = WindowImageCoord.Window, WindowImageFont font = null);

        /// <summary>
        /// 增加显示文字
        /// </summary>
        /// <param name="text"></param>
        /// <param name="fontSize"></param>
        /// <param name="color"></param>
        /// <param name="coord"></param>
        /// <returns></returns>
        ShowTextEventArgs AddText(string text, int fontSize, WindowColor? color = null, WindowImageCoord coord = WindowImageCoord.Window);

        /// <summary>
        /// 增加点位
        /// </summary>
        /// <param name="points"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        bool AddPos(List<CPoint> points, int size);

        /// <summary>
        /// 显示增加对象
        /// </summary>
        /// <returns></returns>
        bool ShowAdd();

        /// <summary>
        /// 鼠标绘制对象中
        /// </summary>
        /// <param name="line"></param>
        void DrawObjectUpdate(CLine line);

        /// <summary>
        /// 鼠标绘制对象中
        /// </summary>
        /// <param name="rectangle1"></param>
        void DrawObjectUpdate(CRectangle1 rectangle1);

        /// <summary>
        /// 鼠标绘制对象中
        /// </summary>
        /// <param name="rectangle2"></param>
        void DrawObjectUpdate(CRectangle2 rectangle2);

        /// <summary>
        /// 鼠标绘制对象中
        /// </summary>
        /// <param name="circle"></param>
        void DrawObjectUpdate(CCircle circle);

        /// <summary>
        /// 鼠标绘制对象中
        /// </summary>
        /// <param name="circleSector"></param>
        void DrawObjectUpdate(CCircleArc circleSector);

        /// <summary>
        /// 鼠标绘制对象中
        /// </summary>
        /// <param name="ellipse"></param>
        void DrawObjectUpdate(CEllipse ellipse);

        /// <summary>
        /// 鼠标绘制对象中
        /// </summary>
        /// <param name="ellipseSector"></param>
        void DrawObjectUpdate(CEllipseArc ellipseSector);

        /// <summary>
        /// 鼠标绘制对象中
        /// </summary>
        /// <param name="contour"></param>
        void DrawObjectUpdate(CContour contour);

        /// <summary>
        /// 鼠标绘制对象中
        /// </summary>
        /// <param name="lin"></param>
        void DrawObjectFinish(out CLine lin);

        /// <summary>
        /// 鼠标绘制对象中
        /// </summary>
        /// <param name="rectangle1"></param>
        void DrawObjectFinish(out CRectangle1 rectangle1);

        /// <summary>
        /// 鼠标绘制对象中
        /// </summary>
        /// <param name="rectangle2"></param>
        void DrawObjectFinish(out CRectangle2 rectangle2);

        /// <summary>
        /// 鼠标绘制对象中
        /// </summary>
        /// <param name="circle"></param>
        void DrawObjectFinish(out CCircle circle);

        /// <summary>
        /// 鼠标绘制对象中
        /// </summary>
        /// <param name="circleS"></param>
        void DrawObjectFinish(out CCircleArc circleS);

        /// <summary>
        /// 鼠标绘制对象中
        /// </summary>
        /// <param name="ellipse"></param>
        void DrawObjectFinish(out CEllipse ellipse);

        /// <summary>
        /// 鼠标绘制对象中
        /// </summary>
        /// <param name="ellipseSector"></param>
        void DrawObjectFinish(out CEllipseArc ellipseSector);

        /// <summary>
        /// 鼠标绘制对象中
        /// </summary>
        /// <param name="contour"></param>
        void DrawObjectFinish(out CContour contour);

        /// <summary>
        /// 保存图片(固定Ok/NG)
        /// </summary>
        /// <param name="name"></param>
        void SaveImage(string name);

        /// <summary>
        /// 保存图片(固定Ok/NG)
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        void SaveImage(string name, WindowImageSaveType type);

        /// <summary>
        /// 保存图片(固定Ok/NG)
        /// </summary>
        /// <param name="name"></param>
        void SaveImageOriginal(string name);

        /// <summary>
        /// 保存图片(固定Ok/NG)
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        void SaveImageOriginal(string name, WindowImageSaveType type);

        /// <summary>
        /// 保存图片(固定Ok/NG)
        /// </summary>
        /// <param name="name"></param>
        void SaveImage(string name, WindowImageSaveType type, string ngCategory);

        /// <summary>
        /// 保存图片
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="image"></param>
        void SaveAsImage(string name, WindowImageSaveType type, CObject image);

        /// <summary>
        /// 保存图片
        /// </summary>
        /// <param name="name"></param>
        void SaveImageScreen(string name);

        /// <summary>
        /// 保存图片
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        void SaveImageScreen(string name, WindowImageSaveType type);

        /// <summary>
        /// 另存图片
        /// </summary>
        /// <param name="filePath"></param>
        void SaveAsImage(string filePath);

        /// <summary>
        /// 另存图片(含文字输出)
        /// </summary>
        /// <param name="filePath"></param>
        void SaveAsImageScreen(string filePath);

        /// <summary>
        /// 清除结果文字
        /// </summary>
        void ClearResultTileText();

        /// <summary>
        /// 清除结果
        /// </summary>
        void ClearResult();

        /// <summary>
        /// 清除
        /// </summary>
        void Clear();

        /// <summary>
        /// 删除过期图片
        /// </summary>
        /// <param name="isDialog"></param>
        void DeleteOverdueImage(bool isDialog);

        /// <summary>
        /// 窗体至于顶层
        /// </summary>
        event EventHandler<WindowImageTopEventArgs> EventWindowTop;

        /// <summary>
        /// 显示图片
        /// </summary>
        event EventHandler<ShowImageEventArgs> EventShowImage;

        /// <summary>
        /// 还原窗体
        /// </summary>
        event EventHandler<EventArgs> EventImageFit;

        /// <summary>
        /// 显示对象
        /// </summary>
        event EventHandler<ShowObjectEventArgs> EventShowObject;

        /// <summary>
        /// 显示十字
        /// </summary>
        event EventHandler<ShowObjectEventArgs> EventShowCross;

        /// <summary>
        /// 显示直线
        /// </summary>
        event EventHandler<ShowObjectEventArgs> EventShowLine;

        /// <summary>
        /// 显示矩形
        /// </summary>
        event EventHandler<ShowObjectEventArgs> EventShowRectangle2;

        /// <summary>
        /// 显示圆
        /// </summary>
        event EventHandler<ShowObjectEventArgs> EventShowCircle;

        /// <summary>
        /// 显示文字
        /// </summary>
        event EventHandler<ShowTextEventArgs> EventShowText;

        /// <summary>
        /// 显示文字
        /// </summary>
        event EventHandler<ConcurrentBag<ShowTextEventArgs>> EventShowTextArray;

        /// <summary>
        /// 鼠标绘制对象
        /// </summary>
        event EventHandler<DrawObjectEventArgs> EventDrawObject;

        /// <summary>
        /// 保存图片
        /// </summary>
        event EventHandler<SaveImageWindowEventArgs> EventSaveImageScreen;

        /// <summary>
        /// 清除
        /// </summary>
        event EventHandler<EventArgs> EventClear;

        /// <summary>
        /// 清除结果
        /// </summary>
        event EventHandler<EventArgs> EventClearResult;

        /// <summary>
        /// 鼠标对象绘制完成
        /// </summary>
        event EventHandler<EventArgs> EventDrawObjectFinish;
    }

    /// <summary>
    /// 图片通道颜色
    /// </summary>
    public enum ImageChannel
    {
        /// <summary>
        /// Null is 0, the default for this enum, so an unset channel field reads as Null, not H. H,
        /// S and V hold 1–3 and R, G and B hold 4–6; renumbering any member changes which channel
        /// an integer cast back to ImageChannel picks.
        /// </summary>
        Null = 0,

        /// <summary>色度</summary>
        H = 1,

        /// <summary>饱和度</summary>
        S = 2,

        /// <summary>明度</summary>
        V = 3,

        /// <summary>红色</summary>
        R = 4,

        /// <summary>绿色</summary>
        G = 5,

        /// <summary>蓝色</summary>
        B = 6
    }

    /// <summary>
    /// ignore_global_polarity is 0, so an unset Metric field holds it rather than use_polarity.
    /// </summary>
    public enum Metric
    {
        /// <summary>
        /// Member names are kept exactly as spelled; renaming changes the result of ToString() and
        /// Enum.Parse for this member.
        /// </summary>
        ignore_global_polarity = 0,
        /// <summary>
        /// Same spelling rule as ignore_global_polarity.
        /// </summary>
        use_polarity = 1
    }

    /// <summary>
    /// 全部 is 0, so an unset Select field means 全部, not 第一.
    /// </summary>
    public enum Select
    {
        全部 = 0,

        第一 = 1,

        最后 = 2
    }

    /// <summary>
    /// 从大小 is 0 and is the default; the two members differ only by name and value.
    /// </summary>
    public enum SortType
    {
        /// <summary>根据大小排序</summary>
        从大小 = 0,

        /// <summary>根据大小排序</summary>
        从小大 = 1,
    }

    /// <summary>
    /// 全部 is 0, so an unset Transition field means 全部, not one of the two directions.
    /// </summary>
    public enum Transition
    {
        全部 = 0,

        浅色至深色 = 1,

        深色至浅色 = 2
    }

    /// <summary>
    /// 横向 is 0 and is the default for an unset field.
    /// </summary>
    public enum VisionAxisOrientationType
    {
        横向 = 0,
        竖向 = 1
    }
    
    /// <summary>
    /// The values run 0–18 with no gaps, so any integer in that range casts to a named color. For
    /// example, (WindowColor)(20 % 19) is 1, which is 蓝, while 19 itself matches no member. 绿 is 0
    /// and so is default(WindowColor). That is why the drawing methods take WindowColor? with a
    /// null default: it keeps "no color passed" apart from an explicit 绿.
    /// </summary>
    public enum WindowColor
    {
        绿 = 0,
        蓝 = 1,
        黄 = 2,
        橙 = 3,
        金 = 4,
        深蓝 = 5,
        蓝绿 = 6,
        卡其 = 7,
        紫 = 8,
        火砖 = 9,
        金麒麟 = 10,
        黑 = 11,
        白 = 12,
        灰 = 13,
        青 = 14,
        洋红 = 15,
        橘红 = 16,
        粉红 = 17,
        红 = 18,
    }

    /// <summary>
    /// Image is 0 and is the enum default, but the defaults on the interface methods differ.
    /// ShowText and AddText overloads without a position default to Window. Those taking a CPoint
    /// position default to Image. Changing a default parameter value here changes where existing
    /// callers' text lands without any compile error.
    /// </summary>
    public enum WindowImageCoord
    {
        Image = 0,

        Window = 1
    }

    /// <summary>
    /// OK is 0 and so is the default for this enum. The SaveImage and SaveImageScreen overloads
    /// without a type parameter do not take this value from the caller.
    /// </summary>
    public enum WindowImageSaveType
    {
        OK = 0,
        NG = 1,
    }
    /// <summary>
    /// _2D is 0 and is the default. The leading underscore is there because a C# identifier cannot
    /// start with a digit.
    /// </summary>
    public enum WindowView
    {
        _2D = 0,
        /// <summary>
        /// Like _2D, named with an underscore so the identifier does not start with a digit.
        /// </summary>
        _3D = 1,
    }
}
