using System;
using System.Collections.Generic;

namespace AT.Librarys.Container.Service
{
    /// <summary>
    /// 监视变量事件参数
    /// </summary>
    public class MonitorVariablesEventArgs:EventArgs
    {
        /// <summary>
        /// 仅监视名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 监视变量值
        /// </summary>
        public List<VariableValue> Values { get; set; }
        /// <summary>
        /// 构造
        /// </summary>
        public MonitorVariablesEventArgs() { }
        /// <summary>
        /// 构造
        /// </summary>
        public MonitorVariablesEventArgs(string name) { Name = name; }
        /// <summary>
        /// 构造
        /// </summary>
        public MonitorVariablesEventArgs(string name, List<VariableValue> values) { Name = name; Values = values; }
    }
}
