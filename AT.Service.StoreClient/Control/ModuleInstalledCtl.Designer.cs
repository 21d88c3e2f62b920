namespace AT.Service.StoreClient.Control
{
    partial class ModuleInstalledCtl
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModuleInstalledCtl));
            this.lcModuleInstalled = new DevExpress.XtraLayout.LayoutControl();
            this.sbUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.scModuleSearch = new DevExpress.XtraEditors.SearchControl();
            this.gridInstalled = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.名称 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.特征名称 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.启动级别 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.初始状态 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.当前状态 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.当前版本 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.信息提示 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.lcModuleInstalled)).BeginInit();
            this.lcModuleInstalled.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scModuleSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridInstalled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            this.SuspendLayout();
            // 
            // lcModuleInstalled
            // 
            this.lcModuleInstalled.Controls.Add(this.sbUpdate);
            this.lcModuleInstalled.Controls.Add(this.scModuleSearch);
            this.lcModuleInstalled.Controls.Add(this.btnSearch);
            this.lcModuleInstalled.Controls.Add(this.gridInstalled);
            this.lcModuleInstalled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcModuleInstalled.Location = new System.Drawing.Point(0, 0);
            this.lcModuleInstalled.Margin = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this.lcModuleInstalled.Name = "lcModuleInstalled";
            this.lcModuleInstalled.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1029, 413, 650, 400);
            this.lcModuleInstalled.Root = this.Root;
            this.lcModuleInstalled.Size = new System.Drawing.Size(1760, 1422);
            this.lcModuleInstalled.TabIndex = 1;
            this.lcModuleInstalled.Text = "layoutControl1";
            // 
            // sbUpdate
            // 
            this.sbUpdate.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.sbUpdate.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("sbUpdate.ImageOptions.SvgImage")));
            this.sbUpdate.ImageOptions.SvgImageSize = new System.Drawing.Size(20, 20);
            this.sbUpdate.Location = new System.Drawing.Point(1485, 1352);
            this.sbUpdate.Margin = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this.sbUpdate.MaximumSize = new System.Drawing.Size(260, 53);
            this.sbUpdate.MinimumSize = new System.Drawing.Size(0, 53);
            this.sbUpdate.Name = "sbUpdate";
            this.sbUpdate.Size = new System.Drawing.Size(260, 53);
            this.sbUpdate.StyleController = this.lcModuleInstalled;
            this.sbUpdate.TabIndex = 9;
            this.sbUpdate.Text = "一键更新";
            this.sbUpdate.ToolTip = "更新可更新版本";
            this.sbUpdate.Click += new System.EventHandler(this.sbUpdate_Click);
            // 
            // scModuleSearch
            // 
            this.scModuleSearch.Client = this.gridInstalled;
            this.scModuleSearch.EditValue = "";
            this.scModuleSearch.Location = new System.Drawing.Point(15, 1352);
            this.scModuleSearch.Margin = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this.scModuleSearch.MaximumSize = new System.Drawing.Size(0, 53);
            this.scModuleSearch.MinimumSize = new System.Drawing.Size(0, 53);
            this.scModuleSearch.Name = "scModuleSearch";
            this.scModuleSearch.Properties.Appearance.Options.UseTextOptions = true;
            this.scModuleSearch.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.scModuleSearch.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.scModuleSearch.Properties.AutoHeight = false;
            this.scModuleSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.scModuleSearch.Properties.Client = this.gridInstalled;
            this.scModuleSearch.Size = new System.Drawing.Size(1190, 53);
            this.scModuleSearch.StyleController = this.lcModuleInstalled;
            this.scModuleSearch.TabIndex = 4;
            this.scModuleSearch.ToolTip = "搜索";
            // 
            // gridInstalled
            // 
            this.gridInstalled.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(10, 15, 10, 15);
            this.gridInstalled.Location = new System.Drawing.Point(12, 12);
            this.gridInstalled.MainView = this.gridView1;
            this.gridInstalled.Margin = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this.gridInstalled.Name = "gridInstalled";
            this.gridInstalled.Size = new System.Drawing.Size(1736, 1331);
            this.gridInstalled.TabIndex = 5;
            this.gridInstalled.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.名称,
            this.特征名称,
            this.启动级别,
            this.初始状态,
            this.当前状态,
            this.当前版本,
            this.信息提示});
            this.gridView1.DetailHeight = 725;
            this.gridView1.GridControl = this.gridInstalled;
            this.gridView1.IndicatorWidth = 78;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gridView1_CustomDrawRowIndicator);
            // 
            // 名称
            // 
            this.名称.AppearanceCell.Options.UseTextOptions = true;
            this.名称.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.名称.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.名称.AppearanceHeader.Options.UseTextOptions = true;
            this.名称.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.名称.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.名称.Caption = "名称";
            this.名称.FieldName = "名称";
            this.名称.MinWidth = 39;
            this.名称.Name = "名称";
            this.名称.Visible = true;
            this.名称.VisibleIndex = 0;
            this.名称.Width = 276;
            // 
            // 特征名称
            // 
            this.特征名称.Caption = "特征名称";
            this.特征名称.FieldName = "特征名称";
            this.特征名称.MinWidth = 130;
            this.特征名称.Name = "特征名称";
            this.特征名称.Visible = true;
            this.特征名称.VisibleIndex = 1;
            this.特征名称.Width = 390;
            // 
            // 启动级别
            // 
            this.启动级别.AppearanceCell.Options.UseTextOptions = true;
            this.启动级别.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.启动级别.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.启动级别.AppearanceHeader.Options.UseTextOptions = true;
            this.启动级别.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.启动级别.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.启动级别.Caption = "启动级别";
            this.启动级别.FieldName = "启动级别";
            this.启动级别.MinWidth = 39;
            this.启动级别.Name = "启动级别";
            this.启动级别.Visible = true;
            this.启动级别.VisibleIndex = 2;
            this.启动级别.Width = 139;
            // 
            // 初始状态
            // 
            this.初始状态.AppearanceCell.Options.UseTextOptions = true;
            this.初始状态.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.初始状态.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.初始状态.AppearanceHeader.Options.UseTextOptions = true;
            this.初始状态.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.初始状态.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.初始状态.Caption = "初始状态";
            this.初始状态.FieldName = "初始状态";
            this.初始状态.MinWidth = 39;
            this.初始状态.Name = "初始状态";
            this.初始状态.Visible = true;
            this.初始状态.VisibleIndex = 3;
            this.初始状态.Width = 139;
            // 
            // 当前状态
            // 
            this.当前状态.AppearanceCell.Options.UseTextOptions = true;
            this.当前状态.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.当前状态.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.当前状态.AppearanceHeader.Options.UseTextOptions = true;
            this.当前状态.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.当前状态.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.当前状态.Caption = "当前状态";
            this.当前状态.FieldName = "当前状态";
            this.当前状态.MinWidth = 39;
            this.当前状态.Name = "当前状态";
            this.当前状态.Visible = true;
            this.当前状态.VisibleIndex = 4;
            this.当前状态.Width = 139;
            // 
            // 当前版本
            // 
            this.当前版本.AppearanceCell.Options.UseTextOptions = true;
            this.当前版本.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.当前版本.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.当前版本.AppearanceHeader.Options.UseTextOptions = true;
            this.当前版本.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.当前版本.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.当前版本.Caption = "当前版本";
            this.当前版本.FieldName = "当前版本";
            this.当前版本.MinWidth = 39;
            this.当前版本.Name = "当前版本";
            this.当前版本.Visible = true;
            this.当前版本.VisibleIndex = 5;
            this.当前版本.Width = 279;
            // 
            // 信息提示
            // 
            this.信息提示.AppearanceCell.Options.UseTextOptions = true;
            this.信息提示.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.信息提示.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.信息提示.AppearanceHeader.Options.UseTextOptions = true;
            this.信息提示.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.信息提示.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.信息提示.Caption = "信息提示";
            this.信息提示.FieldName = "信息提示";
            this.信息提示.MinWidth = 39;
            this.信息提示.Name = "信息提示";
            this.信息提示.Visible = true;
            this.信息提示.VisibleIndex = 6;
            this.信息提示.Width = 286;
            // 
            // btnSearch
            // 
            this.btnSearch.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnSearch.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnSearch.ImageOptions.SvgImage")));
            this.btnSearch.ImageOptions.SvgImageSize = new System.Drawing.Size(20, 20);
            this.btnSearch.Location = new System.Drawing.Point(1215, 1352);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this.btnSearch.MaximumSize = new System.Drawing.Size(260, 53);
            this.btnSearch.MinimumSize = new System.Drawing.Size(0, 53);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(260, 53);
            this.btnSearch.StyleController = this.lcModuleInstalled;
            this.btnSearch.TabIndex = 8;
            this.btnSearch.Text = "查询";
            this.btnSearch.ToolTip = "卸载";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem5});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(1760, 1422);
            this.Root.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.gridInstalled;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(1740, 1335);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.scModuleSearch;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 1335);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 7, 7);
            this.layoutControlItem1.Size = new System.Drawing.Size(1200, 67);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.btnSearch;
            this.layoutControlItem2.Location = new System.Drawing.Point(1200, 1335);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 7, 7);
            this.layoutControlItem2.Size = new System.Drawing.Size(270, 67);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.sbUpdate;
            this.layoutControlItem5.Location = new System.Drawing.Point(1470, 1335);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 7, 7);
            this.layoutControlItem5.Size = new System.Drawing.Size(270, 67);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // ModuleInstalledCtl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 29F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lcModuleInstalled);
            this.Margin = new System.Windows.Forms.Padding(5, 7, 5, 7);
            this.Name = "ModuleInstalledCtl";
            this.Size = new System.Drawing.Size(1760, 1422);
            this.Load += new System.EventHandler(this.ModuleInstalledCtl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lcModuleInstalled)).EndInit();
            this.lcModuleInstalled.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scModuleSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridInstalled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion

        private DevExpress.XtraLayout.LayoutControl lcModuleInstalled;
        private DevExpress.XtraGrid.GridControl gridInstalled;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.SearchControl scModuleSearch;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.SimpleButton sbUpdate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraGrid.Columns.GridColumn 名称;
        private DevExpress.XtraGrid.Columns.GridColumn 特征名称;
        private DevExpress.XtraGrid.Columns.GridColumn 启动级别;
        private DevExpress.XtraGrid.Columns.GridColumn 初始状态;
        private DevExpress.XtraGrid.Columns.GridColumn 当前状态;
        private DevExpress.XtraGrid.Columns.GridColumn 当前版本;
        private DevExpress.XtraGrid.Columns.GridColumn 信息提示;
    }
}
