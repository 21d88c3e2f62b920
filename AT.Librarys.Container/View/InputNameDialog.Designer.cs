namespace AT.Librarys.Container.View;

partial class InputNameDialog
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputNameDialog));
            tbxName = new DevExpress.XtraEditors.TextEdit();
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            btnOK = new DevExpress.XtraEditors.SimpleButton();
            Root = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)tbxName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)Root).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
            SuspendLayout();
            // 
            // tbxName
            // 
            tbxName.Location = new System.Drawing.Point(80, 59);
            tbxName.Margin = new System.Windows.Forms.Padding(19, 24, 19, 24);
            tbxName.MaximumSize = new System.Drawing.Size(0, 48);
            tbxName.MinimumSize = new System.Drawing.Size(0, 48);
            tbxName.Name = "tbxName";
            tbxName.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            tbxName.Properties.Appearance.Options.UseFont = true;
            tbxName.Properties.Appearance.Options.UseTextOptions = true;
            tbxName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            tbxName.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            tbxName.Size = new System.Drawing.Size(464, 48);
            tbxName.StyleController = layoutControl1;
            tbxName.TabIndex = 0;
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(btnOK);
            layoutControl1.Controls.Add(tbxName);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1176, 0, 975, 600);
            layoutControl1.Root = Root;
            layoutControl1.Size = new System.Drawing.Size(624, 245);
            layoutControl1.TabIndex = 4;
            layoutControl1.Text = "layoutControl1";
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(93, 131);
            btnOK.Margin = new System.Windows.Forms.Padding(19, 19, 19, 19);
            btnOK.MaximumSize = new System.Drawing.Size(0, 48);
            btnOK.MinimumSize = new System.Drawing.Size(0, 48);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(438, 48);
            btnOK.StyleController = layoutControl1;
            btnOK.TabIndex = 3;
            btnOK.Text = "确认";
            btnOK.Click += btnOK_Click;
            // 
            // Root
            // 
            Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { layoutControlItem1, emptySpaceItem1, layoutControlItem4 });
            Root.Name = "Root";
            Root.Size = new System.Drawing.Size(624, 245);
            Root.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = tbxName;
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(67, 67, 13, 13);
            layoutControlItem1.Size = new System.Drawing.Size(598, 105);
            layoutControlItem1.Text = "请输入名称";
            layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
            layoutControlItem1.TextSize = new System.Drawing.Size(120, 29);
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(0, 179);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(598, 40);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = btnOK;
            layoutControlItem4.Location = new System.Drawing.Point(0, 105);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(80, 80, 13, 13);
            layoutControlItem4.Size = new System.Drawing.Size(598, 74);
            layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem4.TextVisible = false;
            // 
            // InputNameDialog
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(624, 245);
            Controls.Add(layoutControl1);
            Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            IconOptions.Image = (System.Drawing.Image)resources.GetObject("InputNameDialog.IconOptions.Image");
            IconOptions.LargeImage = (System.Drawing.Image)resources.GetObject("InputNameDialog.IconOptions.LargeImage");
            Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            MinimizeBox = false;
            Name = "InputNameDialog";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "对话框";
            TopMost = true;
            Load += InputNameDialog_Load;
            ((System.ComponentModel.ISupportInitialize)tbxName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)Root).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem4).EndInit();
            ResumeLayout(false);

    }

    #endregion

    private DevExpress.XtraEditors.TextEdit tbxName;
    private DevExpress.XtraEditors.SimpleButton btnOK;
    private DevExpress.XtraLayout.LayoutControl layoutControl1;
    private DevExpress.XtraLayout.LayoutControlGroup Root;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
}
