/*
 * Shows a debug control in a top-most form. The control comes either from a module's GetUDCtl or
 * from a control passed in with a title. On Load the form is placed relative to the primary
 * screen, the control is docked to fill, and the form is sized from the control. The help button
 * opens DS.UrlTutorial.
 */
using System;
using System.Windows.Forms;
using AT.Librarys.Container.Properties;

namespace AT.Librarys.Container.View;
public partial class DebugView : XtraFormBase
{
    private Control ctl; /*传进来的控件*/
    private IModuleBase module; /*传进来的模块*/

    public DebugView()
    {
        InitializeComponent();
    }

    public DebugView(IModuleBase module)
    {
        InitializeComponent();
        this.module = module;
    }

    public DebugView(string title, Control ctl)
    {
        InitializeComponent();
        this.ctl = ctl;

        this.Text = title;
    }

    public virtual void ToolkitDebugView_Load(object sender, EventArgs e)
    {
        try
        {
            this.Controls.Clear();
            // Position is half the screen width and 6% of its height. For example, 1920x1080 gives
            // (960, 65), because Convert.ToInt32 rounds 64.8.
            this.Location = new System.Drawing.Point(
                Convert.ToInt32(Screen.PrimaryScreen.Bounds.Width * 0.5),
                Convert.ToInt32(Screen.PrimaryScreen.Bounds.Height * 0.06));

            if (module != null)
            {
                var udctl = this.module?.GetUDCtl();
                if (udctl != null)
                {
                    udctl.Dock = DockStyle.Fill;
                    this.Width = udctl.Width + 30;  //根据传进来的控件的大小 ，Form的大小改变
                    // Example: a 400x500 control gives a 430x580 form, since 500 × 0.16 = 80.
                    this.Height = Convert.ToInt32(udctl.Height + udctl.Height * .16);
                    this.Text = "调试." + module.InstanceName;
                    this.Controls.Add(udctl); /*把模块的控件加入*/
                    // Returning here skips the passed control, so a module's control wins. The
                    // passed control is used only without a module or when GetUDCtl returns null.
                    return;
                }
            }

            if (ctl != null)
            {
                ctl.Dock = DockStyle.Fill;
                this.Width = ctl.Width + 30;  //根据传进来的控件的大小 ，Form的大小改变
                this.Height = Convert.ToInt32(ctl.Height + ctl.Height * .16);
                // The 360 minimum height applies only to a passed-in control, not to a module's
                // control.
                if (this.Height < 360)
                {
                    this.Height = 360;
                }
                this.Controls.Add(ctl); /*把模块的控件加入*/
            }
        }
        catch (Exception ex)
        {
            // Load errors are shown in a message box, not sent to the notifier.
            MessageBox.Show(ex.Message);
        }
    }

    private void DebugView_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
        try
        {
            System.Diagnostics.Process.Start(DS.UrlTutorial);
        }
        catch (Exception ex)
        {
            DS.NotifyG?.Error(ex.ToString());
        }
    }
}
