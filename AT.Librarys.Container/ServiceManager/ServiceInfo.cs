namespace AT.Librarys.Container.ServiceManager
{
    /// <summary>
    /// 服务信息
    /// </summary>
    public class ServiceInfo
    {
        /// <summary>
        /// 服务名称
        /// </summary>
        public string Name { get; set; }
    }
}
