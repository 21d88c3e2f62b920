using DevExpress.LookAndFeel;
using System.ComponentModel;

namespace AT.Librarys.Container.Toolkit.Vision
{
    /// <summary>
    /// The ROI is built from point (100, 100), angle 0 and lengths 200 and 200. The search starts
    /// at -180 and spans 360, so it ends at 180; a 5-degree step gives 72 steps. This class uses an
    /// 8-level pyramid, while FindModelPara below defaults to 7 levels, minimum score 0.8, overlap
    /// 0.1, one match and an empty FilePath list.
    /// </summary>
    public class CreateModelPara
    {
        /// <summary>
        /// 模型名称
        /// </summary>
        public string ModelName { set; get; } = string.Empty;
        /// <summary>
        /// 模型文件名
        /// </summary>
        public string FileName { set; get; } = "";
        /// <summary>
        /// 区域
        /// </summary>
        public CRectangle2 ROI { get; set; } = new CRectangle2(new CPoint(100, 100), 0, 200, 200);
        /// <summary>
        /// 层级
        /// </summary>
        public int NumLevel { set; get; } = 8;
        /// <summary>
        /// 开始角度
        /// </summary>
        public int AngleStart { set; get; } = -180;
        /// <summary>
        /// 搜索角度范围
        /// </summary>
        public int AngleExtent { set; get; } = 360;
        /// <summary>
        /// 角度步长
        /// </summary>
        public float AngleStep { set; get; } = 5;
        /// <summary>
        /// 匹配度
        /// </summary>
        public Metric Metric { set; get; } = Metric.use_polarity;
    }

    /// <summary>
    /// 找模板参数
    /// </summary>
    public class FindModelPara
    {
        /// <summary>
        /// 启用亚像素
        /// </summary>
        public bool SubPixel { set; get; }
        /// <summary>
        /// 模型文件路径
        /// </summary>
        public System.Collections.Generic.List<string> FilePath { set; get; } = new System.Collections.Generic.List<string>();
    
        /// <summary>
        /// 开始角度
        /// </summary>
        public int AngleStart { set; get; } = -180;
        /// <summary>
        /// 搜索角度范围
        /// </summary>
        public int AngleExtent { set; get; } = 360;
        /// <summary>
        /// 可映射分数: 相似度，范围0-1
        /// </summary>
        public float MinScore { set; get; } = 0.8f;
        /// <summary>
        /// 匹配数量
        /// </summary>
        public int NumMatches { set; get; } = 1;
        /// <summary>
        /// 允许匹配模板相互重叠比率，范围：-1--1 当轮廓互相重叠比率的百分比高于该值，那么两个匹配将会被剔除, 最大重叠重叠度
        /// </summary>
        public float MaxOverlap { set; get; } = 0.1f;
        /// <summary>
        /// 图像金字塔的层级中最大的层级数
        /// </summary>
        public int NumLevel { set; get; } = 7;
        /// <summary>
        /// 显示类型
        /// </summary>
        public FindModelStyle Style { set; get; } = FindModelStyle.全部;
    }
}
