namespace AT.Librarys.Container
{
    /// <summary>
    /// 模块实例信息
    /// </summary>
    public class ModuleInstanceInfo
    {

        /// <summary>
        /// 实例名称
        /// </summary>
        public string InstanceName { get; set; } = string.Empty;
        /// <summary>
        /// 工位名称
        /// </summary>
        public string StationName { get; set; } = string.Empty;
        /// <summary>
        /// 模块名称
        /// </summary>
        public string ModuleName { get; set; } = string.Empty;
        /// <summary>
        /// 接口名称
        /// </summary>
        public string InterfaceFullName { get; set; }
        /// <summary>
        /// 模块实例
        /// </summary>
        public object Instance { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreateTime { get; set; } = string.Empty;
        /// <summary>
        /// 排序号
        /// </summary>
        public int SortID { get; set; }
    }
}
