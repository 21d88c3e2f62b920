/*
 * Lets the user edit the shared device configuration object in a property grid and save it through
 * the configuration service.
 */
using System;
using System.Windows.Forms;

namespace AT.Librarys.Container.View;

/// <summary>
/// 设置界面(编辑设备配置并通过配置服务保存)
/// </summary>
public class SettingView : XtraFormBase
{
    private readonly PropertyGrid propertyGrid = new PropertyGrid { Dock = DockStyle.Fill };
    private readonly Button btnSave = new Button { Dock = DockStyle.Bottom, Text = "保存", Height = 36 };

    public SettingView()
    {
        this.Text = "设置";
        this.Size = new System.Drawing.Size(600, 700);
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Controls.Add(propertyGrid);
        // The Bottom button is added after the Fill grid, so it docks first and the grid takes the
        // remaining space.
        this.Controls.Add(btnSave);
        btnSave.Click += BtnSave_Click;
        this.Load += SettingView_Load;
    }

    private void SettingView_Load(object sender, EventArgs e)
    {
        try
        {
            // The grid edits DS.Config in place, so changes reach the shared object before saving.
            propertyGrid.SelectedObject = DS.Config;
        }
        catch (Exception ex)
        {
            DS.NotifyG?.Error(ex.ToString());
        }
    }

    private void BtnSave_Click(object sender, EventArgs e)
    {
        try
        {
            if (DS.Config == null)
            {
                DS.NotifyG?.Error("设备配置为空,保存失败");
                return;
            }
            // Saved under the fixed name 设备配置 without a product model and without value-change
            // logging; a null service or a failed save shows no success message.
            if (DS.ConfigService?.Save("设备配置", DS.Config, false) == true)
            {
                DS.NotifyG?.Info("设备配置保存成功");
            }
        }
        catch (Exception ex)
        {
            DS.NotifyG?.Error(ex.ToString());
        }
    }
}
