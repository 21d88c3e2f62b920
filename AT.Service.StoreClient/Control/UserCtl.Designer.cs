namespace AT.Service.StoreClient.Control
{
    partial class UserCtl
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
            this.lblUserName = new System.Windows.Forms.Label();
            this.teUserName = new DevExpress.XtraEditors.TextEdit();
            this.lblPassword = new System.Windows.Forms.Label();
            this.tePassword = new DevExpress.XtraEditors.TextEdit();
            this.lblRole = new System.Windows.Forms.Label();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnLoginOut = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblUserName
            // 
            this.lblUserName.Location = new System.Drawing.Point(30, 33);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(90, 22);
            this.lblUserName.Text = "用户名";
            // 
            // teUserName
            // 
            this.teUserName.Location = new System.Drawing.Point(125, 30);
            this.teUserName.Name = "teUserName";
            this.teUserName.Size = new System.Drawing.Size(260, 24);
            this.teUserName.TabIndex = 0;
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(30, 73);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(90, 22);
            this.lblPassword.Text = "新密码";
            // 
            // tePassword
            // 
            this.tePassword.Location = new System.Drawing.Point(125, 70);
            this.tePassword.Name = "tePassword";
            this.tePassword.PasswordChar = '*';
            this.tePassword.Size = new System.Drawing.Size(260, 24);
            this.tePassword.TabIndex = 1;
            this.tePassword.ToolTip = "不修改密码时留空";
            // 
            // lblRole
            // 
            this.lblRole.Location = new System.Drawing.Point(125, 110);
            this.lblRole.Name = "lblRole";
            this.lblRole.Size = new System.Drawing.Size(260, 22);
            // 
            // btnSave
            // 
            this.btnSave.AutoSize = true;
            this.btnSave.Location = new System.Drawing.Point(125, 150);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(120, 32);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnLoginOut
            // 
            this.btnLoginOut.AutoSize = true;
            this.btnLoginOut.Location = new System.Drawing.Point(265, 150);
            this.btnLoginOut.Name = "btnLoginOut";
            this.btnLoginOut.Size = new System.Drawing.Size(120, 32);
            this.btnLoginOut.TabIndex = 3;
            this.btnLoginOut.Text = "退出登录";
            this.btnLoginOut.Click += new System.EventHandler(this.btnLoginOut_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AutoSize = true;
            this.btnDelete.Location = new System.Drawing.Point(405, 150);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(120, 32);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "删除帐号";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // UserCtl
            // 
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.teUserName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.tePassword);
            this.Controls.Add(this.lblRole);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnLoginOut);
            this.Controls.Add(this.btnDelete);
            this.Name = "UserCtl";
            this.Size = new System.Drawing.Size(600, 400);
            this.Load += new System.EventHandler(this.UserCtl_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblUserName;
        private DevExpress.XtraEditors.TextEdit teUserName;
        private System.Windows.Forms.Label lblPassword;
        private DevExpress.XtraEditors.TextEdit tePassword;
        private System.Windows.Forms.Label lblRole;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnLoginOut;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
    }
}
