namespace AT.Service.StoreClient.View
{
    partial class ModuleView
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
            this.lblName = new System.Windows.Forms.Label();
            this.teName = new DevExpress.XtraEditors.TextEdit();
            this.lblCategory = new System.Windows.Forms.Label();
            this.teCategory = new DevExpress.XtraEditors.TextEdit();
            this.lblNamespace = new System.Windows.Forms.Label();
            this.teNamespace = new DevExpress.XtraEditors.TextEdit();
            this.ceEnable = new DevExpress.XtraEditors.CheckEdit();
            this.gridVersion = new System.Windows.Forms.DataGridView();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTestPerson = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colModify = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEnable = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colCreatedOn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAddVersion = new DevExpress.XtraEditors.SimpleButton();
            this.btnEditVersion = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelVersion = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridVersion)).BeginInit();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(20, 23);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(90, 22);
            this.lblName.Text = "名称";
            // 
            // teName
            // 
            this.teName.Location = new System.Drawing.Point(115, 20);
            this.teName.Name = "teName";
            this.teName.Size = new System.Drawing.Size(300, 24);
            this.teName.TabIndex = 0;
            // 
            // lblCategory
            // 
            this.lblCategory.Location = new System.Drawing.Point(20, 58);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(90, 22);
            this.lblCategory.Text = "分类";
            // 
            // teCategory
            // 
            this.teCategory.Location = new System.Drawing.Point(115, 55);
            this.teCategory.Name = "teCategory";
            this.teCategory.Size = new System.Drawing.Size(300, 24);
            this.teCategory.TabIndex = 1;
            // 
            // lblNamespace
            // 
            this.lblNamespace.Location = new System.Drawing.Point(20, 93);
            this.lblNamespace.Name = "lblNamespace";
            this.lblNamespace.Size = new System.Drawing.Size(90, 22);
            this.lblNamespace.Text = "命名空间";
            // 
            // teNamespace
            // 
            this.teNamespace.Location = new System.Drawing.Point(115, 90);
            this.teNamespace.Name = "teNamespace";
            this.teNamespace.Size = new System.Drawing.Size(300, 24);
            this.teNamespace.TabIndex = 2;
            // 
            // ceEnable
            // 
            this.ceEnable.Location = new System.Drawing.Point(115, 125);
            this.ceEnable.Name = "ceEnable";
            this.ceEnable.Size = new System.Drawing.Size(300, 24);
            this.ceEnable.TabIndex = 3;
            this.ceEnable.Text = "启用";
            // 
            // gridVersion
            // 
            this.gridVersion.AllowUserToAddRows = false;
            this.gridVersion.AllowUserToDeleteRows = false;
            this.gridVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridVersion.AutoGenerateColumns = false;
            this.gridVersion.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridVersion.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colName,
            this.colTestPerson,
            this.colModify,
            this.colEnable,
            this.colCreatedOn});
            this.gridVersion.Location = new System.Drawing.Point(20, 165);
            this.gridVersion.MultiSelect = false;
            this.gridVersion.Name = "gridVersion";
            this.gridVersion.ReadOnly = true;
            this.gridVersion.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridVersion.Size = new System.Drawing.Size(660, 240);
            this.gridVersion.TabIndex = 4;
            // 
            // colName
            // 
            this.colName.DataPropertyName = "Name";
            this.colName.HeaderText = "版本";
            this.colName.Name = "colName";
            // 
            // colTestPerson
            // 
            this.colTestPerson.DataPropertyName = "TestPerson";
            this.colTestPerson.HeaderText = "测试人";
            this.colTestPerson.Name = "colTestPerson";
            // 
            // colModify
            // 
            this.colModify.DataPropertyName = "Modify";
            this.colModify.HeaderText = "修改内容";
            this.colModify.Name = "colModify";
            // 
            // colEnable
            // 
            this.colEnable.DataPropertyName = "Enable";
            this.colEnable.HeaderText = "启用";
            this.colEnable.Name = "colEnable";
            // 
            // colCreatedOn
            // 
            this.colCreatedOn.DataPropertyName = "CreatedOn";
            this.colCreatedOn.HeaderText = "创建时间";
            this.colCreatedOn.Name = "colCreatedOn";
            // 
            // btnAddVersion
            // 
            this.btnAddVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddVersion.Location = new System.Drawing.Point(20, 420);
            this.btnAddVersion.Name = "btnAddVersion";
            this.btnAddVersion.Size = new System.Drawing.Size(120, 32);
            this.btnAddVersion.TabIndex = 5;
            this.btnAddVersion.Text = "添加版本";
            this.btnAddVersion.Click += new System.EventHandler(this.btnAddVersion_Click);
            // 
            // btnEditVersion
            // 
            this.btnEditVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEditVersion.Location = new System.Drawing.Point(150, 420);
            this.btnEditVersion.Name = "btnEditVersion";
            this.btnEditVersion.Size = new System.Drawing.Size(120, 32);
            this.btnEditVersion.TabIndex = 6;
            this.btnEditVersion.Text = "编辑版本";
            this.btnEditVersion.Click += new System.EventHandler(this.btnEditVersion_Click);
            // 
            // btnDelVersion
            // 
            this.btnDelVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelVersion.Location = new System.Drawing.Point(280, 420);
            this.btnDelVersion.Name = "btnDelVersion";
            this.btnDelVersion.Size = new System.Drawing.Size(120, 32);
            this.btnDelVersion.TabIndex = 7;
            this.btnDelVersion.Text = "删除版本";
            this.btnDelVersion.Click += new System.EventHandler(this.btnDelVersion_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(560, 420);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(120, 32);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // ModuleView
            // 
            this.ClientSize = new System.Drawing.Size(700, 470);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.teName);
            this.Controls.Add(this.lblCategory);
            this.Controls.Add(this.teCategory);
            this.Controls.Add(this.lblNamespace);
            this.Controls.Add(this.teNamespace);
            this.Controls.Add(this.ceEnable);
            this.Controls.Add(this.gridVersion);
            this.Controls.Add(this.btnAddVersion);
            this.Controls.Add(this.btnEditVersion);
            this.Controls.Add(this.btnDelVersion);
            this.Controls.Add(this.btnSave);
            this.Name = "ModuleView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "模块";
            this.Load += new System.EventHandler(this.ModuleView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridVersion)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblName;
        private DevExpress.XtraEditors.TextEdit teName;
        private System.Windows.Forms.Label lblCategory;
        private DevExpress.XtraEditors.TextEdit teCategory;
        private System.Windows.Forms.Label lblNamespace;
        private DevExpress.XtraEditors.TextEdit teNamespace;
        private DevExpress.XtraEditors.CheckEdit ceEnable;
        private System.Windows.Forms.DataGridView gridVersion;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTestPerson;
        private System.Windows.Forms.DataGridViewTextBoxColumn colModify;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colEnable;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCreatedOn;
        private DevExpress.XtraEditors.SimpleButton btnAddVersion;
        private DevExpress.XtraEditors.SimpleButton btnEditVersion;
        private DevExpress.XtraEditors.SimpleButton btnDelVersion;
        private DevExpress.XtraEditors.SimpleButton btnSave;
    }
}
