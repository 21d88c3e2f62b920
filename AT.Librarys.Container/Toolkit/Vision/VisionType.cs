/*
 * Result and event-argument types passed between vision tools and an image window. CModelResult
 * and CModelResult3D carry 2D and 3D matching results. The EventArgs classes carry window names,
 * images, graphics, text, poses, view switches and save requests. The Show classes pair a shape
 * with drawing settings. Constructors copy their arguments into properties, and colour, size and
 * opacity are nullable where a sender may leave them unset.
 */
using System;

namespace AT.Librarys.Container.Toolkit.Vision
{
    /// <summary>
    /// 模型匹配结果
    /// </summary>
    public class CModelResult
    {
        public string Name { get; set; } = string.Empty;
        public string ModelTag { get; set; } = string.Empty;
        /// <summary>
        /// Point stays null, and Angle, Scale, Score and UseTime stay 0.
        /// </summary>
        public CModelResult()
        {
        }
        /// <summary>
        /// The point is built from row first, then column. Name stays empty, and Scale and UseTime
        /// stay 0 because no constructor sets them.
        /// </summary>
        public CModelResult(double row, double column, double angle, double score, string modelTag)
        {
            Point = new CPoint(row, column);
            Angle = angle;
            Score = score;
            ModelTag = modelTag;
        }
        public CModelResult(CPoint point, double angle, double score, string modelTag)
        {
            Point = point;
            Angle = angle;
            Score = score;
            ModelTag = modelTag;
        }
        public CPoint Point { get; set; }
        public double Angle { get; set; }
        public double Scale { get; set; }
        public double Score { get; set; }
        public double UseTime { get; set; }  
    }

    public class CModelResult3D
    {
        public CModelResult3D()
        { }
        /// <summary>
        /// Time stays 0 with this overload.
        /// </summary>
        public CModelResult3D(double score, CPose pose)
        {
            Score = score;
            Pose = pose;
        }
        /// <summary>
        /// The long time is stored in the double Time property.
        /// </summary>
        public CModelResult3D(double score, CPose pose,long time)
        {
            Score = score;
            Pose = pose;
            Time = time;
        }

        public double Score { get; set; }
        public CPose Pose { get; set; }
        public double Time { get; set; }
    }
    /// <summary>
    /// 用于界面传递的数据类
    /// </summary>
    public class WindowImageTopEventArgs : EventArgs
    {
        public WindowImageTopEventArgs(string name)
        {
            Name = name;
        }
        public string Name { get; set; }
    }
    public class ShowImageEventArgs : EventArgs
    {
        public ShowImageEventArgs(object image)
        {
            Image = image;
        }
        public object Image { get;  set; }
    }
    public class ShowObjectEventArgs : EventArgs
    {
        /// <summary>
        /// The only constructor assigns SortID, so the initializer value of 1 is always replaced by
        /// the caller's value. Color may be null.
        /// </summary>
        public ShowObjectEventArgs(int sortID, object graphicsObject, WindowColor? color)
        {
            SortID = sortID;
            GraphicsObject = graphicsObject;
            Color = color;
        }
        public int SortID { get; set; } = 1;
        public object GraphicsObject { get; set; }
        public WindowColor? Color { get; set; }

    }

    public class DrawObjectEventArgs : EventArgs
    {
        /// <summary>
        /// With this overload, Size, Opacity and Color stay null.
        /// </summary>
        public DrawObjectEventArgs(object drawObject)
        {
            DrawObject = drawObject;
        }
        public DrawObjectEventArgs(object drawObject, float? size, float? opacity, WindowColor? color)
        {
            DrawObject = drawObject;
            Size = size;
            Opacity = opacity;
            Color = color;
        }
        public object DrawObject { get; set; }
        public float? Size { get; set; }
        public float? Opacity { get; set; }
        public WindowColor? Color { get; set; }
    }

    public class DrawObjectChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Each constructor fills at most one of ROIBox and ROICylinder and leaves the other null,
        /// so a handler can tell which shape was given. The parameterless constructor leaves both
        /// null.
        /// </summary>
        public DrawObjectChangeEventArgs()
        { }
        public DrawObjectChangeEventArgs(CBox3 roiBox)
        {
            ROIBox = roiBox;
        }
        public DrawObjectChangeEventArgs(CCylinder3 roiCylinder)
        {
            ROICylinder = roiCylinder;
        }

        public CBox3 ROIBox { get; set; }
        public CCylinder3 ROICylinder { get; set; }
    }

    public class ShowPoint
    {
        public ShowPoint(CPointAngle position, int size, WindowColor? color)
        {
            Position = position;
            Size = size;
            Color = color;
        }
        public CPointAngle Position { get; set; }
        public int Size { get; set; }
        public WindowColor? Color { get; set; }
    }
    public class ShowLine
    {
        public ShowLine(CLine line, WindowColor? color)
        {
            Line = line;
            Color = color;
        }
        public CLine Line { get; set; }
        public WindowColor? Color { get; set; }
    }
    public class ShowRectangle2
    {
        public ShowRectangle2(CRectangle2 rectangle, bool isArrow, WindowColor? color)
        {
            Rectangle2 = rectangle;
            IsArrow = isArrow;
            Color = color;
        }
        public CRectangle2 Rectangle2 { get; set; }
        public bool IsArrow { get; set; }
        public WindowColor? Color { get; set; }
    }
    public class ShowCircle
    {
        public ShowCircle(CCircle circle, WindowColor? color)
        {
            Circle = circle;
            Color = color;
        }
        public CCircle Circle { get; set; }
        public WindowColor? Color { get; set; }
    }
    public class ShowTextEventArgs : EventArgs
    {
        /// <summary>
        /// Color is not nullable here, unlike in the other drawing arguments, so a colour must
        /// always be given.
        /// </summary>
        public ShowTextEventArgs(string text, CPoint position, WindowImageCoord coord, WindowColor color, WindowImageFont font)
        {
            Text = text;
            Position = position;
            Color = color;
            Coord = coord;
            Font = font;
        }
        public string Text { get; set; }
        public CPoint Position { get; set; }
        public WindowImageCoord Coord { get; set; }
        public WindowColor Color { get; set; } 
        public WindowImageFont Font { get; set; }

    }
    /// <summary>
    /// 用于界面传递的数据类
    /// </summary>
    public class PoseChangeEventArgs : EventArgs
    {
        /// <summary>
        /// The initializer's new CPose is replaced by the constructor argument, so Pose is null if
        /// null is passed in.
        /// </summary>
        public CPose Pose { get; set; } = new CPose();
        public PoseChangeEventArgs(CPose pose)
        {
            Pose = pose;
        }
    }
    public class SwitchWindowEventArgs : EventArgs
    {
        public SwitchWindowEventArgs(WindowView windowMode)
        {
            WindowMode = windowMode;
        }
        public WindowView WindowMode { get; set; }
    }

    /// <summary>
    /// 用于保存图像的数据类
    /// </summary>
    public class SaveImageWindowEventArgs : EventArgs
    {
        /// <summary>
        /// Path, name and format are kept as three separate strings, and nothing here joins them.
        /// </summary>
        public SaveImageWindowEventArgs(string filePath, string fileName, string fileFormat)
        {
            FilePath = filePath;
            FileName = fileName;
            FileFormat = fileFormat;
        }
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public string FileFormat { get; set; }
    }
}
