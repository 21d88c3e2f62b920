/*
 * Parameter sets for regions of interest whose position, angle and size are placed relative to
 * numbered reference points: a cylinder and a box in 3D, and a contour, circle, arc and rectangle
 * in 2D. Each class pairs a position reference index with offsets. Each angle gets a start and end
 * pair of reference indices plus an offset. Each size is either an absolute value or a reference
 * pair with a relative value and an offset, and an enable flag selects which. ToString returns
 * Name in every class, so a list box or combo box of these objects shows each one by its name, and
 * an unnamed one shows as empty text.
 */
using AT.Librarys.Container.Toolkit.Vision;

namespace AT.Librarys.Container.Toolkit.ROI
{
    public class ROICalCylinderPara
    {
        public string Name { get; set; } = string.Empty;
        public int PosRefPoint { get; set; } = 1;   //位置偏移中心参考
        public double PosOffsetX { get; set; }       //圆心X方向偏移 
        public double PosOffsetY { get; set; }       //圆心Y方向偏移 
        public double PosOffsetZ { get; set; }       //圆心Z方向偏移 
        public int RotXRefStart { get; set; } = 1;     //X轴角度参考起点
        public int RotXRefEnd { get; set; } = 2;    //X轴角度参考原点
        public double RotXOffset { get; set; }       //X轴角度偏移量
        /// <summary>
        /// Each absolute-angle flag defaults to true, with the absolute angle at 0. The reference
        /// pair (1, 2) and the offset sit alongside it, and the same group of five properties
        /// repeats for Y and Z.
        /// </summary>
        public bool RotXAbsoluteEnable { get; set; } = true; //X轴角度绝对角度启用
        public double RotXAbsolute { get; set; }     //绝对角
        public int RotYRefStart { get; set; } = 1;     //Y轴角度参考起点
        public int RotYRefEnd { get; set; } = 2;    //Y轴角度参考原点
        public double RotYOffset { get; set; }       //Y轴角度偏移量
        public bool RotYAbsoluteEnable { get; set; } =true; //Y轴角度绝对角度启用
        public double RotYAbsolute { get; set; }     //绝对角
        public int RotZRefStart { get; set; } = 1;     //Z轴角度参考起点
        public int RotZRefEnd { get; set; } = 2;    //Z轴角度参考原点
        public double RotZOffset { get; set; }       //Z轴角度偏移量
        public bool RotZAbsoluteEnable { get; set; } = true; //Z轴角度绝对角度启用
        public double RotZAbsolute { get; set; }     //绝对角
        /// <summary>
        /// Radius defaults to 2 and Height to 6, with both absolute flags true.
        /// </summary>
        public double Radius { get; set; } = 2;
        public bool RadiusAbsEnable { get; set; } = true;//直径绝对值启用
        public double Height { get; set; } = 6;       //高     
        public bool HeightAbsEnable { get; set; } = true;//高绝对值启用

        /// <summary>
        /// Both radius reference indices default to 1, so the pair starts on the same point. The
        /// relative value starts at 100.0 and the offset at 0.
        /// </summary>
        public int RadiusRefStart { get; set; } = 1;
        public int RadiusRefEnd { get; set; } = 1;
        public double RadiusRefRelative { get; set; } = 100.0; //相对长度
        public double RadiusRefOffset { get; set; }    //长度相对参数偏移

