using System.Collections.Generic;
using UIShell.OSGi;

namespace AT.Librarys.Container.ServiceManager
{
    /// <summary>
    /// 服务预览接口
    /// </summary>
    public interface IServicePreview
    {
        /// <summary>
        /// 服务集合
        /// </summary>
        List<ServiceInfo> Services { get; set; }
        /// <summary>
        /// 添加服务信息
        /// </summary>
        bool Add(ServiceInfo info);
        /// <summary>
        /// 转换为服务实例信息集合
        /// </summary>
        List<ServiceInstanceInfo> ToServiceInstance(List<object> objcets);
        /// <summary>
        /// 服务变更处理
        /// </summary>
        void OnServiceChange(object sender, ServiceEventArgs args);
    }
}
