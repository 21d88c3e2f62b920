/*
 * Hosts the notification service's own UI control, docked to fill the form when it loads.
 */
using System;
using System.Windows.Forms;

namespace AT.Librarys.Container.View;

/// <summary>
/// 日志界面(显示通知服务的界面)
/// </summary>
public class LogView : XtraFormBase
{
    public LogView()
    {
        this.Text = "日志";
        this.Size = new System.Drawing.Size(900, 600);
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Load += LogView_Load;
    }

    private void LogView_Load(object sender, EventArgs e)
    {
        try
        {
            var ctl = DS.NotifyG?.GetUICtl();
            // With no notification service, the control is null and this error report is skipped
            // too, leaving an empty form.
            if (ctl == null)
            {
                DS.NotifyG?.Error("获取通知服务界面失败");
                return;
            }
            ctl.Dock = DockStyle.Fill;
            this.Controls.Add(ctl);
        }
        catch (Exception ex)
        {
            DS.NotifyG?.Error(ex.ToString());
        }
    }
}