        /// <summary>
        /// The height reference group has the same layout and defaults as the radius group above.
        /// </summary>
        public int HeightRefStart { get; set; } = 1;
        public int HeightRefEnd { get; set; } = 1;
        public double HeightRefRelative { get; set; } = 100.0; //相对长度
        public double HeightRefOffset { get; set; }    //长度相对参数偏移
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// MemberwiseClone gives a shallow copy. Every member here is a number, bool or string, so
        /// editing the copy leaves the original unchanged. The result is typed object and needs a
        /// cast.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// Same layout as ROICalCylinderPara, but with three edge lengths in place of radius and
    /// height. Each length defaults to 6 with its absolute flag true.
    /// </summary>
    public class ROICalBoxPara
    {
        public string Name { get; set; }  = string.Empty;
        public int PosRefPoint { get; set; } = 1;//位置偏移中心参考
        public double PosOffsetX { get; set; }   //中心X方向偏移
        public double PosOffsetY { get; set; }   //中心Y方向偏移
        public double PosOffsetZ { get; set; }   //中心Z方向偏移
        public int RotXRefStart { get; set; } = 1; //X轴角度参考起点
        public int RotXRefEnd { get; set; } = 2;    //X轴角度参考原点
        public double RotXOffset { get; set; }   //X轴角度偏移量
        public bool RotXAbsoluteEnable { get; set; } = true; //X轴角度绝对角度启用
        public double RotXAbsolute { get; set; } //绝对角
        public int RotYRefStart { get; set; } = 1; //Y轴角度参考起点
        public int RotYRefEnd { get; set; } = 2;    //Y轴角度参考原点
        public double RotYOffset { get; set; }   //Y轴角度偏移量
        public bool RotYAbsoluteEnable { get; set; } = true; //Y轴角度绝对角度启用
        public double RotYAbsolute { get; set; } //绝对角
        public int RotZRefStart { get; set; } = 1; //Z轴角度参考起点
        public int RotZRefEnd { get; set; } = 2;    //Z轴角度参考原点
        public double RotZOffset { get; set; }   //Z轴角度偏移量
        public bool RotZAbsoluteEnable { get; set; } = true; //Z轴角度绝对角度启用
        public double RotZAbsolute { get; set; } //绝对角
        public double LengthX { get; set; } = 6;   //X边长
        public double LengthY { get; set; } = 6;   //Y边长
        public double LengthZ { get; set; } = 6;   //Z边长
        public bool LengthXAbsEnable { get; set; } = true;//X边长绝对值启用
        public bool LengthYAbsEnable { get; set; } = true;//Y边长绝对值启用
        public bool LengthZAbsEnable { get; set; } = true;//Z边长绝对值启用

