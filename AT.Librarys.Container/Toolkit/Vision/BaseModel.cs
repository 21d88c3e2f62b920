/*
 * Defines plain geometry holders for 2D vision shapes: points, points with an angle, lines,
 * two-corner and rotated rectangles, circles and arcs, ellipses and elliptic arcs, and point
 * contours. Most have a double-precision class and a float ("F") twin, and CObject wraps any
 * object. Larger shapes are built from the point classes, and constructors that take a point store
 * that same reference rather than a copy, so shapes built from one CPoint see each other's edits.
 * Each class exposes a static Null that returns a typed null. Only CRectangle1.ToCRectangle2 and
 * CRectangle2.Clone compute anything.
 */
using System;
using System.Collections.Generic;

namespace AT.Librarys.Container.Toolkit.Vision
{
    /*封装的一些对象，基于模型而生的*/

    /// <summary>
    /// 模型对象，可以获取到原数据集
    /// </summary>
    public class CObject
    {
        /// <summary>
        /// Leaves Object null until it is assigned.
        /// </summary>
        public CObject() { }

        public CObject(object _object)
        {
            // Stores the reference as given; no copy of the wrapped data is made here.
            Object = _object;
        }

        public object Object { get; set; }

        /// <summary>
        /// A typed null, not a shared instance, so comparing against it is the same as comparing
        /// against null.
        /// </summary>
        public static CObject Null => null;
    }

    #region 点操作

    /// <summary>
    /// 2D点
    /// </summary>
    public class CPoint
    {
        /// <summary>
        /// Leaves Row and Column at 0, so a default point sits at the origin.
        /// </summary>
        public CPoint()
        {
        }

        /// <summary>
        /// Row comes first and Column second, the same row/column order every shape constructor in
        /// this file uses.
        /// </summary>
        public CPoint(double row, double column)
        {
            Row = row;
            Column = column;
        }

        public double Row { get; set; }
        public double Column { get; set; }

        public static CPoint Null => null;
    }

    /// <summary>
    /// 2D点
    /// </summary>
    public class CPointF
    {
        /// <summary>
        /// Float twin of CPoint; moving values across from CPoint needs an explicit cast per
        /// coordinate, since double to float narrows.
        /// </summary>
        public CPointF()
        {
        }

        public CPointF(float row, float column)
        {
            Row = row;
            Column = column;
        }

        public float Row { get; set; }
        public float Column { get; set; }

        public static CPointF Null => null;
    }

    /// <summary>
    /// 2D点
    /// </summary>
    public class CPointD
    {
        public CPointD()
        {
        }

        /// <summary>
        /// Holds the same data as CPoint but is a separate type, so one cannot be assigned to the
        /// other without copying Row and Column.
        /// </summary>
        public CPointD(double row, double column)
        {
            Row = row;
            Column = column;
        }

        public double Row { get; set; }
        public double Column { get; set; }

        public static CPointD Null => null;
    }

    /// <summary>
    /// 2D点添加角度
    /// </summary>
    public class CPointAngle
    {
        //定义点
        public CPoint Point { get; set; } = new CPoint();

        /// <summary>
        /// Keeps the Point initializer, so Point is a fresh CPoint at (0,0) and Angle is 0.
        /// </summary>
        public CPointAngle()
        {
        }

        public CPointAngle(double row, double column, double angle)
        {
            // Builds a new CPoint, so this instance is the only holder of its point.
            Point = new CPoint(row, column);
            Angle = angle;
        }

        public CPointAngle(CPoint point, double angle)
        {
            // Stores the caller's CPoint reference, so later edits to that point move this one
            // too; passing null leaves Point null.
            Point = point;
            Angle = angle;
        }

        public double Angle { get; set; }

        public static CPointAngle Null => null;
    }

    /// <summary>
    /// 2D点添加角度
    /// </summary>
    public class CPointAngleF
    {
        //定义点
        public CPointF Point { get; set; } = new CPointF();

        public CPointAngleF()
        {
        }

        public CPointAngleF(float row, float column, float angle)
        {
            Point = new CPointF(row, column);
            Angle = angle;
        }

        public CPointAngleF(CPointF point, float angle)
        {
            // Same sharing rule as CPointAngle: the given CPointF is stored, not copied.
            Point = point;
            Angle = angle;
        }

        public float Angle { get; set; }

        public static CPointAngleF Null => null;
    }

    #endregion 点操作

    #region 线操作

    /// <summary>
    /// 线
    /// </summary>
    public class CLine
    {
        //定义点
        public CPoint Point1 { get; set; } = new CPoint();

        public CPoint Point2 { get; set; } = new CPoint();

        public CLine()
        {
        }

