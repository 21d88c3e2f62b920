// 替代 "前段PLC" 的 PLC 通讯工具 (ICommPLC; 真实的经网口读写 PLC 的 D 寄存器): 寄存器(16 位的字)保存在内存中,
// Int16 占一个字, Float 占两个相邻的字(低字在前), 按数据类型读写。
using AT.Librarys.Container.Device;
using AT.Librarys.Container.Service;
using AT.Librarys.Container.Toolkit;
using AT.Librarys.Container.Toolkit.Communication;
using System;
using System.Collections.Generic;

namespace AT.Devices
{
    /// <summary>
    /// PLC通讯(替身)
    /// </summary>
    public class CommPLC : ToolkitBase<ConfigBase>, ICommPLC
    {
        /// <summary>
        /// D 寄存器: 地址号 → 字
        /// </summary>
        private readonly Dictionary<int, ushort> words = new Dictionary<int, ushort>();

        public bool Connected { get; private set; }

        /// <summary>
        /// 写入记录, 每条为 "地址(类型)=值"
        /// </summary>
        public List<string> Written { get; } = new List<string>();

        public bool Connect()
        {
            Connected = true;
            return true;
        }

        public object Read(CommDataType dataType, string address)
        {
            try
            {
                if (!Connected)
                {
                    NotifyGError("PLC未连接,读取失败:" + address);
                    return null;
                }
                var index = ToIndex(address);
                lock (words)
                {
                    if (dataType == CommDataType.Int16)
                        return (short)Word(index);
                    return BitConverter.ToSingle(BitConverter.GetBytes(Word(index) | (uint)Word(index + 1) << 16), 0);
                }
            }
            catch (Exception ex)
            {
                NotifyGError(ex.Message);
                return null;
            }
        }

        public bool Write(CommDataType dataType, string address, string value)
        {
            try
            {
                if (!Connected)
                {
                    NotifyGError("PLC未连接,写入失败:" + address);
                    return false;
                }
                var index = ToIndex(address);
                lock (words)
                {
                    if (dataType == CommDataType.Int16)
                    {
                        words[index] = (ushort)short.Parse(value);
                    }
                    else
                    {
                        var bits = BitConverter.ToUInt32(BitConverter.GetBytes(float.Parse(value)), 0);
                        words[index] = (ushort)bits;
                        words[index + 1] = (ushort)(bits >> 16);
                    }
                    Written.Add($"{address}({dataType})={value}");
                }
                return true;
            }
            catch (Exception ex)
            {
                NotifyGError(ex.Message);
                return false;
            }
        }

        private ushort Word(int index) => words.TryGetValue(index, out var word) ? word : (ushort)0;

        private static int ToIndex(string address)
        {
            if (address == null || !address.StartsWith("D") || !int.TryParse(address.Substring(1), out var index) || index < 0)
                throw new ArgumentException("PLC地址无效:" + address);
            return index;
        }
    }
}
