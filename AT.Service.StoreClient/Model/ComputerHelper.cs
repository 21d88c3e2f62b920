/*
 * Returns an identifier for this machine. It uses the ProcessorId of the first Win32_Processor
 * instance from WMI, and falls back to Environment.MachineName when that value is null, no
 * instance exists, or WMI throws NotImplementedException; other exceptions propagate.
 */
using System;
using System.Management;

namespace AT.Service.StoreClient.Model
{
    /// <summary>
    /// 本机信息
    /// </summary>
    public static class ComputerHelper
    {
        /// <summary>
        /// CPU 序列号 (WMI Win32_Processor.ProcessorId); 没有 WMI 时 (Mono) 或没有序列号时用计算机名
        /// </summary>
        public static string GetCpuID()
        {
            try
            {
                using (ManagementClass mc = new ManagementClass("Win32_Processor"))
                {
                    // The return inside the loop means only the first processor instance is read.
                    foreach (ManagementObject mo in mc.GetInstances())
                        return mo.Properties["ProcessorId"].Value?.ToString() ?? Environment.MachineName;
                }
            }
            catch (NotImplementedException)
            {
            }
            return Environment.MachineName;
        }
    }
}
