/*
 * A query form that builds one tab for each registered module that supplies a query control. After
 * designer setup, the constructor sizes the form to 90% of the primary screen. On load, InitUI
 * rebuilds the tab pane from the modules in ContainerManage.Instance. A module whose GetUQCtl
 * returns null gets no tab.
 */
namespace AT.Librarys.Container.View
{
    using DevExpress.XtraBars.Navigation;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class QueryDataView : XtraFormBase
    {
        private IContainer components;
        private TabPane tpUI;

        public QueryDataView()
        {
            this.InitializeComponent();
            // For example, a 1920×1080 primary screen gives 1728×972. Convert.ToInt32 rounds each
            // product to the nearest integer.
            base.Width = Convert.ToInt32(Screen.PrimaryScreen.Bounds.Width * 0.9);
            base.Height = Convert.ToInt32(Screen.PrimaryScreen.Bounds.Height * 0.9);
        }

        private void InitUI()
        {
            try
            {
                // Clearing first keeps a repeated call from duplicating tabs.
                this.tpUI.Pages.Clear();
                // Tabs follow the order Get returns the modules in, and each tab is named and
                // captioned with the module's InstanceName.
                foreach (IModuleBase module in ContainerManage.Instance.Get<IModuleBase>())
                {
                    UserControl uQCtl = module.GetUQCtl();
                    if (uQCtl != null)
                    {
                        uQCtl.Dock = DockStyle.Fill;
                        TabNavigationPage page = new TabNavigationPage();
                        page.Name = module.InstanceName;
                        page.Caption = module.InstanceName;
                        page.Padding = new Padding(0x1a, 0x1a, 10, 10);
                        page.Controls.Add(uQCtl);
                        this.tpUI.Pages.Add(page);
                    }
                }
            }
            catch (Exception exception)
            {
                // An exception from any module ends the loop. Tabs already added stay, and the
                // remaining modules get none.
                DS.NotifyG.Error(exception.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(QueryDataView));
            this.tpUI = new TabPane();
            this.tpUI.BeginInit();
            base.SuspendLayout();
            this.tpUI.Dock = DockStyle.Fill;
            this.tpUI.Location = new System.Drawing.Point(0, 0);
            this.tpUI.Margin = new Padding(4);
            this.tpUI.Name = "tpUI";
            this.tpUI.RegularSize = new System.Drawing.Size(0x67b, 0x412);
            this.tpUI.SelectedPage = null;
            this.tpUI.Size = new System.Drawing.Size(0x67b, 0x412);
            this.tpUI.TabIndex = 4;
            base.AutoScaleDimensions = new System.Drawing.SizeF(10f, 22f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x67b, 0x412);
            base.Controls.Add(this.tpUI);
            base.IconOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage) manager.GetObject("QueryDataView.IconOptions.SvgImage");
            base.Name = "QueryDataView";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "查询";
            base.Load += new EventHandler(this.QueryDataView_Load);
            this.tpUI.EndInit();
            base.ResumeLayout(false);
        }

        private void QueryDataView_Load(object sender, EventArgs e)
        {
            this.InitUI();
        }
    }
}
