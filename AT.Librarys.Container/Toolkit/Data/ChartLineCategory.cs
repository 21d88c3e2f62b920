namespace AT.Librarys.Container.Toolkit.Data
{
    /// <summary>
    /// 图表辅助线类别
    /// </summary>
    public enum ChartLineCategory
    {
        /// <summary>
        /// 水平线
        /// </summary>
        水平线,
        /// <summary>
        /// 垂直线
        /// </summary>
        垂直线,
        /// <summary>
        /// 任意直线
        /// </summary>
        直线,
    }
}
