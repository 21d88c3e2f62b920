/*
 * Keeps a list of service names, with each name held at most once by Add, and fills it from
 * service events. OnServiceChange adds an entry for each Registered event, and ToServiceInstance
 * turns arbitrary objects into name-only entries through ToString. Exceptions are caught and
 * swallowed in all three methods.
 */
using System.Collections.Generic;
using UIShell.OSGi;

namespace AT.Librarys.Container.ServiceManager
{
    /// <summary>
    /// 服务预览
    /// </summary>
    public class ServicePreview : IServicePreview
    {
        /// <summary>
        /// 服务集合
        /// </summary>
        public List<ServiceInfo> Services { get; set; } = new List<ServiceInfo>();
        /// <summary>
        /// 添加服务信息,同名服务只添加一次
        /// </summary>
        public bool Add(ServiceInfo info)
        {
            try
            {
                // ForEach cannot stop early: the return only leaves the lambda, so every entry is
                // visited.
                bool isExist = false;
                Services.ForEach(p =>
                {
                    if (p.Name == info.Name)
                    {
                        isExist = true;
                        return;
                    }
                });
                if (!isExist)
                {
                    Services.Add(info);
                }
            }
            catch { return false; }
            // Also true when the name already existed and nothing was added; false only after a
            // caught exception.
            return true;
        }
        /// <summary>
        /// 转换为服务实例信息集合
        /// </summary>
        public List<ServiceInstanceInfo> ToServiceInstance(List<object> objcets)
        {
            List<ServiceInstanceInfo> infos = new List<ServiceInstanceInfo>();
            try
            {
                // A null list or null item throws inside the try, and the entries built so far are
                // returned.
                foreach (var item in objcets)
                {
                    infos.Add(new ServiceInstanceInfo() { Name = item.ToString() });
                }
            }
            catch { }
            return infos;
        }
        /// <summary>
        /// 服务变更处理
        /// </summary>
        public void OnServiceChange(object sender, ServiceEventArgs args)
        {
            try
            {
                // This handler removes nothing, so names stay listed after their services go away.
                if (args.ServiceEventType == ServiceEventType.Registered)
                {
                    Add(new ServiceInfo() { Name = args.ServiceType });
                }
            }
            catch { }
        }
    }
}
