/*
 * Defines the payloads for requests to display 3D content. ShowPointCloudEventArgs carries one
 * wrapped point cloud, and ShowAddEventArgs carries concurrent bags of models, one bag per kind of
 * shape plus titles and labels. Each model pairs an array of geometry (points, lines, planes,
 * circles, boxes, cylinders), a cloud or a text with optional size, opacity and color, where null
 * means the caller set no value. ExtensionString turns the WindowColor enum into a lowercase color
 * name or a System.Drawing.Color; ToEnglish falls back to the text "金" and ToColor to Color.Gold.
 */
using DevExpress.XtraBars;
using System;
using System.Collections.Concurrent;
using System.Drawing;

namespace AT.Librarys.Container.Toolkit.Vision
{
    #region 自定义标准参数

    /// <summary>
    /// 显示点云
    /// </summary>
    public class ShowPointCloudEventArgs : EventArgs
    {
        /// <summary>
        /// Leaves Size, Opacity and Color null. A call with only a point cloud binds to this
        /// overload rather than the next one, because C# prefers a candidate that needs no omitted
        /// optional arguments.
        /// </summary>
        public ShowPointCloudEventArgs(CObject pointCloud)
        {
            PointCloud = pointCloud;
        }

        /// <summary>
        /// Any of the three style values may be left out; omitted ones are stored as null, which
        /// matches the one-argument constructor.
        /// </summary>
        public ShowPointCloudEventArgs(CObject pointCloud, float? size = null, float? opacity = null, WindowColor? color = null)
        {
            PointCloud = pointCloud;
            Size = size;
            Opacity = opacity;
            Color = color;
        }

        /// <summary>
        /// The cloud arrives wrapped in a CObject; the data itself is in PointCloud.Object.
        /// </summary>
        public CObject PointCloud { get; set; }

        /// <summary>
        /// 点大小
        /// </summary>
        public float? Size { get; set; }

        /// <summary>
        /// 不透明度
        /// </summary>
        public float? Opacity { get; set; }

        /// <summary>
        /// 颜色
        /// </summary>
        public WindowColor? Color { get; set; }
    }

    /// <summary>
    /// 显示添加
    /// </summary>
    public class ShowAddEventArgs : EventArgs
    {
        /// <summary>
        /// Parameters come in a different order from the assignments, with circle3 fifth, between
        /// plane3 and boxs3; callers passing arguments by position must follow the parameter list.
        /// </summary>
        public ShowAddEventArgs(ConcurrentBag<Point3Model> points3, ConcurrentBag<PointCloudModel> pointCloud3, ConcurrentBag<Line3Model> lines3, ConcurrentBag<Plane3Model> plane3,
            ConcurrentBag<Circle3Model> circle3, ConcurrentBag<Box3Model> boxs3, ConcurrentBag<Cylinder3Model> cylinders3, ConcurrentBag<TitleModel> titles, ConcurrentBag<LabelModel> labels)
        {
            // Each bag is stored by reference, so items added to a bag after these args are built
            // are visible through them; null bags stay null.
            Points3 = points3;
            PointCloud3 = pointCloud3;
            Lines3 = lines3;
            Plane3 = plane3;
            Boxs3 = boxs3;
            Cylinders3 = cylinders3;
            TextTitles = titles;
            TextLabels = labels;
            Circle3 = circle3;
        }

        /// <summary>
        /// ConcurrentBag makes no ordering promise on enumeration, so items of one kind may come
        /// out in a different order from how they were added.
        /// </summary>
        public ConcurrentBag<Point3Model> Points3 { get; set; }

        public ConcurrentBag<PointCloudModel> PointCloud3 { get; set; }

        public ConcurrentBag<Line3Model> Lines3 { get; set; }

        public ConcurrentBag<Plane3Model> Plane3 { get; set; }

        public ConcurrentBag<Circle3Model> Circle3 { get; set; }

        public ConcurrentBag<Box3Model> Boxs3 { get; set; }

        public ConcurrentBag<Cylinder3Model> Cylinders3 { get; set; }

        public ConcurrentBag<TitleModel> TextTitles { get; set; }

        public ConcurrentBag<LabelModel> TextLabels { get; set; }
    }

    #endregion 自定义标准参数

    #region 模型参数

    /// <summary>
    /// 点云
    /// </summary>
    public sealed class PointCloudModel
    {
        /// <summary>
        /// Size, Opacity and Color are nullable so each can be left unset per model.
        /// </summary>
        public PointCloudModel(CPointCloud points, float? size, float? opacity, WindowColor? color)
        {
            // The CPointCloud reference is stored as given.
            Points = points;
            Size = size;
            Color = color;
            Opacity = opacity;
        }

        public CPointCloud Points { get; set; }

