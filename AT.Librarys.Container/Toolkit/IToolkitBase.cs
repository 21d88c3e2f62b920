namespace AT.Librarys.Container.Toolkit
{
    /// <summary>
    /// 工具包基础接口
    /// </summary>
    public interface IToolkitBase : IModuleBase
    {
    }

    /// <summary>
    /// 工具包服务接口(一个工具实例服务多个项目)
    /// </summary>
    public interface IToolkitBaseServe : IToolkitBase
    {
    }

    /// <summary>
    /// 工具包分类
    /// </summary>
    public enum ToolkitCategory
    {
        /// <summary>
        /// 空 is the first member, so it is the default value 0 that an unset ToolkitCategory field
        /// holds.
        /// </summary>
        空,
        视觉,
        运动,
        相机,
        光源,
        仪表,
        数据,
        IO,
    }
}
