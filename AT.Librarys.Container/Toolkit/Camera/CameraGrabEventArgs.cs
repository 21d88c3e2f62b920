/*
 * Carries a grabbed image and, optionally, the name of the camera it came from as event data. The
 * three constructors let the raiser set neither value, only the image, or both, and both
 * properties stay settable afterwards.
 */
using AT.Librarys.Container.Service;
using AT.Librarys.Container.Toolkit.Vision;
using DevExpress.LookAndFeel;
using System;
using System.ComponentModel;
using System.Drawing;

namespace AT.Librarys.Container.Toolkit.Camera
{
    public class CameraGrabEventArgs : EventArgs
    {
        public CameraGrabEventArgs() { }
        public CameraGrabEventArgs(CObject image) { Image = image; }
        public CameraGrabEventArgs(CObject image,string cameraName)
        {
            Image = image;
            CameraName = cameraName;
        }
        /// <summary>
        /// 相机名称
        /// </summary>
        public string CameraName { set; get; }
        /// <summary>
        /// 图像
        /// </summary>
        public CObject Image { set; get; }

    }
}