        /// <summary>
        /// 点大小
        /// </summary>
        public float? Size { get; set; }

        /// <summary>
        /// 不透明度
        /// </summary>
        public float? Opacity { get; set; }

        /// <summary>
        /// 颜色
        /// </summary>
        public WindowColor? Color { get; set; }
    }

    /// <summary>
    /// 3D点模型（半径用 <see cref="Size"/>）
    /// </summary>
    public sealed class Point3Model
    {
        /// <summary>
        /// 构造 3D 点模型；半径使用参数 <paramref name="size"/>（亦即 <see cref="Size"/>）
        /// </summary>
        public Point3Model(CPoint3[] points, float? size, float? opacity, WindowColor? color)
        {
            // The whole array shares one size, opacity and color; points needing different styles
            // go in separate models.
            Points = points;
            Size = size;
            Color = color;
            Opacity = opacity;
        }

        public CPoint3[] Points { get; set; }

        /// <summary>
        /// 点半径（亦称点大小）
        /// </summary>
        public float? Size { get; set; }

        /// <summary>
        /// 不透明度
        /// </summary>
        public float? Opacity { get; set; }

        /// <summary>
        /// 颜色
        /// </summary>
        public WindowColor? Color { get; set; }
    }

    /// <summary>
    /// Groups line segments that share one width, opacity and color; Size here is the line width.
    /// </summary>
    public sealed class Line3Model
    {
        public Line3Model(CLine3[] lines, float? size, float? opacity, WindowColor? color)
        {
            Lines = lines;
            Size = size;
            Color = color;
            Opacity = opacity;
        }

        public CLine3[] Lines { get; set; }

        /// <summary>
        /// 线宽
        /// </summary>
        public float? Size { get; set; }

        /// <summary>
        /// 不透明度
        /// </summary>
        public float? Opacity { get; set; }

        /// <summary>
        /// 颜色
        /// </summary>
        public WindowColor? Color { get; set; }
    }

    /// <summary>
    /// Unlike points and lines, planes carry no Size, only opacity and color.
    /// </summary>
    public sealed class Plane3Model
    {
        public Plane3Model(CPlane3[] plane3, float? opacity, WindowColor? color)
        {
            Plane3 = plane3;
            Opacity = opacity;
            Color = color;
        }

        public CPlane3[] Plane3 { get; set; }

        /// <summary>
        /// 不透明度
        /// </summary>
        public float? Opacity { get; set; }

        /// <summary>
        /// 颜色
        /// </summary>
        public WindowColor? Color { get; set; }
    }

    /// <summary>
    /// Circles carry a Size as well as opacity and color.
    /// </summary>
    public sealed class Circle3Model
    {
        public Circle3Model(CCircle3[] circle3, float? size, float? opacity, WindowColor? color)
        {
            Circle3 = circle3;
            Size = size;
            Opacity = opacity;
            Color = color;
        }

        public CCircle3[] Circle3 { get; set; }

        /// <summary>
        /// 不透明度
        /// </summary>
        public float? Opacity { get; set; }

        /// <summary>
        /// 颜色
        /// </summary>
        public WindowColor? Color { get; set; }

        public float? Size { get; set; } = 1;
    }

    /// <summary>
    /// Boxes, like planes, take only opacity and color.
    /// </summary>
    public sealed class Box3Model
    {
        public Box3Model(CBox3[] box3, float? opacity, WindowColor? color)
        {
            Box3 = box3;
            Color = color;
            Opacity = opacity;
        }

        public CBox3[] Box3 { get; set; }

        /// <summary>
        /// 不透明度
        /// </summary>
        public float? Opacity { get; set; }

        /// <summary>
        /// 颜色
        /// </summary>
        public WindowColor? Color { get; set; }
    }

    /// <summary>
    /// Holds CCylinder3 references, so a cylinder changed after being placed here is read in its
    /// changed state.
    /// </summary>
    public sealed class Cylinder3Model
    {
        public Cylinder3Model(CCylinder3[] cylinder3, float? opacity, WindowColor? color)
        {
            Cylinder3 = cylinder3;
            Color = color;
            Opacity = opacity;
        }

        public CCylinder3[] Cylinder3 { get; set; }

        /// <summary>
        /// 不透明度
        /// </summary>
        public float? Opacity { get; set; }

        /// <summary>
        /// 颜色
        /// </summary>
        public WindowColor? Color { get; set; }
    }

    /// <summary>
    /// 文本标题
    /// </summary>
    public class TitleModel
    {
        public TitleModel(string text, float? size, float? opacity, WindowColor? color)
        {
            // The text is stored as given; null and empty strings are not rejected.
            Text = text;
            Size = size;
            Color = color;
            Opacity = opacity;
        }

