using AT.Librarys.Container.Service;

namespace AT.Librarys.Container.Config
{
    /// <summary>
    /// 工位调试界面模块功能配置
    /// </summary>
    public class StationDebugCtlConfig : ConfigBase
    {
        /// <summary>
        /// 拆分位置
        /// </summary>
        public int SplitPosition { get; set; } = 500;
    }
}