        public CLine(double row1, double column1, double row2, double column2)
        {
            Point1 = new CPoint(row1, column1);
            Point2 = new CPoint(row2, column2);
        }

        public CLine(CPoint point1, CPoint point2)
        {
            // Both references are stored as given; passing the same CPoint twice makes both ends
            // one object.
            Point1 = point1;
            Point2 = point2;
        }

        public static CLine Null => null;
    }

    /// <summary>
    /// 线
    /// </summary>
    public class CLineF
    {
        //定义点
        public CPointF Point1 { get; set; } = new CPointF();

        public CPointF Point2 { get; set; } = new CPointF();

        public CLineF()
        {
        }

        public CLineF(float row1, float column1, float row2, float column2)
        {
            Point1 = new CPointF(row1, column1);
            Point2 = new CPointF(row2, column2);
        }

        public CLineF(CPointF point1, CPointF point2)
        {
            Point1 = point1;
            Point2 = point2;
        }

        public static CLineF Null => null;
    }

    #endregion 线操作

    #region 四边形操作

    /// <summary>
    /// 1-矩形
    /// </summary>
    public class CRectangle1
    {
        //定义点
        public CPoint Point1 { get; set; } = new CPoint();

        public CPoint Point2 { get; set; } = new CPoint();

        public CRectangle1()
        {
        }

        public CRectangle1(double row1, double column1, double row2, double column2)
        {
            Point1 = new CPoint(row1, column1);
            Point2 = new CPoint(row2, column2);
        }

        public CRectangle1(CPoint point1, CPoint point2)
        {
            Point1 = point1;
            Point2 = point2;
        }

        /// <summary>
        /// Converts the two-corner form to a centre plus half extents with Angle left at 0, which
        /// covers the same axis-aligned area; the corners may come in either order because the
        /// extents use absolute differences.
        /// </summary>
        public CRectangle2 ToCRectangle2()
        {
            CRectangle2 crectangle2 = new CRectangle2();
            try
            {
                // Example: corners (10,20) and (30,60) give centre row (10+30)*0.5 = 20 and column
                // (20+60)*0.5 = 40.
                CPoint centerPoint = new CPoint((Point1.Row + Point2.Row) * 0.5, (Point1.Column + Point2.Column) * 0.5);
                // Length1 is half the column span and Length2 half the row span; for the same
                // corners, |20-60|*0.5 = 20 and |10-30|*0.5 = 10.
                double halfWidth = Math.Abs(Point1.Column - Point2.Column) * 0.5;
                double halfHeight = Math.Abs(Point1.Row - Point2.Row) * 0.5;
                // Writes into the CPoint created by the CRectangle2 initializer instead of
                // replacing it; Angle keeps its default of 0.
                crectangle2.Point.Row = centerPoint.Row;
                crectangle2.Point.Column = centerPoint.Column;
                crectangle2.Length1 = halfWidth;
                crectangle2.Length2 = halfHeight;
            }
            catch (Exception ex)
            {
                // A null Point1 or Point2 throws inside the try; the message goes to
                // DS.NotifyG.Error and the method returns null instead of a partial rectangle.
                DS.NotifyG.Error(ex.ToString());
                return null;
            }

            return crectangle2;
        }

        public static CRectangle1 Null => null;
    }

    /// <summary>
    /// 1-矩形
    /// </summary>
    public class CRectangle1F
    {
        //定义点
        public CPointF Point1 { get; set; } = new CPointF();

        public CPointF Point2 { get; set; } = new CPointF();

        public CRectangle1F()
        {
        }

        public CRectangle1F(float row1, float column1, float row2, float column2)
        {
            Point1 = new CPointF(row1, column1);
            Point2 = new CPointF(row2, column2);
        }

        public CRectangle1F(CPointF point1, CPointF point2)
        {
            // Unlike CRectangle1, the float form has no conversion to a rotated rectangle.
            Point1 = point1;
            Point2 = point2;
        }

        public static CRectangle1F Null => null;
    }

    /// <summary>
    /// 2-矩形
    /// </summary>
    public class CRectangle2
    {
        //定义点
        private CPoint point = new CPoint();

        public CRectangle2()
        {
        }

        public CRectangle2(double row, double column, double angle, double length1, double length2)
        {
            // The centre lives in an explicit field so Clone can replace it on the copy.
            point = new CPoint(row, column);
            Angle = angle;
            Length1 = length1;
            Length2 = length2;
        }

        public CRectangle2(CPoint point, double angle, double length1, double length2)
        {
            this.point = point;
            Angle = angle;
            Length1 = length1;
            Length2 = length2;
        }

        /// <summary>
        /// A plain wrapper over the field; setting null is allowed and Clone carries the null over.
        /// </summary>
        public CPoint Point { get => point; set => point = value; }

