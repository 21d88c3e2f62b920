/*
 * Event data for a calibration step: a finish flag, a numeric matrix array, untyped camera
 * parameter and pose arrays, and a message. Its result dictionary starts empty rather than null,
 * so handlers can add entries directly.
 */
using AT.Librarys.Container.Service;
using DevExpress.LookAndFeel;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace AT.Librarys.Container.Toolkit.Vision
{
    public class CalibrationEventArgs : EventArgs
    {
        public bool IsFinish{ set; get; }
       
        public double[] Mat { set; get; }
       
        public object[] CameraParam { set; get; }
       
        public object[] CameraPose { set; get; }

        /// <summary>
        /// 消息提示
        /// </summary>
        public string Message { set; get; }

        /// <summary>
        /// 标定校正结果
        /// </summary>
        public Dictionary<string, object> Value { set; get; } = new Dictionary<string, object>();
    }
}
