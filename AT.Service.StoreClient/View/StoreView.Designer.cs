namespace AT.Service.StoreClient.View
{
    partial class StoreView
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StoreView));
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem17 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem18 = new DevExpress.Utils.ToolTipItem();
            this.xtraTabControlStore = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageUser = new DevExpress.XtraTab.XtraTabPage();
            this.userCtl1 = new AT.Service.StoreClient.Control.UserCtl();
            this.xtraTabPageModule = new DevExpress.XtraTab.XtraTabPage();
            this.moduleCtl1 = new AT.Service.StoreClient.Control.ModuleCtl();
            this.xtraTabPageInstalled = new DevExpress.XtraTab.XtraTabPage();
            this.moduleInstalledCtl1 = new AT.Service.StoreClient.Control.ModuleInstalledCtl();
            this.xtpUser = new DevExpress.XtraTab.XtraTabPage();
            this.tpUser = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlStore)).BeginInit();
            this.xtraTabControlStore.SuspendLayout();
            this.xtraTabPageUser.SuspendLayout();
            this.xtraTabPageModule.SuspendLayout();
            this.xtraTabPageInstalled.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraTabControlStore
            // 
            this.xtraTabControlStore.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControlStore.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Top;
            this.xtraTabControlStore.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Vertical;
            this.xtraTabControlStore.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControlStore.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.xtraTabControlStore.Name = "xtraTabControlStore";
            this.xtraTabControlStore.PageImagePosition = DevExpress.XtraTab.TabPageImagePosition.Left;
            this.xtraTabControlStore.SelectedTabPage = this.xtraTabPageUser;
            this.xtraTabControlStore.Size = new System.Drawing.Size(1338, 1178);
            this.xtraTabControlStore.TabIndex = 0;
            this.xtraTabControlStore.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageUser,
            this.xtraTabPageModule,
            this.xtraTabPageInstalled});
            // 
            // xtraTabPageUser
            // 
            this.xtraTabPageUser.Controls.Add(this.userCtl1);
            this.xtraTabPageUser.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("xtraTabPageUser.ImageOptions.SvgImage")));
            this.xtraTabPageUser.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.xtraTabPageUser.Name = "xtraTabPageUser";
            this.xtraTabPageUser.Size = new System.Drawing.Size(1267, 1176);
            toolTipItem17.Text = "个人";
            superToolTip9.Items.Add(toolTipItem17);
            this.xtraTabPageUser.SuperTip = superToolTip9;
            this.xtraTabPageUser.Text = "个人";
            // 
            // userCtl1
            // 
            this.userCtl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userCtl1.IsSave = false;
            this.userCtl1.Location = new System.Drawing.Point(0, 0);
            this.userCtl1.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.userCtl1.Name = "userCtl1";
            this.userCtl1.Size = new System.Drawing.Size(1267, 1176);
            this.userCtl1.TabIndex = 0;
            // 
            // xtraTabPageModule
            // 
            this.xtraTabPageModule.Controls.Add(this.moduleCtl1);
            this.xtraTabPageModule.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("xtraTabPageModule.ImageOptions.SvgImage")));
            this.xtraTabPageModule.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.xtraTabPageModule.Name = "xtraTabPageModule";
            this.xtraTabPageModule.Size = new System.Drawing.Size(1267, 1176);
            toolTipItem18.Text = "商店模块";
            superToolTip10.Items.Add(toolTipItem18);
            this.xtraTabPageModule.SuperTip = superToolTip10;
            this.xtraTabPageModule.Text = "商店模块";
            // 
            // moduleCtl1
            // 
            this.moduleCtl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.moduleCtl1.Location = new System.Drawing.Point(0, 0);
            this.moduleCtl1.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.moduleCtl1.Name = "moduleCtl1";
            this.moduleCtl1.Size = new System.Drawing.Size(1267, 1176);
            this.moduleCtl1.TabIndex = 0;
            // 
            // xtraTabPageInstalled
            // 
            this.xtraTabPageInstalled.Controls.Add(this.moduleInstalledCtl1);
            this.xtraTabPageInstalled.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("xtraTabPageInstalled.ImageOptions.SvgImage")));
            this.xtraTabPageInstalled.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.xtraTabPageInstalled.Name = "xtraTabPageInstalled";
            this.xtraTabPageInstalled.Size = new System.Drawing.Size(1267, 1176);
            this.xtraTabPageInstalled.Text = " 已安装";
            this.xtraTabPageInstalled.Tooltip = "已安装";
            // 
            // moduleInstalledCtl1
            // 
            this.moduleInstalledCtl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.moduleInstalledCtl1.Location = new System.Drawing.Point(0, 0);
            this.moduleInstalledCtl1.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.moduleInstalledCtl1.Name = "moduleInstalledCtl1";
            this.moduleInstalledCtl1.Size = new System.Drawing.Size(1267, 1176);
            this.moduleInstalledCtl1.TabIndex = 0;
            // 
            // xtpUser
            // 
            this.xtpUser.Name = "xtpUser";
            this.xtpUser.Size = new System.Drawing.Size(843, 783);
            this.xtpUser.Text = "用户";
            // 
            // tpUser
            // 
            this.tpUser.Name = "tpUser";
            this.tpUser.Size = new System.Drawing.Size(843, 783);
            this.tpUser.Text = "用户";
            // 
            // StoreView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1338, 1178);
            this.Controls.Add(this.xtraTabControlStore);
            this.IconOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("StoreView.IconOptions.SvgImage")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "StoreView";
            this.Text = "商店管理";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.StoreView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlStore)).EndInit();
            this.xtraTabControlStore.ResumeLayout(false);
            this.xtraTabPageUser.ResumeLayout(false);
            this.xtraTabPageModule.ResumeLayout(false);
            this.xtraTabPageInstalled.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl xtraTabControlStore;
        private DevExpress.XtraTab.XtraTabPage xtpUser;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageModule;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageUser;
        private DevExpress.XtraTab.XtraTabPage tpUser;
        private Control.UserCtl userCtl1;
        private Control.ModuleCtl moduleCtl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageInstalled;
        private Control.ModuleInstalledCtl moduleInstalledCtl1;
    }
}
