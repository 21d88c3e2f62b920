// 替代定位工位的图像窗体 (IWindowImage; 真实的是 HALCON 图像窗口): 保存并显示最近一张图 (GetUICtl 给出显示它的控件),
// 带像素当量; 脚本与定位工位替身只调用 ShowImage 与 PixelEquivalent, 其余函数报告 "未实现函数…"。
using AT.Librarys.Container.Service;
using AT.Librarys.Container.Toolkit;
using AT.Librarys.Container.Toolkit.Vision;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AT.Devices
{
    /// <summary>
    /// 图像窗体(替身)
    /// </summary>
    public class WindowImage : ToolkitBase<ConfigBase>, IWindowImage
    {
        private PictureBox pictureBox = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
        private UserControl panel;

        public double PixelEquivalent { get; set; } = 1;

        public CObject Image { get; private set; }

        public bool ShowImage() => ShowImage(Image);

        public bool ShowImage(CObject image) => ShowImage(image, true);

        public bool ShowImage(CObject image, bool isClear)
        {
            try
            {
                Image = image;
                var bitmap = image?.Object as System.Drawing.Image;
                if (pictureBox.IsHandleCreated)
                    pictureBox.BeginInvoke(new Action(() => pictureBox.Image = bitmap));
                else
                    pictureBox.Image = bitmap;
                EventShowImage?.Invoke(this, new ShowImageEventArgs(image));
                return true;
            }
            catch (Exception ex)
            {
                NotifyGError(ex.ToString());
                return false;
            }
        }

        public override UserControl GetUICtl()
        {
            if (panel == null || panel.IsDisposed)
            {
                // 面板随关闭的窗体释放后, 重建图片框并显示当前的图
                if (pictureBox.IsDisposed)
                    pictureBox = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, Image = Image?.Object as System.Drawing.Image };
                panel = new UserControl { Dock = DockStyle.Fill };
                panel.Controls.Add(pictureBox);
            }
            return panel;
        }

        /// <summary>
        /// 各模式(如工位调试的 DeviceMode.调试)下的界面都是 GetUICtl() 的那一个
        /// </summary>
        public override UserControl GetUICtl(object para) => GetUICtl();

        public void WindowFit() => NotImplemented<object>(nameof(WindowFit));
        public void ShowWindowTop() => NotImplemented<object>(nameof(ShowWindowTop));
        public bool ShowObject(CObject cObject, WindowColor? color) => NotImplemented<bool>(nameof(ShowObject));
        public bool ShowObject(CPoint position, int size, WindowColor? color) => NotImplemented<bool>(nameof(ShowObject));
        public bool ShowObject(CPointAngle position, int size, WindowColor? color) => NotImplemented<bool>(nameof(ShowObject));
        public bool ShowObject(CLine line, WindowColor? color) => NotImplemented<bool>(nameof(ShowObject));
        public bool ShowObject(CRectangle1 rectangle1, WindowColor? color) => NotImplemented<bool>(nameof(ShowObject));
        public bool ShowObject(CRectangle2 rectangle2, bool isArrow, WindowColor? color) => NotImplemented<bool>(nameof(ShowObject));
        public bool ShowObject(CCircle circle, WindowColor? color) => NotImplemented<bool>(nameof(ShowObject));
        public bool ShowObject(CCircleArc circleArc, WindowColor? color) => NotImplemented<bool>(nameof(ShowObject));
        public bool ShowObject(CEllipse ellipse, WindowColor? color) => NotImplemented<bool>(nameof(ShowObject));
        public bool ShowObject(CEllipseArc ellipseArc, WindowColor? color) => NotImplemented<bool>(nameof(ShowObject));
        public bool ShowText(string text, int fontSize, WindowColor? color, WindowImageCoord coord) => NotImplemented<bool>(nameof(ShowText));
        public bool ShowText(string text, WindowColor? color, WindowImageCoord coord, WindowImageFont font) => NotImplemented<bool>(nameof(ShowText));
        public bool ShowText(string text, CPoint position, WindowColor? color, WindowImageCoord coord, WindowImageFont font) => NotImplemented<bool>(nameof(ShowText));
        public bool AddObject(CObject cObject, WindowColor? color) => NotImplemented<bool>(nameof(AddObject));
        public object AddObject(CPoint point, int size, WindowColor? color) => NotImplemented<object>(nameof(AddObject));
        public object AddObject(List<CPoint> points, int size, WindowColor? color) => NotImplemented<object>(nameof(AddObject));
        public object AddObject(CPointAngle point, double length, double width, bool isCenterLine, WindowColor? color) => NotImplemented<object>(nameof(AddObject));
        public object AddObject(CPointAngle position, int size, WindowColor? color) => NotImplemented<object>(nameof(AddObject));
        public object AddObject(CLine line, WindowColor? color) => NotImplemented<object>(nameof(AddObject));
        public object AddObject(CRectangle1 rectangle1, WindowColor? color) => NotImplemented<object>(nameof(AddObject));
        public object AddObject(CRectangle2 rectangle2, bool isArrow, WindowColor? color) => NotImplemented<object>(nameof(AddObject));
        public object AddObject(CCircle circle, WindowColor? color) => NotImplemented<object>(nameof(AddObject));
        public object AddObject(CCircleArc circleArc, WindowColor? color) => NotImplemented<object>(nameof(AddObject));
        public object AddObject(CEllipse ellipse, WindowColor? color) => NotImplemented<object>(nameof(AddObject));
        public object AddObject(CEllipseArc ellipseArc, WindowColor? color) => NotImplemented<object>(nameof(AddObject));
        public object AddObject(CContour contour, WindowColor? color) => NotImplemented<object>(nameof(AddObject));
        public ShowTextEventArgs AddText(string text, CPoint position, WindowColor? color, WindowImageCoord coord, WindowImageFont font) => NotImplemented<ShowTextEventArgs>(nameof(AddText));
        public ShowTextEventArgs AddText(string text, WindowColor? color, WindowImageCoord coord, WindowImageFont font) => NotImplemented<ShowTextEventArgs>(nameof(AddText));
        public ShowTextEventArgs AddText(string text, int fontSize, WindowColor? color, WindowImageCoord coord) => NotImplemented<ShowTextEventArgs>(nameof(AddText));
        public bool AddPos(List<CPoint> points, int size) => NotImplemented<bool>(nameof(AddPos));
        public bool ShowAdd() => NotImplemented<bool>(nameof(ShowAdd));
        public void DrawObjectUpdate(CLine line) => NotImplemented<object>(nameof(DrawObjectUpdate));
        public void DrawObjectUpdate(CRectangle1 rectangle1) => NotImplemented<object>(nameof(DrawObjectUpdate));
        public void DrawObjectUpdate(CRectangle2 rectangle2) => NotImplemented<object>(nameof(DrawObjectUpdate));
        public void DrawObjectUpdate(CCircle circle) => NotImplemented<object>(nameof(DrawObjectUpdate));
        public void DrawObjectUpdate(CCircleArc circleSector) => NotImplemented<object>(nameof(DrawObjectUpdate));
        public void DrawObjectUpdate(CEllipse ellipse) => NotImplemented<object>(nameof(DrawObjectUpdate));
        public void DrawObjectUpdate(CEllipseArc ellipseSector) => NotImplemented<object>(nameof(DrawObjectUpdate));
        public void DrawObjectUpdate(CContour contour) => NotImplemented<object>(nameof(DrawObjectUpdate));
        public void DrawObjectFinish(out CLine lin) => lin = NotImplemented<CLine>(nameof(DrawObjectFinish));
        public void DrawObjectFinish(out CRectangle1 rectangle1) => rectangle1 = NotImplemented<CRectangle1>(nameof(DrawObjectFinish));
        public void DrawObjectFinish(out CRectangle2 rectangle2) => rectangle2 = NotImplemented<CRectangle2>(nameof(DrawObjectFinish));
        public void DrawObjectFinish(out CCircle circle) => circle = NotImplemented<CCircle>(nameof(DrawObjectFinish));
        public void DrawObjectFinish(out CCircleArc circleS) => circleS = NotImplemented<CCircleArc>(nameof(DrawObjectFinish));
        public void DrawObjectFinish(out CEllipse ellipse) => ellipse = NotImplemented<CEllipse>(nameof(DrawObjectFinish));
        public void DrawObjectFinish(out CEllipseArc ellipseSector) => ellipseSector = NotImplemented<CEllipseArc>(nameof(DrawObjectFinish));
        public void DrawObjectFinish(out CContour contour) => contour = NotImplemented<CContour>(nameof(DrawObjectFinish));
        public void SaveImage(string name) => NotImplemented<object>(nameof(SaveImage));
        public void SaveImage(string name, WindowImageSaveType type) => NotImplemented<object>(nameof(SaveImage));
        public void SaveImageOriginal(string name) => NotImplemented<object>(nameof(SaveImageOriginal));
        public void SaveImageOriginal(string name, WindowImageSaveType type) => NotImplemented<object>(nameof(SaveImageOriginal));
        public void SaveImage(string name, WindowImageSaveType type, string ngCategory) => NotImplemented<object>(nameof(SaveImage));
        public void SaveAsImage(string name, WindowImageSaveType type, CObject image) => NotImplemented<object>(nameof(SaveAsImage));
        public void SaveImageScreen(string name) => NotImplemented<object>(nameof(SaveImageScreen));
        public void SaveImageScreen(string name, WindowImageSaveType type) => NotImplemented<object>(nameof(SaveImageScreen));
        public void SaveAsImage(string filePath) => NotImplemented<object>(nameof(SaveAsImage));
        public void SaveAsImageScreen(string filePath) => NotImplemented<object>(nameof(SaveAsImageScreen));
        public void ClearResultTileText() => NotImplemented<object>(nameof(ClearResultTileText));
        public void ClearResult() => NotImplemented<object>(nameof(ClearResult));
        public void Clear() => NotImplemented<object>(nameof(Clear));
        public void DeleteOverdueImage(bool isDialog) => NotImplemented<object>(nameof(DeleteOverdueImage));

        public event EventHandler<WindowImageTopEventArgs> EventWindowTop;
        public event EventHandler<ShowImageEventArgs> EventShowImage;
        public event EventHandler<EventArgs> EventImageFit;
        public event EventHandler<ShowObjectEventArgs> EventShowObject;
        public event EventHandler<ShowObjectEventArgs> EventShowCross;
        public event EventHandler<ShowObjectEventArgs> EventShowLine;
        public event EventHandler<ShowObjectEventArgs> EventShowRectangle2;
        public event EventHandler<ShowObjectEventArgs> EventShowCircle;
        public event EventHandler<ShowTextEventArgs> EventShowText;
        public event EventHandler<ConcurrentBag<ShowTextEventArgs>> EventShowTextArray;
        public event EventHandler<DrawObjectEventArgs> EventDrawObject;
        public event EventHandler<SaveImageWindowEventArgs> EventSaveImageScreen;
        public event EventHandler<EventArgs> EventClear;
        public event EventHandler<EventArgs> EventClearResult;
        public event EventHandler<EventArgs> EventDrawObjectFinish;

        private T NotImplemented<T>(string name)
        {
            NotifyGError("未实现函数" + name);
            return default;
        }
    }
}
