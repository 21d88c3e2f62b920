using AT.Librarys.Container.Device;

namespace AT.Librarys.Container.Toolkit.Communication
{
    /// <summary>
    /// PLC通讯接口
    /// </summary>
    public interface ICommPLC : IToolkitBase, IModuleBase
    {
        bool Connected { get; }

        /// <summary>
        /// Returns whether the connection was made. Read signals failure with null instead of
        /// throwing, so callers must check each result even when Connected is true.
        /// </summary>
        bool Connect();

        /// <summary>
        /// 按数据类型读取地址的值
        /// </summary>
        /// <param name="dataType">数据类型</param>
        /// <param name="address">地址, 如 D9004</param>
        /// <returns>读取的值, 失败为 null</returns>
        object Read(CommDataType dataType, string address);

        /// <summary>
        /// 按数据类型写入地址的值
        /// </summary>
        /// <param name="dataType">数据类型</param>
        /// <param name="address">地址, 如 D9005</param>
        /// <param name="value">值的文本</param>
        /// <returns></returns>
        bool Write(CommDataType dataType, string address, string value);
    }

    /// <summary>
    /// TCP客户端接口
    /// </summary>
    public interface ITCPClient : IToolkitBase, IModuleBase
    {
        /// <summary>
        /// 发送并等待对方回复
        /// </summary>
        /// <param name="message">发送的内容</param>
        /// <returns>回复的内容</returns>
        string SendWait(string message);
    }
}
