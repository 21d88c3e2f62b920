using System;
using System.Collections.Generic;

namespace AT.Librarys.Container.Service
{
    /// <summary>
    /// 错误信息事件参数
    /// </summary>
    public class ErrorInfoEventArgs : EventArgs
    {
        /// <summary>
        /// 错误信息
        /// </summary>
        public List<ErrorInfo> ErrorInfo { get; set; }
        /// <summary>
        /// 构造
        /// </summary>
        public ErrorInfoEventArgs(List<ErrorInfo> errorInfo) { this.ErrorInfo = errorInfo; }
    }
    /// <summary>
    /// 变量/值
    /// </summary>
    public class VariableValue
    {
        /// <summary>
        /// 变量/值
        /// </summary>
        public VariableValue() { }
        /// <summary>
        /// 变量/值
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public VariableValue(string name, object value) { this.Name = name; this.Value = value; }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 值
        /// </summary>
        public object Value { get; set; }
    }
    /// <summary>
    /// (数据库错误)信息说明
    /// </summary>
    public class ErrorInfo
    {
        /// <summary>
        /// 错误编号
        /// </summary>
        public string ErrorName { get; set; }
        /// <summary>
        /// 错误标识
        /// </summary>
        public string ErrorCode { get; set; }
        /// <summary>
        /// 错误内容
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 错误行号
        /// </summary>
        public string Row { get; set; }
        /// <summary>
        /// 错误列号
        /// </summary>
        public string Column { get; set; }
    }
}
