/*
 * Hosts one StationDebugCtl, filling the client area of a maximized form, and reuses a single
 * form. The Instance getter builds the form on first use or after disposal, brings it to the
 * front, and returns null after reporting any exception. Load replaces the form's controls with
 * the hosted control. ShowView then hands a station name to that control and shows the window.
 * Each activation sets DS.Mode to DeviceMode.调试.
 */
using System;
using System.Windows.Forms;
using AT.Librarys.Container.Controls;

namespace AT.Librarys.Container.View;

/// <summary>
/// 工艺多界面显示窗体
/// 所有模块仅显示1个工位的所有界面视图。
/// 视图通过模块上层窗体来得到。
/// </summary>
public partial class DebugStationView : XtraFormBase
{
    private StationDebugCtl stationDebugCtl;
    private static DebugStationView instance;

    /// <summary>
    /// 单例模式
    /// </summary>
    public static DebugStationView Instance
    {
        get
        {
            try
            {
                // Closing a form shown with Show disposes it, so without the IsDisposed check a
                // closed form would be handed out again.
                if (null == instance || instance.IsDisposed)
                {
                    instance = new DebugStationView();
                }

                instance.Activate();
                return instance;
            }
            catch (Exception e)
            {
                DS.NotifyG?.Error(e.ToString());
                return null;
            }
        }
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    public DebugStationView()
    {
        InitializeComponent();
        // The control is created here but only added on Load, so ShowView can reach it before the
        // form is first shown.
        stationDebugCtl = new StationDebugCtl()
        {
            Dock = DockStyle.Fill,
        };
    }

    private void DebugStationView_Load(object sender, EventArgs e)
    {
        try
        {
            // Clearing first leaves the hosted control as the only child.
            this.Controls.Clear();
            this.Controls.Add(stationDebugCtl);
            this.IsShow = true;
        }
        catch (Exception ex)
        {
            DS.NotifyG?.Error(ex.ToString());
        }
    }

    public bool ShowView(string stationName = null)
    {
        try
        {
            // stationName is passed through unchanged, including null. Any exception here or in
            // Show is reported and gives false.
            stationDebugCtl.ShowStationControl(stationName);
            WindowState = FormWindowState.Maximized;
            Show();
        }
        catch (Exception ex)
        {
            DS.NotifyG?.Error(ex.ToString());
            return false;
        }
        return true;
    }

    /// <summary>
    /// This class sets it to true on Load and never resets it.
    /// </summary>
    public bool IsShow;

    private void DebugStationView_FormClosing(object sender, FormClosingEventArgs e)
    {
    }

    private void DebugStationView_Activated(object sender, EventArgs e)
    {
        DS.Mode = DeviceMode.调试;
    }
}
