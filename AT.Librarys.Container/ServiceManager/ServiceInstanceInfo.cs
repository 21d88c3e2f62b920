namespace AT.Librarys.Container.ServiceManager
{
    /// <summary>
    /// 服务类型信息
    /// </summary>
    public class ServiceInstanceInfo
    {
        /// <summary>
        /// 服务名称
        /// </summary>
        public string Name { get; set; }
    }
}
