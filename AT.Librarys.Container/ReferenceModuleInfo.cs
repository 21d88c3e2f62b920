/*
 * Describes one module reference for display in a property grid: a category, station, instance,
 * property and interface names, plus module name, namespace and version. The System.ComponentModel
 * attributes group every property under one category and mark it read-only only for designer tools
 * such as a PropertyGrid, while code can still set each one through its public setter. The
 * five-argument constructor fills the core names, the rest keep their defaults, and ToString gives
 * the instance name so lists and grids show it.
 */
using System.ComponentModel;


namespace AT.Librarys.Container
{
    /// <summary>
    /// 模块引用信息
    /// </summary>
    public class RefModuleInfo
    {
        /// <summary>
        /// 初始化模块引用信息的新实例
        /// </summary>
        public RefModuleInfo() { }
        /// <summary>
        /// 初始化模块引用信息的新实例
        /// </summary>
        /// <param name="category">类别</param>
        /// <param name="stationName">工位名</param>
        /// <param name="instanceName">实例名</param>
        /// <param name="propertyName">属性名</param>
        /// <param name="interfacename">接口名</param>
        public RefModuleInfo(ReferenceCategory category, string stationName, string instanceName, string propertyName, string interfacename)
        {
            // StationNameRef, ModuleName and Namespace are not set here and stay null, and Version
            // keeps its empty-string default until assigned.
            this.PropertyName = propertyName;
            this.Category = category;
            this.StationName = stationName;
            this.InstanceName = instanceName;
            this.InterfaceName = interfacename;
        }

        /// <summary>
        /// 类别 构造或引用
        /// </summary>
        [
        Category("基础"),
        ReadOnly(true),
        DisplayName("类别"),
        Description("类别 构造或引用")
        ]
        public ReferenceCategory Category { get; set; }
        /// <summary>
        /// 当类别为引用时,指引用实例的工位名称
        /// </summary>
        [
        Category("基础"),
        ReadOnly(true),
        DisplayName("引用工位名"),
        Description("工位名,当类别为引用时,指引用实例的工位名称")
        ]
        public string StationNameRef { get; set; }
        /// <summary>
        /// 工位名,一般指父类名称或设备工位名称
        /// </summary>
        [
        Category("基础"),
        ReadOnly(true),
        DisplayName("工位名"),
        Description("工位名,一般指父类名称或设备工位名称")
        ]
        public string StationName { get; set; }
        /// <summary>
        /// 实例名
        /// </summary>
        [
        Category("基础"),
        ReadOnly(true),
        DisplayName("实例名"),
        Description("实例名")
        ]
        public string InstanceName { get; set; }
        /// <summary>
        /// 属性名
        /// </summary>
        [
        Category("基础"),
        ReadOnly(true),
        DisplayName("属性名"),
        Description("属性名")
        ]
        public string PropertyName { get; set; }
        /// <summary>
        /// 模块名
        /// </summary>
        [
        Category("基础"),
        ReadOnly(true),
        DisplayName("模块名"),
        Description("模块名")
        ]
        public string ModuleName { get; set; }
        /// <summary>
        /// 命名空间
        /// </summary>
        [
        Category("基础"),
        ReadOnly(true),
        DisplayName("命名空间"),
        Description("命名空间")
        ]
        public string Namespace { get; set; }
        /// <summary>
        /// 版本
        /// </summary>
        [
        Category("基础"),
        ReadOnly(true),
        DisplayName("版本"),
        ]
        public string Version { get; set; } = string.Empty;
        /// <summary>
        /// 接口名
        /// </summary>
        [
        Category("基础"),
        ReadOnly(true),
        DisplayName("接口名"),
        Description("接口名")
        ]
        public string InterfaceName { get; set; }
        /// <summary>
        /// 返回表示当前对象的字符串
        /// </summary>
        /// <returns>实例名</returns>
        public override string ToString()
        {
            // Returns null when InstanceName was never set, for example after the parameterless
            // constructor, so callers that display it should allow for that.
            return InstanceName;
        }

    }
}
