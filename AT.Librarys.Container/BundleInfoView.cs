using System;
using System.Collections.Generic;
using UIShell.OSGi.Configuration;

namespace AT.Librarys.Container
{
    /// <summary>
    /// Display snapshot of one bundle, filled by ContainerManage.GetBundleInfo. ActivatorPolicy and
    /// InitializedState hold display text ("晚激活"/"立即激活", "安装"/"激活"), not the enum values.
    /// StartLevel may be null, and null levels sort before numbered ones. Extensions holds one
    /// entry per child XML node, so one extension can give several entries with the same Name.
    /// </summary>
    public class BundleInfoView
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 标识符名称
        /// </summary>
        public string SymbolicName { get; set; }
        /// <summary>
        /// 主机标识符名称
        /// </summary>
        public string HostBundleSymbolicName { get; set; }
        /// <summary>
        /// 路径
        /// </summary>
        public string Path { get; set; }
        /// <summary>
        /// 激活器名称
        /// </summary>
        public string ActivatorFullName { get; set; }
        /// <summary>
        /// 激活器策略
        /// </summary>
        public string ActivatorPolicy { get; set; }
        /// <summary>
        /// 开始级别
        /// </summary>
        public int? StartLevel { get; set; }
        /// <summary>
        /// 初始化状态
        /// </summary>
        public string InitializedState { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string State { get; set; }
        /// <summary>
        /// 版本号
        /// </summary>
        public string Version { get; set; }
        /// <summary>
        /// 最新版本号
        /// </summary>
        public string VersionUpdate { get; set; }
        /// <summary>
        /// 服务集合
        /// </summary>
        public List<UIShell.OSGi.Configuration.BundleManifest.ServiceData> Services { get; set; }
        /// <summary>
        /// 拓展点集合
        /// </summary>
        public List<ExtensionPointMode> ExtensionPoints { get; set; }
        /// <summary>
        /// 扩展集合
        /// </summary>
        public List<ExtensionMode> Extensions { get; set; }
    }
    /// <summary>
    /// 扩展模型
    /// </summary>
    public class ExtensionMode
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 内部xm l
        /// </summary>
        public string InerXML { get; set; }
    }
    /// <summary>
    /// 拓展点模型
    /// </summary>
    public class ExtensionPointMode
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 内部xm l
        /// </summary>
        public string InerXML { get; set; }
    }
}
