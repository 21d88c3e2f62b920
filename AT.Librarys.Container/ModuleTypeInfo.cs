using System;


namespace AT.Librarys.Container
{
    /// <summary>
    /// 模块类型信息
    /// </summary>
    public class ModuleTypeInfo
    {
        /// <summary>
        /// 初始化模块类型信息的新实例
        /// </summary>
        /// <param name="moduleName">模块名称</param>
        public ModuleTypeInfo(string moduleName)
        {
            // This constructor sets only the module name. Namespace, InterfaceName and
            // InstanceType stay null, and Version keeps its empty-string initializer.
            this.ModuleName = moduleName;
        }
        /// <summary>
        /// 初始化模块类型信息的新实例
        /// </summary>
        /// <param name="moduleName">模块名称</param>
        /// <param name="_namespace">命名空间名称</param>
        /// <param name="version">版本号</param>
        /// <param name="interfaceName">接口名称</param>
        /// <param name="instanceType">模块类型</param>
        public ModuleTypeInfo(string moduleName, string _namespace, string version, string interfaceName, Type instanceType)
        {
            // All five values are copied as given, with no null checks, so any of them can be null
            // here.
            this.ModuleName = moduleName;
            this.Namespace = _namespace;
            this.Version = version;
            this.InterfaceName = interfaceName;
            this.InstanceType = instanceType;
        }

        /// <summary>
        /// 模块名称
        /// </summary>
        public string ModuleName { get; set; }
        /// <summary>
        /// 命名空间名称
        /// </summary>
        public string Namespace { get; set; }
        /// <summary>
        /// 模块类型
        /// </summary>
        public Type InstanceType { get; set; }
        /// <summary>
        /// 版本号
        /// </summary>
        public string Version { get; set; } = string.Empty;
        /// <summary>
        /// 接口名称
        /// </summary>
        public string InterfaceName { get; set; }
        /// <summary>
        /// 返回表示当前对象的字符串
        /// </summary>
        /// <returns>模块名称</returns>
        public override string ToString()
        {
            // If ModuleName is null, as it can be after either constructor, this call throws
            // NullReferenceException.
            return ModuleName.ToString();
        }
    }
}
