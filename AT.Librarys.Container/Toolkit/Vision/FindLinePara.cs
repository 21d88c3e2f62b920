using AT.Librarys.Container.Toolkit.ROI;
using DevExpress.LookAndFeel;
using System;
using System.ComponentModel;
using System.Drawing;

namespace AT.Librarys.Container.Toolkit.Vision
{
    /// <summary>
     /// 找线参数
     /// </summary>
    public class FindLinePara
    {
        /// <summary>
        /// Point search defaults are ROI at (-1, -1), angle 0, lengths 400 and 400, threshold 10,
        /// sigma 0.4 and ROI width 7. PointGap is 50 / 1000d = 0.05, unlike the circle search's
        /// 1.0, and it sits alongside PointGapPixel 1. ImageChannel starts at its enum's zero
        /// value.
        /// </summary>
        public FindPointLinePara FindPoint { get; set; } = new FindPointLinePara();
        /// <summary>
        /// Fit defaults are Algorithm at its enum's zero value, line type 中, 3 regression points,
        /// MaxNumPoints -1, 10 iterations and ClippingFactor 2. ClippingFactor is an int here but a
        /// double in FitCirclePara. GetTheOuterPoint and RemoveTheOuterPoint are int flags that
        /// start at 0.
        /// </summary>
        public FitLinePara FitLine { get; set; } = new FitLinePara();
    }
    /// <summary>
    /// 找点线参数
    /// </summary>
    public class FindPointLinePara
    {
        /// <summary>
        /// 图像通道
        /// </summary>
        public ImageChannel ImageChannel { get; set; }
        /// <summary>
        /// 找线名称
        /// </summary>
        public string Name { set; get; } = string.Empty;
        /// <summary>
        /// 区域
        /// </summary>
        public CRectangle2 ROI { get; set; } = new CRectangle2() { Point = new CPoint(-1, -1), Angle = 0, Length1 = 400, Length2 = 400 };
        /// <summary>
        /// 区域校准
        /// </summary>
        public ROICalRectangle ROICal { get; set; } = new ROICalRectangle();
        /// <summary>
        /// 阈值
        /// </summary>
        public double Thresold { set; get; } = 10;
        /// <summary>
        /// 平滑值 默认0.4
        /// </summary>
        public double Sigma { set; get; } = 0.4;
        /// <summary>
        /// 搜索方向
        /// </summary>
        public Transition Transition { set; get; } = Transition.深色至浅色;
        /// <summary>
        /// 筛选方向
        /// </summary>
        public Select Select { set; get; } = Select.第一;
        /// <summary>
        /// 搜索步长
        /// </summary>
        public double PointGap { set; get; } = 50 / 1000d;
        /// <summary>
        /// 搜索步长像素值
        /// </summary>
        public double PointGapPixel { set; get; } = 1;
        /// <summary>
        /// ROI宽度大小
        /// </summary>
        public double ROIWidth { set; get; } = 7;
        /// <summary>
        /// 边缘点数量比率
        /// </summary>
        public double MinimumPointsRatio { set; get; } = 5;
        /// <summary>
        /// 显示找点矩形还是无限直线
        /// </summary>
        public FindPointLineStyle Style { set; get; } = FindPointLineStyle.点矩形;
        /// <summary>
        /// 找线名称
        /// </summary>
        public override string ToString()
        {
            // Returns Name unchanged, so the line name is what shows wherever the object is turned
            // into text. A null Name makes this return null.
            return this.Name;
        }
    }
    /// <summary>
    /// 拟合线参数
    /// </summary>
    public class FitLinePara
    {
        /// <summary>
        /// 拟合线算法
        /// </summary>
        public FitLineAlgorithm Algorithm { set; get; }
        /// <summary>
        /// 拟合线类型
        /// </summary>
        public FindLineType LineType { set; get; } = FindLineType.中;
        /// <summary>
        /// 拟合点数量
        /// </summary>
        public int NumRegrPoints { set; get; } = 3;
        /// <summary>
        /// 单条线的有效点最大值
        /// </summary>
        public int MaxNumPoints { set; get; } = -1;
        /// <summary>
        /// 可选参数Huber,迭代次数
        /// </summary>
        public int Itrations { set; get; } = 10;
        /// <summary>
        /// 可选参数Huber,最大残差的因子
        /// </summary>
        public int ClippingFactor { set; get; } = 2;
        /// <summary>
        /// 可选参数:最大线长
        /// </summary>
        public int ClippingEndPoints { set; get; }
        /// <summary>
        /// 是否获取外点
        /// </summary>
        public int GetTheOuterPoint { set; get; }
        /// <summary>
        /// 是否去除外点
        /// </summary>
        public int RemoveTheOuterPoint { set; get; }
        /// <summary>
        /// 子元素的显示类型，全部显示，只显示点，只显示线
        /// </summary>
        public FitLineStyle Style { set; get; } = FitLineStyle.线;
    }

    /// <summary>
    /// 点到线的距离与索引
    /// </summary>
    public class CPointDistance
    {
        /// <summary>
        /// 索引
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// 距离
        /// </summary>
        public double Distance { get; set; }
        /// <summary>
        /// 找到的点
        /// </summary>
        public CPoint Point { get; set; } = new CPoint();
    }
}