        public double Angle { get; set; }

        public double Length1 { get; set; }

        public double Length2 { get; set; }

        public static CRectangle2 Null => null;

        public object Clone()
        {
            // MemberwiseClone copies Angle, Length1 and Length2 by value but would share the
            // centre object, so the next line gives the copy its own CPoint.
            var clone = (CRectangle2)MemberwiseClone();
            // A null centre stays null rather than throwing; otherwise edits to the clone's Point
            // never reach the original.
            clone.point = point == null ? null : new CPoint(point.Row, point.Column);
            // The result is typed object, so callers cast it back to CRectangle2.
            return clone;
        }
    }

    /// <summary>
    /// 2-矩形
    /// </summary>
    public class CRectangle2F
    {
        //定义点
        private CPointF point = new CPointF();

        public CRectangle2F()
        {
        }

        public CRectangle2F(float row, float column, float angle, float length1, float length2)
        {
            point = new CPointF(row, column);
            Angle = angle;
            Length1 = length1;
            Length2 = length2;
        }

        public CRectangle2F(CPointF point, float angle, float length1, float length2)
        {
            // Stores the given CPointF reference; CRectangle2F has no Clone, so copies made by
            // reference assignment share the centre.
            this.point = point;
            Angle = angle;
            Length1 = length1;
            Length2 = length2;
        }

        public CPointF Point { get => point; set => point = value; }

        public float Angle { get; set; }

        public float Length1 { get; set; }

        public float Length2 { get; set; }

        public static CRectangle2F Null => null;
    }

    #endregion 四边形操作

    #region 圆操作

    /// <summary>
    /// 圆
    /// </summary>
    public class CCircle
    {
        //定义点
        public CPoint Point { get; set; } = new CPoint();

        /// <summary>
        /// 半径
        /// </summary>
        public double Radius { get; set; } = 100;

        /// <summary>
        /// The initializers give a circle of radius 100 centred at (0,0).
        /// </summary>
        public CCircle()
        {
        }

        public CCircle(double row, double column, double radius)
        {
            Point = new CPoint(row, column);
            Radius = radius;
        }

        public CCircle(CPoint point, double radius)
        {
            Point = point;
            Radius = radius;
        }

        public static CCircle Null => null;
    }

    /// <summary>
    /// 圆
    /// </summary>
    public class CCircleF
    {
        //定义点
        public CPointF Point { get; set; } = new CPointF();

        /// <summary>
        /// 半径
        /// </summary>
        public float Radius { get; set; } = 100;

        public CCircleF()
        {
        }

        public CCircleF(float row, float column, float radius)
        {
            Point = new CPointF(row, column);
            Radius = radius;
        }

        public CCircleF(CPointF point, float radius)
        {
            Point = point;
            Radius = radius;
        }

        public static CCircleF Null => null;
    }

    /// <summary>
    /// 圆弧
    /// </summary>
    public class CCircleArc
    {
        /// <summary>
        /// A default arc sits on a radius-100 circle at the origin.
        /// </summary>
        public CCircle Circle { get; set; } = new CCircle();
        public double StartAngle { get; set; }
        /// <summary>
        /// The parameterless constructor keeps this 180, giving a span from 0 to 180, while both
        /// other constructors default EndAngle to 360.
        /// </summary>
        public double EndAngle { get; set; } = 180;

        public CCircleArc()
        {
        }

