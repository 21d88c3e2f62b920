using AT.Librarys.Container.Toolkit.Vision;

namespace AT.Librarys.Container.Station
{
    /// <summary>
    /// 定位工位接口
    /// </summary>
    public interface IPositionStation : IStationBase
    {
        /// <summary>
        /// 取像
        /// </summary>
        IGrabImage GrabImage { get; }

        /// <summary>
        /// 图像窗体
        /// </summary>
        IWindowImage WindowImage { get; }

        /// <summary>
        /// 对选择的图片定位
        /// </summary>
        /// <param name="sn">条码</param>
        /// <param name="image">图片</param>
        /// <returns></returns>
        PositionResult Execute(string sn, CObject image);
    }
}
