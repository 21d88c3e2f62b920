/*
 * Packs two float lists into event data for a data-received callback. The constructor stores the
 * list references it is given, so a handler sees any later changes the raiser makes to them. Null
 * lists are passed through unchecked.
 */
using AT.Librarys.Container.Service;
using DevExpress.LookAndFeel;
using System;
using System.ComponentModel;

namespace AT.Librarys.Container.Toolkit.Camera
{
    /// <summary>
    /// 采集数据回调
    /// </summary>
    public class DataReceiverEventArgs : EventArgs
    {
        public DataReceiverEventArgs(System.Collections.Generic.List<float> data1, System.Collections.Generic.List<float> data2)
        {
            Data1 = data1;
            Data2 = data2;
        }

        /// <summary>
        /// 采集数据1
        /// </summary>
        public System.Collections.Generic.List<float> Data1 { get; set; }
        /// <summary>
        /// 采集数据2
        /// </summary>
        public System.Collections.Generic.List<float> Data2 { get; set; }
    }
}
