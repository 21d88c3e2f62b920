/*
 * Event data wrapping a single CheckResult, which stays null until the raiser sets it.
 */
using AT.Librarys.Container.Service;
using AT.Librarys.Container.Station;
using DevExpress.LookAndFeel;
using System;
using System.ComponentModel;

namespace AT.Librarys.Container.Toolkit.Vision
{
    public class CheckEventArgs : EventArgs
    {
        /// <summary>
        /// 检测结果
        /// </summary>
        public CheckResult Result { get; set; }

    }
}
