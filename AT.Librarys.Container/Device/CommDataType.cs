/*
 * Value types read from or written to a PLC device address.
 */
namespace AT.Librarys.Container.Device
{
    /// <summary>
    /// 通讯数据类型(设备地址中数据的类型)
    /// </summary>
    public enum CommDataType
    {
        Int16,
        Float,
    }
}
