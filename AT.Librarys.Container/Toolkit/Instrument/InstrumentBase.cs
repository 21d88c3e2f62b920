/*
 * Base for instrument toolkits that treat the instance's own InstanceName as their single measured
 * item. Its upper and lower limits live in the inherited config. The three virtual methods only
 * act when the item name given equals InstanceName, and an override can widen that.
 */
using System;
using System.Collections.Generic;
using AT.Librarys.Container.Service;

namespace AT.Librarys.Container.Toolkit.Instrument
{
    /// <summary>
    /// T must derive from InstrumentConfigBase, which is what gives config its LL and LU
    /// properties.
    /// </summary>
    public class InstrumentBase<T> : ToolkitBase<T> where T : InstrumentConfigBase, new()
    {
        #region Method
        /// <summary>
        /// 用于获取测量项的名称
        /// </summary>
        /// <returns></returns>
        public virtual List<string> GetResultValueName()
        {
            return new List<string>() { InstanceName };
        }
        /// <summary>
        /// 设置测量项目的上下限
        /// </summary>
        /// <param name="itemName"></param>
        /// <param name="lu"></param>
        /// <param name="ll"></param>
        public virtual bool SetLimit(string itemName, double lu, double ll)
        {
            try
            {
                // The match is exact and case-sensitive. With InstanceName "Volt",
                // SetLimit("volt", 5, 1) changes nothing and returns false. Nothing checks that lu
                // is above ll.
                if (itemName == InstanceName)
                {
                    config.LU = lu;
                    config.LL = ll;
                    return true;
                }
            }
            catch (Exception e)
            {
                // An exception is passed to NotifyGError as text, and the method then returns
                // false.
                NotifyGError(e.ToString());
            }
            return false;
        }
        /// <summary>
        /// 用于获取上下限
        /// </summary>
        /// <param name="lu"></param>
        /// <param name="ll"></param>
        public virtual bool GetLimit(string itemName, out double lu, out double ll)
        {
            // The outs are zeroed first because every return path must assign them, including a
            // name mismatch or an exception. A caller that gets false also sees 0 and 0.
            lu = 0.0;
            ll = 0.0;
            try
            {
                if (itemName == InstanceName)
                {
                    lu = config.LU;
                    ll = config.LL;
                    return true;
                }
            }
            catch (Exception e)
            {
                NotifyGError(e.ToString());
            }
            return false;
        }
        #endregion
    }
}