        /// <summary>
        /// With startAngle and endAngle left out, the arc spans 0 to 360 on a new circle built from
        /// row, column and radius.
        /// </summary>
        public CCircleArc(double row, double column, double radius, double startAngle = 0, double endAngle = 360)
        {
            Circle = new CCircle(row, column, radius);
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        public CCircleArc(CCircle circle, double startAngle = 0, double endAngle = 360)
        {
            Circle = circle;
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        public static CCircleArc Null => null;
    }

    /// <summary>
    /// 圆弧
    /// </summary>
    public class CCircleArcF
    {
        public CCircleF Circle { get; set; } = new CCircleF();
        public float StartAngle { get; set; }
        /// <summary>
        /// Unlike CCircleArc, the float arc also ends at 360 when built without arguments.
        /// </summary>
        public float EndAngle { get; set; } = 360;

        public CCircleArcF()
        {
        }

        public CCircleArcF(float row, float column, float radius, float startAngle = 0, float endAngle = 360)
        {
            Circle = new CCircleF(row, column, radius);
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        public CCircleArcF(CCircleF circle, float startAngle = 0, float endAngle = 360)
        {
            Circle = circle;
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        public static CCircleArcF Null => null;
    }

    #endregion 圆操作

    #region 椭圆

    /// <summary>
    /// 椭圆
    /// </summary>
    public class CEllipse
    {
        //定义点
        public CPoint Point { get; set; } = new CPoint();

        /// <summary>
        /// 半径
        /// </summary>
        public double Radius1 { get; set; } = 100;

        /// <summary>
        /// 半径
        /// </summary>
        public double Radius2 { get; set; } = 100;

        /// <summary>
        /// Both radii start at 100 and Angle at 0, so a default ellipse has equal radii at (0,0).
        /// </summary>
        public CEllipse()
        {
        }

        /// <summary>
        /// Angle comes before the two radii; CEllipseArc forwards its own arguments in this same
        /// order.
        /// </summary>
        public CEllipse(double row, double column, double angle, double radius1, double radius2)
        {
            Point = new CPoint(row, column);
            Angle = angle;
            Radius1 = radius1;
            Radius2 = radius2;
        }

        public CEllipse(CPoint point, double angle, double radius1, double radius2)
        {
            Point = point;
            Angle = angle;
            Radius1 = radius1;
            Radius2 = radius2;
        }

        public double Angle { get; set; }

        public static CEllipse Null => null;
    }

    /// <summary>
    /// 椭圆
    /// </summary>
    public class CEllipseF
    {
        //定义点
        public CPointF Point { get; set; } = new CPointF();

        /// <summary>
        /// 半径
        /// </summary>
        public float Radius1 { get; set; } = 100;

        /// <summary>
        /// 半径
        /// </summary>
        public float Radius2 { get; set; } = 100;

        public CEllipseF()
        {
        }

        public CEllipseF(float row, float column, float angle, float radius1, float radius2)
        {
            Point = new CPointF(row, column);
            Angle = angle;
            Radius1 = radius1;
            Radius2 = radius2;
        }

        public CEllipseF(CPointF point, float angle, float radius1, float radius2)
        {
            Point = point;
            Angle = angle;
            Radius1 = radius1;
            Radius2 = radius2;
        }

        public float Angle { get; set; }

        public static CEllipseF Null => null;
    }

    /// <summary>
    /// 椭圆-圆弧
    /// </summary>
    public class CEllipseArc
    {
        public CEllipse Ellipse { get; set; } = new CEllipse();
        public double StartAngle { get; set; }
        /// <summary>
        /// The constructors below require both angles, so the 0 to 360 span applies only to the
        /// parameterless form.
        /// </summary>
        public double EndAngle { get; set; } = 360;

        public CEllipseArc()
        {
        }

        public CEllipseArc(double row, double column, double angle, double radius1, double radius2, double startAngle, double endAngle)
        {
            Ellipse = new CEllipse(row, column, angle, radius1, radius2);
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        public CEllipseArc(CEllipse ellipse, double startAngle, double endAngle)
        {
            Ellipse = ellipse;
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        public static CEllipseArc Null => null;
    }

    /// <summary>
    /// 椭圆-圆弧
    /// </summary>
    public class CEllipseArcF
    {
        public CEllipseF Ellipse { get; set; } = new CEllipseF();
        public float StartAngle { get; set; }
        public float EndAngle { get; set; } = 360;

        public CEllipseArcF()
        {
        }

        public CEllipseArcF(float row, float column, float angle, float radius1, float radius2, float startAngle, float endAngle)
        {
            Ellipse = new CEllipseF(row, column, angle, radius1, radius2);
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        public CEllipseArcF(CEllipseF ellipse, float startAngle, float endAngle)
        {
            Ellipse = ellipse;
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        public static CEllipseArcF Null => null;
    }

    #endregion 椭圆

    #region 轮廓操作

    public class CContour
    {
        /// <summary>
        /// The default contour is a two-point segment from (1000,1000) to (1000,2000), not an empty
        /// list; an empty contour needs the list constructor.
        /// </summary>
        public CContour()
        {
            Points = new List<CPoint>
            {
                new CPoint(1000,1000),
                new CPoint(1000,2000),
            };
        }

        public CContour(List<CPoint> points)
        {
            // The list is stored by reference, so adding to it afterwards changes this contour; a
            // null list leaves Points null.
            Points = points;
        }

        /// <summary>
        /// 点集
        /// </summary>
        public List<CPoint> Points { get; set; }

        /// <summary>
        /// 背景类型
        /// </summary>
        public object Region { get; set; }

        public static CContour Null => null;
    }

    public class CContourF
    {
        public CContourF()
        {
            // Unlike CContour, the float contour starts with an empty list.
            Points = new List<CPointF>();
        }

        public CContourF(List<CPointF> points)
        {
            Points = points;
        }

        /// <summary>
        /// float类型
        /// </summary>
        public List<CPointF> Points { get; set; }

        public static CContourF Null => null;
    }

    #endregion 轮廓操作
}
