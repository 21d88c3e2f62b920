using AT.Librarys.Container.Service;
using DevExpress.LookAndFeel;
using System;
using System.ComponentModel;

namespace AT.Librarys.Container.Toolkit.Vision
{
    /// <summary>
    /// 点云采集反馈
    /// </summary>
    public class GrabFinish3DEventArgs : EventArgs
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
        /// 点云
        /// </summary>
        public CPointCloud PointCloud { set; get; }

    }
}
