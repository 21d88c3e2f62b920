/*
 * Shows the library assembly version and a table of bundles from the container, one row per bundle
 * with its name, version and state, filled when the form loads.
 */
using System;
using System.Windows.Forms;

namespace AT.Librarys.Container.View;

/// <summary>
/// 关于界面(基础库版本与已启动插件的版本)
/// </summary>
public class AboutView : XtraFormBase
{
    private readonly Label lblVersion = new Label { Dock = DockStyle.Top, Height = 30 };
    private readonly ListView lvBundles = new ListView { Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, FullRowSelect = true };

    public AboutView()
    {
        this.Text = "关于";
        this.Size = new System.Drawing.Size(600, 400);
        this.StartPosition = FormStartPosition.CenterScreen;
        lvBundles.Columns.Add("插件", 220);
        lvBundles.Columns.Add("版本", 120);
        lvBundles.Columns.Add("状态", 120);
        // The Fill list is added before the Top label, so docking gives the label the top strip
        // and the list the remaining area.
        this.Controls.Add(lvBundles);
        this.Controls.Add(lblVersion);
        this.Load += AboutView_Load;
    }

    private void AboutView_Load(object sender, EventArgs e)
    {
        try
        {
            lblVersion.Text = "AT.Librarys.Container " + typeof(DS).Assembly.GetName().Version;
            var bundles = ContainerManage.Instance.GetBundleInfo();
            // A null bundle list leaves the table empty, and the version label stays set.
            if (bundles == null)
                return;
            foreach (var item in bundles)
            {
                lvBundles.Items.Add(new ListViewItem(new[] { item.Name, item.Version, item.State }));
            }
        }
        catch (Exception ex)
        {
            // Any failure goes to the notification service if one is present.
            DS.NotifyG?.Error(ex.ToString());
        }
    }
}
