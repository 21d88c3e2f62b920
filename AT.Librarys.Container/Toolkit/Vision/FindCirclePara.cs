using AT.Librarys.Container.Station.Location;
using AT.Librarys.Container.Toolkit.ROI;
using DevExpress.LookAndFeel;
using System.ComponentModel;

namespace AT.Librarys.Container.Toolkit.Vision
{
    /// <summary>
    /// Combines an edge-point search with a circle fit. Both parts are created in their
    /// initializers, so on a new instance they are never null.
    /// </summary>
    public class FindCirclePara
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { set; get; } = "";
        /// <summary>
        /// Point search defaults are ROI circle (100, 100, 100), arc (100, 100, 100, 0, 360),
        /// threshold 10, sigma 0.4 and strip height 60. PointGap is written as 50 / 50d, which
        /// evaluates to 1.0.
        /// </summary>
        public FindPointCirclePara FindPoint { get; set; } = new FindPointCirclePara();
        /// <summary>
        /// Fit defaults are algebraic, 3 regression points, MaxNumPoints -1, and 10 Huber
        /// iterations with clipping factor 2.0. MaxClosureDist and ClippingEndPoints start at 0.
        /// </summary>
        public FitCirclePara FitCircle { get; set; } = new FitCirclePara();


    }
    /// <summary>
    /// 找点圆参数
    /// </summary>
    public class FindPointCirclePara
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { set; get; } = "";

        /// <summary>
        /// 区域
        /// </summary>
        public CCircle ROI { get; set; } = new CCircle(100, 100, 100);
        /// <summary>
        /// 弧形区域
        /// </summary>
        public CCircleArc ROIArc { get; set; } = new CCircleArc(100, 100, 100,0,360);
        /// <summary>
        /// 区域校准
        /// </summary>
        public ROICalCircle ROICal { get; set; } = new ROICalCircle();
        /// <summary>
        /// 弧形区域校准
        /// </summary>
        public ROICalCircleArc ROICalArc { get; set; } = new ROICalCircleArc();

        /// <summary>
        /// 阈值
        /// </summary>
        public double Threshold { set; get; } = 10;
        /// <summary>
        /// 平滑值 默认0.4
        /// </summary>
        public double Sigma { set; get; } = 0.4;
        /// <summary>
        /// ROI宽度大小
        /// </summary>
        public int RoiRectangleHeight { set; get; } = 60;
        /// <summary>
        /// 搜索步长
        /// </summary>
        public double PointGap { set; get; } = 50 / 50d;
        /// <summary>
        /// Only Style has an initializer here. RoiType, CircleRectangleDirection, Select and
        /// Transition start at their enum's zero value.
        /// </summary>
        public FindPointCircleStyle Style { set; get; } = FindPointCircleStyle.全部;
        /// <summary>
        /// 圆形算法
        /// </summary>
        public CircleRoiType RoiType { set; get; }

        /// <summary>
        /// 找点矩形算法
        /// </summary>
        public FindCircleRectangleDirection CircleRectangleDirection { set; get; }
        /// <summary>
        /// 筛选方向
        /// </summary>
        public Select Select { set; get; }
        /// <summary>
        /// 搜索方向
        /// </summary>
        public Transition Transition { set; get; }
    }
    /// <summary>
    /// 拟合圆参数
    /// </summary>
    public class FitCirclePara
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { set; get; } = "";
        /// <summary>
        /// 拟合圆算法
        /// </summary>
        public FitCircleAlgorithm Algorithm { set; get; } = FitCircleAlgorithm.algebraic;
        /// <summary>
        /// 拟合点数量
        /// </summary>
        public int NumRegrPoints { set; get; } = 3;
        /// <summary>
        /// 最大拟合点数量
        /// </summary>
        public int MaxNumPoints { set; get; } = -1;
        /// <summary>
        /// 可选参数Huber,迭代次数
        /// </summary>
        public int Intrations { set; get; } = 10;
        /// <summary>
        /// 可选参数Huber,最大残差的因子
        /// </summary>
        public double ClippingFactor { set; get; } = 2d;
        /// <summary>
        /// 可选参数:最大闭合距离
        /// </summary>
        public int MaxClosureDist { set; get; }
        /// <summary>
        /// 可选参数:忽略的端点数量
        /// </summary>
        public ushort ClippingEndPoints { set; get; }
        /// <summary>
        /// 显示类型
        /// </summary>
        public FitCircleStyle Style { set; get; } = FitCircleStyle.全部;
    }
}
