// UIShell.OSGi 替身: 插件接口、插件上下文与事件参数。
// 只按本项目调用方 (ContainerManage、ServicePreview、各插件 Activator) 用到的成员写成。
using System;

namespace UIShell.OSGi
{
    /// <summary>
    /// 插件激活器: 插件启动和停止时执行
    /// </summary>
    public interface IBundleActivator
    {
        void Start(IBundleContext context);
        void Stop(IBundleContext context);
    }

    /// <summary>
    /// 插件上下文
    /// </summary>
    public interface IBundleContext
    {
        IBundle Bundle { get; }
    }

    /// <summary>
    /// 插件
    /// </summary>
    public interface IBundle
    {
        string Name { get; }
        string SymbolicName { get; }
        /// <summary>
        /// 插件文件夹
        /// </summary>
        string Location { get; }
    }

    /// <summary>
    /// 插件在清单中声明的初始状态
    /// </summary>
    public enum BundleInitializedState
    {
        Installed,
        Active,
    }

    public enum ServiceEventType
    {
        Registered,
        Modified,
        Unregistering,
    }

    /// <summary>
    /// 服务变更事件参数
    /// </summary>
    public class ServiceEventArgs : EventArgs
    {
        public ServiceEventArgs(string serviceType, ServiceEventType serviceEventType)
        {
            ServiceType = serviceType;
            ServiceEventType = serviceEventType;
        }

        public string ServiceType { get; }

        public ServiceEventType ServiceEventType { get; }
    }

    class BundleContext : IBundleContext
    {
        public BundleContext(IBundle bundle) { Bundle = bundle; }

        public IBundle Bundle { get; }
    }
}