        /// <summary>
        /// 显示标题
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 字体大小
        /// </summary>
        public float? Size { get; set; }

        /// <summary>
        /// 透明度
        /// </summary>
        public float? Opacity { get; set; }

        /// <summary>
        /// 字体颜色
        /// </summary>
        public WindowColor? Color { get; set; }
    }

    /// <summary>
    /// 标签文本
    /// </summary>
    public class LabelModel
    {
        public LabelModel(string Text, CPoint3 positionArrow, CPoint3 positionText, float? size, float? opacity, WindowColor? color)
        {
            // The parameter Text shares the property's name, so this.Text is needed to reach the
            // property; without it the assignment would set the parameter to itself.
            this.Text = Text;
            this.Size = size;
            PositionArrow = positionArrow;
            PositionText = positionText;
            Color = color;
            Opacity = opacity;
        }

        public string Text { get; set; }

        /// <summary>
        /// 箭头位置
        /// </summary>
        public CPoint3 PositionArrow { get; set; }

        /// <summary>
        /// 文字位置
        /// </summary>
        public CPoint3 PositionText { get; set; }

        /// <summary>
        /// 字体大小
        /// </summary>
        public float? Size { get; set; }

        /// <summary>
        /// 透明度
        /// </summary>
        public float? Opacity { get; set; }

        /// <summary>
        /// 字体颜色
        /// </summary>
        public WindowColor? Color { get; set; }
    }

    #endregion 模型参数

    /// <summary>
    /// Both methods list the same nineteen WindowColor members, so a new member must be added to
    /// both or it falls to each default.
    /// </summary>
    public static class ExtensionString
    {
        /// <summary>
        /// 窗口可以使用的颜色-英文
        /// </summary>
        /// <returns></returns>
        public static string ToEnglish(this WindowColor value)
        {
            // Names are lowercase and match the System.Drawing.Color names used in ToColor, e.g.
            // 火砖 gives "firebrick" here and Color.Firebrick there.
            switch (value)
            {
                case WindowColor.黑:
                    return "black";
                case WindowColor.白:
                    return "white";
                case WindowColor.红:
                    return "red";
                case WindowColor.绿:
                    return "green";
                case WindowColor.蓝:
                    return "blue";
                case WindowColor.灰:
                    return "gray";
                case WindowColor.青:
                    return "cyan";
                case WindowColor.黄:
                    return "yellow";
                case WindowColor.洋红:
                    return "magenta";
                case WindowColor.橘红:
                    return "coral";
                case WindowColor.粉红:
                    return "pink";
                case WindowColor.橙:
                    return "orange";
                case WindowColor.金:
                    return "gold";
                case WindowColor.深蓝:
                    return "navy";
                case WindowColor.蓝绿:
                    return "turquoise";
                case WindowColor.卡其:
                    return "khaki";
                case WindowColor.紫:
                    return "violet";
                case WindowColor.火砖:
                    return "firebrick";
                case WindowColor.金麒麟:
                    return "goldenrod";
                default:
                    // Values outside the listed members, such as an integer cast to WindowColor,
                    // reach this branch and get the string "金" rather than an English name.
                    return "金";
            }
        }

        /// <summary>
        /// 窗口可以使用的颜色-系统
        /// </summary>
        /// <returns></returns>
        public static Color ToColor(this WindowColor value)
        {
            // Each case returns a known System.Drawing.Color, matching the name ToEnglish gives
            // for the same member.
            switch (value)
            {
                case WindowColor.黑:
                    return Color.Black;
                case WindowColor.白:
                    return Color.White;
                case WindowColor.红:
                    return Color.Red;
                case WindowColor.绿:
                    return Color.Green;
                case WindowColor.蓝:
                    return Color.Blue;
                case WindowColor.灰:
                    return Color.Gray;
                case WindowColor.青:
                    return Color.Cyan;
                case WindowColor.黄:
                    return Color.Yellow;
                case WindowColor.洋红:
                    return Color.Magenta;
                case WindowColor.橘红:
                    return Color.Coral;
                case WindowColor.粉红:
                    return Color.Pink;
                case WindowColor.橙:
                    return Color.Orange;
                case WindowColor.金:
                    return Color.Gold;
                case WindowColor.深蓝:
                    return Color.Navy;
                case WindowColor.蓝绿:
                    return Color.Turquoise;
                case WindowColor.卡其:
                    return Color.Khaki;
                case WindowColor.紫:
                    return Color.Violet;
                case WindowColor.火砖:
                    return Color.Firebrick;
                case WindowColor.金麒麟:
                    return Color.Goldenrod;
                default:
                    // Unlisted values fall back to Color.Gold, the same color the 金 member gives.
                    return Color.Gold;
            }
        }
    }
}