        /// <summary>
        /// Each edge length has its own group of four reference properties. Both indices default to
        /// 1, the relative value to 100.0 and the offset to 0.
        /// </summary>
        public int LengthXRefStart { get; set; } = 1;
        public int LengthXRefEnd { get; set; } = 1;
        public double LengthXRefRelative { get; set; } = 100.0;//相对长度
        public double LengthXRefOffset { get; set; } //长度相对参数偏移
        public int LengthYRefStart { get; set; } = 1;
        public int LengthYRefEnd { get; set; } = 1;
        public double LengthYRefRelative { get; set; } = 100.0; //相对长度
        public double LengthYRefOffset { get; set; } //长度相对参数偏移 
        public int LengthZRefStart { get; set; } = 1;
        public int LengthZRefEnd { get; set; } = 1;
        public double LengthZRefRelative { get; set; } = 100.0; //相对长度
        public double LengthZRefOffset { get; set; } //长度相对参数偏移 
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Shallow copy as in the cylinder class; all members are value types or strings.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// 2D contour region. Position is one reference point plus column and row offsets, and the
    /// angle is a start and end pair (1 and 2) plus AngleOffset.
    /// </summary>
    public class ROICalContour
    {
        public string Name { get; set; } = string.Empty;
        /// <summary>
        /// Every instance gets its own new CContour. This class has no Clone, unlike the box,
        /// cylinder and rectangle classes.
        /// </summary>
        public CContour ROI { get; set; } = new CContour();
        public int PositionReferPoint { get; set; } = 1;
        public double PositionOffsetColumn { get; set; }
        public double PositionOffsetRow { get; set; }
        public int AngleReferPointStart { get; set; } = 1;
        public int AngleReferPointEnd { get; set; } = 2;
        public double AngleOffset { get; set; }
        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// 2D circle region with one radius. SizeAbsEnableRadius starts false, unlike the 3D absolute
    /// flags, which start true. The absolute radius defaults to 100.
    /// </summary>
    public class ROICalCircle
    {
        public string Name { get; set; } = string.Empty;
        public int PositionReferPoint { get; set; } = 1;
        public double PositionOffsetColumn { get; set; }
        public double PositionOffsetRow { get; set; }
        public int AngleReferPointStart { get; set; } = 1;
        /// <summary>
        /// Both angle reference indices default to 1 here, whereas the contour, arc and rectangle
        /// default the end index to 2.
        /// </summary>
        public int AngleReferPointEnd { get; set; } = 1;
        /// <summary>
        /// AngleOffset is a float in the circle, arc and rectangle classes but a double in the
        /// contour and 3D classes. A value copied from a double is rounded to float precision.
        /// </summary>
        public float AngleOffset { get; set; }
        public bool SizeAbsEnableRadius { get; set; }
        public double SizeAbsoluteRadius { get; set; } = 100;
        public int SizeRefReferPointStart1 { get; set; } = 1;
        public int SizeRefReferPointEnd1 { get; set; } = 1;
        public double SizeRefRelative1 { get; set; } = 100.0;
        public double SizeRefOffset1 { get; set; }
        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Arc region: the circle's fields plus StartAngle and EndAngle. A new arc runs from 0 to 180,
    /// with AngleOffset at -90.
    /// </summary>
    public class ROICalCircleArc
    {
        public string Name { get; set; } = string.Empty;
        public int PositionReferPoint { get; set; } = 1;
        public double PositionOffsetColumn { get; set; }
        public double PositionOffsetRow { get; set; }
        public int AngleReferPointStart { get; set; } = 1;
        public int AngleReferPointEnd { get; set; } = 2;
       
        public float AngleOffset { get; set; }=-90;
        public double StartAngle { get; set; }
        public double EndAngle { get; set; } = 180;

        public bool SizeAbsEnableRadius { get; set; }
        public double SizeAbsoluteRadius { get; set; } = 100;
        public int SizeRefReferPointStart1 { get; set; } = 1;
        public int SizeRefReferPointEnd1 { get; set; } = 1;
        public double SizeRefRelative1 { get; set; } = 100.0;
        public double SizeRefOffset1 { get; set; }
        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Rectangle region with two independent sizes, Length1 and Length2. Each has its own absolute
    /// flag (false by default), an absolute value of 100, and a reference group suffixed 1 or 2.
    /// </summary>
    public class ROICalRectangle
    {
        public string Name { get; set; }= string.Empty;
        public int PositionReferPoint { get; set; } = 1;
        public double PositionOffsetColumn { get; set; }
        public double PositionOffsetRow { get; set; }
        public int AngleReferPointStart { get; set; } = 1;
        public int AngleReferPointEnd { get; set; } = 2;
        public float AngleOffset { get; set; }
        public bool SizeAbsEnableLength1 { get; set; }
        public double SizeAbsoluteLength2 { get; set; } = 100;
        public double SizeAbsoluteLength1 { get; set; } = 100;
        public int SizeRefReferPointStart1 { get; set; } = 1;
        public int SizeRefReferPointEnd1 { get; set; } = 1;
        public double SizeRefRelative1 { get; set; } = 100.0;
        public double SizeRefOffset1 { get; set; }
        public bool SizeAbsEnableLength2 { get; set; }
        public int SizeRefReferPointStart2 { get; set; } = 1;
        public int SizeRefReferPointEnd2 { get; set; } = 1;
        public double SizeRefRelative2 { get; set; } = 100.0;
        public double SizeRefOffset2 { get; set; }
        public override string ToString()
        {
            return Name;
        }
        /// <summary>
        /// Shallow copy as in the 3D classes; every member is a value type or a string.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
