namespace AT.Service.StoreClient.View
{
    partial class VersionInfoView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VersionInfoView));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.ceVersionEnable = new DevExpress.XtraEditors.CheckEdit();
            this.pbcUpdateDown = new DevExpress.XtraEditors.ProgressBarControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.btnUpdateSoundCode = new DevExpress.XtraEditors.SimpleButton();
            this.btnDownSoundCode = new DevExpress.XtraEditors.SimpleButton();
            this.teVersion = new DevExpress.XtraEditors.TextEdit();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.cbeDeveloperID = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbeTestPerson = new DevExpress.XtraEditors.ComboBoxEdit();
            this.meModify = new DevExpress.XtraEditors.MemoEdit();
            this.teTutorialUrl = new DevExpress.XtraEditors.TextEdit();
            this.panelControl21 = new DevExpress.XtraEditors.PanelControl();
            this.btnUpdateExecuteCode = new DevExpress.XtraEditors.SimpleButton();
            this.btnInstall = new DevExpress.XtraEditors.SimpleButton();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciVersion = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.sliModuleName = new DevExpress.XtraLayout.SimpleLabelItem();
            this.lciModify = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.sliCreateOn = new DevExpress.XtraLayout.SimpleLabelItem();
            this.simpleSeparator1 = new DevExpress.XtraLayout.SimpleSeparator();
            this.simpleSeparator2 = new DevExpress.XtraLayout.SimpleSeparator();
            this.lciExecuteCode = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSourceCode = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciProgressBar = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciDeveloper = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTestPerson = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceVersionEnable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbcUpdateDown.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeDeveloperID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeTestPerson.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.meModify.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teTutorialUrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl21)).BeginInit();
            this.panelControl21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliModuleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciModify)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliCreateOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExecuteCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSourceCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciProgressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDeveloper)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTestPerson)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.meModify);
            this.layoutControl1.Controls.Add(this.ceVersionEnable);
            this.layoutControl1.Controls.Add(this.pbcUpdateDown);
            this.layoutControl1.Controls.Add(this.panelControl2);
            this.layoutControl1.Controls.Add(this.teVersion);
            this.layoutControl1.Controls.Add(this.btnSave);
            this.layoutControl1.Controls.Add(this.cbeDeveloperID);
            this.layoutControl1.Controls.Add(this.cbeTestPerson);
            this.layoutControl1.Controls.Add(this.teTutorialUrl);
            this.layoutControl1.Controls.Add(this.panelControl21);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(4);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1270, 545, 650, 400);
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(906, 1228);
            this.layoutControl1.TabIndex = 1;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // ceVersionEnable
            // 
            this.ceVersionEnable.Location = new System.Drawing.Point(12, 1108);
            this.ceVersionEnable.Name = "ceVersionEnable";
            this.ceVersionEnable.Properties.Caption = "使能";
            this.ceVersionEnable.Size = new System.Drawing.Size(882, 27);
            this.ceVersionEnable.StyleController = this.layoutControl1;
            this.ceVersionEnable.TabIndex = 33;
            this.ceVersionEnable.Visible = false;
            // 
            // pbcUpdateDown
            // 
            this.pbcUpdateDown.Location = new System.Drawing.Point(13, 53);
            this.pbcUpdateDown.Margin = new System.Windows.Forms.Padding(4);
            this.pbcUpdateDown.MaximumSize = new System.Drawing.Size(870, 0);
            this.pbcUpdateDown.MinimumSize = new System.Drawing.Size(870, 0);
            this.pbcUpdateDown.Name = "pbcUpdateDown";
            this.pbcUpdateDown.Properties.ShowTitle = true;
            this.pbcUpdateDown.Properties.Step = 1;
            this.pbcUpdateDown.Size = new System.Drawing.Size(870, 22);
            this.pbcUpdateDown.StyleController = this.layoutControl1;
            this.pbcUpdateDown.TabIndex = 32;
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.btnUpdateSoundCode);
            this.panelControl2.Controls.Add(this.btnDownSoundCode);
            this.panelControl2.Location = new System.Drawing.Point(13, 246);
            this.panelControl2.Margin = new System.Windows.Forms.Padding(4);
            this.panelControl2.MaximumSize = new System.Drawing.Size(0, 60);
            this.panelControl2.MinimumSize = new System.Drawing.Size(0, 60);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(880, 60);
            this.panelControl2.TabIndex = 31;
            // 
            // btnUpdateSoundCode
            // 
            this.btnUpdateSoundCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnUpdateSoundCode.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdateSoundCode.ImageOptions.Image")));
            this.btnUpdateSoundCode.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnUpdateSoundCode.Location = new System.Drawing.Point(0, 0);
            this.btnUpdateSoundCode.Margin = new System.Windows.Forms.Padding(4);
            this.btnUpdateSoundCode.Name = "btnUpdateSoundCode";
            this.btnUpdateSoundCode.Size = new System.Drawing.Size(410, 60);
            this.btnUpdateSoundCode.TabIndex = 33;
            this.btnUpdateSoundCode.Text = "上传";
            this.btnUpdateSoundCode.Click += new System.EventHandler(this.btnUpdateSoundCode_Click);
            // 
            // btnDownSoundCode
            // 
            this.btnDownSoundCode.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDownSoundCode.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnDownSoundCode.ImageOptions.Image")));
            this.btnDownSoundCode.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnDownSoundCode.Location = new System.Drawing.Point(410, 0);
            this.btnDownSoundCode.Margin = new System.Windows.Forms.Padding(4);
            this.btnDownSoundCode.Name = "btnDownSoundCode";
            this.btnDownSoundCode.Size = new System.Drawing.Size(470, 60);
            this.btnDownSoundCode.TabIndex = 32;
            this.btnDownSoundCode.Text = "下载";
            this.btnDownSoundCode.Click += new System.EventHandler(this.btnDownSoundCode_Click);
            // 
            // teVersion
            // 
            this.teVersion.Location = new System.Drawing.Point(13, 349);
            this.teVersion.Margin = new System.Windows.Forms.Padding(4);
            this.teVersion.MaximumSize = new System.Drawing.Size(0, 45);
            this.teVersion.MinimumSize = new System.Drawing.Size(0, 45);
            this.teVersion.Name = "teVersion";
            this.teVersion.Properties.MaxLength = 50;
            this.teVersion.Properties.ReadOnly = true;
            this.teVersion.Size = new System.Drawing.Size(880, 45);
            this.teVersion.StyleController = this.layoutControl1;
            this.teVersion.TabIndex = 5;
            this.teVersion.ToolTip = "版本号";
            // 
            // btnSave
            // 
            this.btnSave.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnSave.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnSave.ImageOptions.SvgImage")));
            this.btnSave.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            this.btnSave.Location = new System.Drawing.Point(12, 1180);
            this.btnSave.Margin = new System.Windows.Forms.Padding(4);
            this.btnSave.MaximumSize = new System.Drawing.Size(0, 36);
            this.btnSave.MinimumSize = new System.Drawing.Size(0, 36);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(882, 36);
            this.btnSave.StyleController = this.layoutControl1;
            this.btnSave.TabIndex = 16;
            this.btnSave.Text = "保存";
            this.btnSave.ToolTip = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // cbeDeveloperID
            // 
            this.cbeDeveloperID.Location = new System.Drawing.Point(13, 437);
            this.cbeDeveloperID.Margin = new System.Windows.Forms.Padding(4);
            this.cbeDeveloperID.MaximumSize = new System.Drawing.Size(0, 45);
            this.cbeDeveloperID.MinimumSize = new System.Drawing.Size(0, 45);
            this.cbeDeveloperID.Name = "cbeDeveloperID";
            this.cbeDeveloperID.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeDeveloperID.Properties.ReadOnly = true;
            this.cbeDeveloperID.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbeDeveloperID.Size = new System.Drawing.Size(437, 45);
            this.cbeDeveloperID.StyleController = this.layoutControl1;
            this.cbeDeveloperID.TabIndex = 10;
            this.cbeDeveloperID.ToolTip = "开发者";
            // 
            // cbeTestPerson
            // 
            this.cbeTestPerson.Location = new System.Drawing.Point(456, 437);
            this.cbeTestPerson.Margin = new System.Windows.Forms.Padding(4);
            this.cbeTestPerson.MaximumSize = new System.Drawing.Size(0, 45);
            this.cbeTestPerson.MinimumSize = new System.Drawing.Size(0, 45);
            this.cbeTestPerson.Name = "cbeTestPerson";
            this.cbeTestPerson.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeTestPerson.Size = new System.Drawing.Size(437, 45);
            this.cbeTestPerson.StyleController = this.layoutControl1;
            this.cbeTestPerson.TabIndex = 10;
            this.cbeTestPerson.ToolTip = "测试者";
            // 
            // meModify
            // 
            this.meModify.Location = new System.Drawing.Point(13, 525);
            this.meModify.Margin = new System.Windows.Forms.Padding(4);
            this.meModify.Name = "meModify";
            this.meModify.Properties.MaxLength = 200;
            this.meModify.Size = new System.Drawing.Size(880, 486);
            this.meModify.StyleController = this.layoutControl1;
            this.meModify.TabIndex = 21;
            // 
            // teTutorialUrl
            // 
            this.teTutorialUrl.Location = new System.Drawing.Point(13, 1055);
            this.teTutorialUrl.Margin = new System.Windows.Forms.Padding(4);
            this.teTutorialUrl.MaximumSize = new System.Drawing.Size(0, 45);
            this.teTutorialUrl.MinimumSize = new System.Drawing.Size(0, 45);
            this.teTutorialUrl.Name = "teTutorialUrl";
            this.teTutorialUrl.Size = new System.Drawing.Size(880, 45);
            this.teTutorialUrl.StyleController = this.layoutControl1;
            this.teTutorialUrl.TabIndex = 30;
            // 
            // panelControl21
            // 
            this.panelControl21.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl21.Controls.Add(this.btnUpdateExecuteCode);
            this.panelControl21.Controls.Add(this.btnInstall);
            this.panelControl21.Location = new System.Drawing.Point(13, 143);
            this.panelControl21.Margin = new System.Windows.Forms.Padding(4);
            this.panelControl21.MaximumSize = new System.Drawing.Size(0, 60);
            this.panelControl21.MinimumSize = new System.Drawing.Size(0, 60);
            this.panelControl21.Name = "panelControl21";
            this.panelControl21.Size = new System.Drawing.Size(880, 60);
            this.panelControl21.TabIndex = 31;
            // 
            // btnUpdateExecuteCode
            // 
            this.btnUpdateExecuteCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnUpdateExecuteCode.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdateExecuteCode.ImageOptions.Image")));
            this.btnUpdateExecuteCode.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnUpdateExecuteCode.Location = new System.Drawing.Point(0, 0);
            this.btnUpdateExecuteCode.Margin = new System.Windows.Forms.Padding(4);
            this.btnUpdateExecuteCode.Name = "btnUpdateExecuteCode";
            this.btnUpdateExecuteCode.Size = new System.Drawing.Size(410, 60);
            this.btnUpdateExecuteCode.TabIndex = 34;
            this.btnUpdateExecuteCode.Text = "上传";
            this.btnUpdateExecuteCode.Click += new System.EventHandler(this.btnUpdateCode_Click);
            // 
            // btnInstall
            // 
            this.btnInstall.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnInstall.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnInstall.ImageOptions.Image")));
            this.btnInstall.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnInstall.Location = new System.Drawing.Point(410, 0);
            this.btnInstall.Margin = new System.Windows.Forms.Padding(4);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new System.Drawing.Size(470, 60);
            this.btnInstall.TabIndex = 32;
            this.btnInstall.Text = "安装";
            this.btnInstall.ToolTip = "安装";
            this.btnInstall.Click += new System.EventHandler(this.btnDownCode_Click);
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciVersion,
            this.layoutControlItem3,
            this.sliModuleName,
            this.lciModify,
            this.layoutControlItem8,
            this.sliCreateOn,
            this.simpleSeparator1,
            this.simpleSeparator2,
            this.lciExecuteCode,
            this.lciSourceCode,
            this.lciProgressBar,
            this.lciDeveloper,
            this.lciTestPerson,
            this.layoutControlItem1});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(906, 1228);
            this.Root.TextVisible = false;
            // 
            // lciVersion
            // 
            this.lciVersion.Control = this.teVersion;
            this.lciVersion.Location = new System.Drawing.Point(0, 302);
            this.lciVersion.Name = "lciVersion";
            this.lciVersion.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 12, 6);
            this.lciVersion.Size = new System.Drawing.Size(886, 88);
            this.lciVersion.Text = "版本";
            this.lciVersion.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciVersion.TextSize = new System.Drawing.Size(104, 22);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.btnSave;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 1168);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(886, 40);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // sliModuleName
            // 
            this.sliModuleName.AllowHotTrack = false;
            this.sliModuleName.Location = new System.Drawing.Point(0, 0);
            this.sliModuleName.Name = "sliModuleName";
            this.sliModuleName.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 12, 6);
            this.sliModuleName.Size = new System.Drawing.Size(886, 40);
            this.sliModuleName.Text = " ";
            this.sliModuleName.TextSize = new System.Drawing.Size(104, 22);
            // 
            // lciModify
            // 
            this.lciModify.Control = this.meModify;
            this.lciModify.Location = new System.Drawing.Point(0, 478);
            this.lciModify.Name = "lciModify";
            this.lciModify.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 12, 6);
            this.lciModify.Size = new System.Drawing.Size(886, 529);
            this.lciModify.Text = "改进";
            this.lciModify.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciModify.TextSize = new System.Drawing.Size(104, 22);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.teTutorialUrl;
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 1008);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 12, 6);
            this.layoutControlItem8.Size = new System.Drawing.Size(886, 88);
            this.layoutControlItem8.Text = "使用教程";
            this.layoutControlItem8.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(104, 22);
            // 
            // sliCreateOn
            // 
            this.sliCreateOn.AllowHotTrack = false;
            this.sliCreateOn.Location = new System.Drawing.Point(0, 1127);
            this.sliCreateOn.Name = "sliCreateOn";
            this.sliCreateOn.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 12, 6);
            this.sliCreateOn.Size = new System.Drawing.Size(886, 40);
            this.sliCreateOn.Text = " ";
            this.sliCreateOn.TextSize = new System.Drawing.Size(104, 22);
            // 
            // simpleSeparator1
            // 
            this.simpleSeparator1.AllowHotTrack = false;
            this.simpleSeparator1.Location = new System.Drawing.Point(0, 1007);
            this.simpleSeparator1.Name = "simpleSeparator1";
            this.simpleSeparator1.Size = new System.Drawing.Size(886, 1);
            // 
            // simpleSeparator2
            // 
            this.simpleSeparator2.AllowHotTrack = false;
            this.simpleSeparator2.Location = new System.Drawing.Point(0, 1167);
            this.simpleSeparator2.Name = "simpleSeparator2";
            this.simpleSeparator2.Size = new System.Drawing.Size(886, 1);
            // 
            // lciExecuteCode
            // 
            this.lciExecuteCode.Control = this.panelControl21;
            this.lciExecuteCode.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lciExecuteCode.CustomizationFormText = "源码";
            this.lciExecuteCode.Location = new System.Drawing.Point(0, 96);
            this.lciExecuteCode.Name = "lciExecuteCode";
            this.lciExecuteCode.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 12, 6);
            this.lciExecuteCode.Size = new System.Drawing.Size(886, 103);
            this.lciExecuteCode.Text = "执行码";
            this.lciExecuteCode.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciExecuteCode.TextSize = new System.Drawing.Size(104, 22);
            // 
            // lciSourceCode
            // 
            this.lciSourceCode.Control = this.panelControl2;
            this.lciSourceCode.Location = new System.Drawing.Point(0, 199);
            this.lciSourceCode.Name = "lciSourceCode";
            this.lciSourceCode.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 12, 6);
            this.lciSourceCode.Size = new System.Drawing.Size(886, 103);
            this.lciSourceCode.Text = "源码(可选项)";
            this.lciSourceCode.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciSourceCode.TextSize = new System.Drawing.Size(104, 22);
            // 
            // lciProgressBar
            // 
            this.lciProgressBar.Control = this.pbcUpdateDown;
            this.lciProgressBar.Location = new System.Drawing.Point(0, 40);
            this.lciProgressBar.Name = "lciProgressBar";
            this.lciProgressBar.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 6);
            this.lciProgressBar.Size = new System.Drawing.Size(886, 56);
            this.lciProgressBar.Text = " ";
            this.lciProgressBar.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.lciProgressBar.TextSize = new System.Drawing.Size(104, 22);
            // 
            // lciDeveloper
            // 
            this.lciDeveloper.Control = this.cbeDeveloperID;
            this.lciDeveloper.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lciDeveloper.CustomizationFormText = "依赖模块";
            this.lciDeveloper.Location = new System.Drawing.Point(0, 390);
            this.lciDeveloper.Name = "lciDeveloper";
            this.lciDeveloper.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 12, 6);
            this.lciDeveloper.Size = new System.Drawing.Size(443, 88);
            this.lciDeveloper.Text = "开发";
            this.lciDeveloper.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciDeveloper.TextSize = new System.Drawing.Size(104, 22);
            // 
            // lciTestPerson
            // 
            this.lciTestPerson.Control = this.cbeTestPerson;
            this.lciTestPerson.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.lciTestPerson.CustomizationFormText = "依赖模块";
            this.lciTestPerson.Location = new System.Drawing.Point(443, 390);
            this.lciTestPerson.Name = "lciTestPerson";
            this.lciTestPerson.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 12, 6);
            this.lciTestPerson.Size = new System.Drawing.Size(443, 88);
            this.lciTestPerson.Text = "测试";
            this.lciTestPerson.TextLocation = DevExpress.Utils.Locations.Top;
            this.lciTestPerson.TextSize = new System.Drawing.Size(104, 22);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.ceVersionEnable;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 1096);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(886, 31);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // VersionInfoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(144F, 144F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(906, 1228);
            this.Controls.Add(this.layoutControl1);
            this.IconOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("VersionInfoView.IconOptions.SvgImage")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "VersionInfoView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "版本";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VersionInfoView_FormClosing);
            this.Load += new System.EventHandler(this.VersionInfoView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ceVersionEnable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbcUpdateDown.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.teVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeDeveloperID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeTestPerson.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.meModify.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teTutorialUrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl21)).EndInit();
            this.panelControl21.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliModuleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciModify)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliCreateOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciExecuteCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSourceCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciProgressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciDeveloper)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTestPerson)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.TextEdit teVersion;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem lciVersion;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.SimpleLabelItem sliModuleName;
        private DevExpress.XtraEditors.ComboBoxEdit cbeDeveloperID;
        private DevExpress.XtraLayout.LayoutControlItem lciDeveloper;
        private DevExpress.XtraEditors.ComboBoxEdit cbeTestPerson;
        private DevExpress.XtraLayout.LayoutControlItem lciTestPerson;
        private DevExpress.XtraEditors.MemoEdit meModify;
        private DevExpress.XtraLayout.LayoutControlItem lciModify;
        private DevExpress.XtraLayout.SimpleLabelItem sliCreateOn;
        private DevExpress.XtraEditors.TextEdit teTutorialUrl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraLayout.LayoutControlItem lciSourceCode;
        private DevExpress.XtraEditors.SimpleButton btnUpdateSoundCode;
        private DevExpress.XtraEditors.SimpleButton btnDownSoundCode;
        private DevExpress.XtraEditors.PanelControl panelControl21;
        private DevExpress.XtraEditors.SimpleButton btnInstall;
        private DevExpress.XtraLayout.LayoutControlItem lciExecuteCode;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator2;
        private DevExpress.XtraEditors.ProgressBarControl pbcUpdateDown;
        private DevExpress.XtraEditors.SimpleButton btnUpdateExecuteCode;
        private DevExpress.XtraLayout.LayoutControlItem lciProgressBar;
        private DevExpress.XtraEditors.CheckEdit ceVersionEnable;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    }
}
