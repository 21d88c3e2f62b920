/*
 * Adds a toolkit category and two message helpers to the generic module base, for any config type
 * with a parameterless constructor. NotifyGAdd forwards only while VisibleDebugLog is true,
 * prefixed by the instance name. NotifyGError always forwards, prefixed by station and instance
 * name.
 */
using AT.Librarys.Container.Service;
using DevExpress.LookAndFeel;
using System.ComponentModel;
using System.Windows.Forms;

namespace AT.Librarys.Container.Toolkit
{
    public class ToolkitBase<T> : ModuleBase<T> where T : ConfigBase, new()
    {
        public ToolkitCategory ToolkitCategory { set; get; }

        public void NotifyGAdd(string content)
        {
            if (VisibleDebugLog)
            {
                // With InstanceName "Cam1" and content "open", the text passed is "Cam1->open"
                // under ModuleName; if NotifyG is null the call is skipped.
                DS.NotifyG?.Add(ModuleName, $"{InstanceName}->{content}");
            }
        }
        public void NotifyGError(string content)
        {
            DS.NotifyG?.Error($"{StationName}.{InstanceName}:{content}");
        }
        /// <summary>
        /// 启用调试日志信息，不影响日志文件记录
        /// </summary>
        public bool VisibleDebugLog { set; get; }

    }
}
