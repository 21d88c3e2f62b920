using AT.Librarys.Container.Service;
using DevExpress.LookAndFeel;
using System;
using System.ComponentModel;
using System.Drawing;

namespace AT.Librarys.Container.Toolkit.Vision
{
    /// <summary>
    /// 2D采集反馈
    /// </summary>
    public class GrabFinishEventArgs : EventArgs
    {
        /// <summary>
        /// 图像位置
        /// </summary>
        public int Index { set; get; }
        /// <summary>
        /// 图像名称
        /// </summary>
        public string Name { set; get; }
        /// <summary>
        /// 图像
        /// </summary>
        public CObject Image { set; get; }

    }
}
