/*
 * A dialog that collects one code string in a single text box and closes with DialogResult.OK once
 * the trimmed text is non-empty. A caller can preset InputSn before showing the dialog. On load, a
 * preset value disables the box, so it can only be confirmed, not edited. The caller reads the
 * result back through InputSn.
 */
namespace AT.Librarys.Container.View
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class InputSnDialog : XtraFormBase
    {
        private SimpleButton btnExecute;
        private IContainer components;
        private LayoutControlGroup Root;
        private EmptySpaceItem emptySpaceItem1;
        private LayoutControl layoutControl1;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem4;
        private TextEdit tbxName;

        public InputSnDialog()
        {
            this.InitializeComponent();
        }

        private void InputSnDialog_Load(object sender, EventArgs e)
        {
            try
            {
                // Enabled is decided once, at load. An unset value leaves the box editable. A
                // whitespace-only preset also counts as empty, because InputSn trims.
                this.tbxName.Enabled = string.IsNullOrEmpty(this.InputSn);
            }
            catch (Exception exception)
            {
                DS.NotifyG.Error(exception.ToString());
            }
        }

        private void btnExecute_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks the trimmed text, so spaces alone are rejected. In that case DialogResult
                // is never set and the dialog stays open.
                if (string.IsNullOrEmpty(this.InputSn))
                {
                    DS.NotifyG.Error("请输入条码");
                }
                else
                {
                    // Setting DialogResult before Close lets a ShowDialog caller see OK. Other
                    // ways of closing the form do not yield OK.
                    base.DialogResult = DialogResult.OK;
                    base.Close();
                }
            }
            catch (Exception exception)
            {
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
            ComponentResourceManager manager = new ComponentResourceManager(typeof(InputSnDialog));
            this.tbxName = new TextEdit();
            this.layoutControl1 = new LayoutControl();
            this.btnExecute = new SimpleButton();
            this.Root = new LayoutControlGroup();
            this.layoutControlItem1 = new LayoutControlItem();
            this.emptySpaceItem1 = new EmptySpaceItem();
            this.layoutControlItem4 = new LayoutControlItem();
            this.tbxName.Properties.BeginInit();
            this.layoutControl1.BeginInit();
            this.layoutControl1.SuspendLayout();
            this.Root.BeginInit();
            this.layoutControlItem1.BeginInit();
            this.emptySpaceItem1.BeginInit();
            this.layoutControlItem4.BeginInit();
            base.SuspendLayout();
            this.tbxName.Location = new System.Drawing.Point(60, 0x2d);
            this.tbxName.Margin = new Padding(14, 0x12, 14, 0x12);
            this.tbxName.Name = "tbxName";
            this.tbxName.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10f);
            this.tbxName.Properties.Appearance.Options.UseFont = true;
            this.tbxName.Properties.Appearance.Options.UseTextOptions = true;
            this.tbxName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tbxName.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.tbxName.Size = new System.Drawing.Size(0x15c, 0x22);
            this.tbxName.StyleController = this.layoutControl1;
            this.tbxName.TabIndex = 0;
            this.layoutControl1.Controls.Add(this.btnExecute);
            this.layoutControl1.Controls.Add(this.tbxName);
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(0x498, 0, 0x3cf, 600);
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(0x1d4, 0xb8);
            this.layoutControl1.TabIndex = 4;
            this.layoutControl1.Text = "layoutControl1";
            this.btnExecute.Location = new System.Drawing.Point(70, 99);
            this.btnExecute.Margin = new Padding(14);
            this.btnExecute.MaximumSize = new System.Drawing.Size(0, 0x24);
            this.btnExecute.MinimumSize = new System.Drawing.Size(0, 0x24);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(0x148, 0x24);
            this.btnExecute.StyleController = this.layoutControl1;
            this.btnExecute.TabIndex = 3;
            this.btnExecute.Text = "确认";
            this.btnExecute.Click += new EventHandler(this.btnExecute_Click);
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new BaseLayoutItem[] { this.layoutControlItem1, this.emptySpaceItem1, this.layoutControlItem4 });
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(0x1d4, 0xb8);
            this.Root.TextVisible = false;
            this.layoutControlItem1.Control = this.tbxName;
            this.layoutControlItem1.CustomizationFormText = "请输入条码";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(50, 50, 10, 10);
            this.layoutControlItem1.Size = new System.Drawing.Size(0x1c0, 0x4f);
            this.layoutControlItem1.Text = "请输入条码";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(90, 0x16);
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0x87);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(0x1c0, 0x1d);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.Control = this.btnExecute;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0x4f);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(60, 60, 10, 10);
            this.layoutControlItem4.Size = new System.Drawing.Size(0x1c0, 0x38);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            base.Appearance.Options.UseFont = true;
            base.AutoScaleDimensions = new System.Drawing.SizeF(144f, 144f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.ClientSize = new System.Drawing.Size(0x1d4, 0xb8);
            base.Controls.Add(this.layoutControl1);
            this.Font = new System.Drawing.Font("微软雅黑", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            base.IconOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage) manager.GetObject("InputSnDialog.IconOptions.SvgImage");
            base.Margin = new Padding(3, 4, 3, 4);
            base.MinimizeBox = false;
            base.Name = "InputSnDialog";
            base.StartPosition = FormStartPosition.CenterScreen;
            base.Load += new EventHandler(this.InputSnDialog_Load);
            this.tbxName.Properties.EndInit();
            this.layoutControl1.EndInit();
            this.layoutControl1.ResumeLayout(false);
            this.Root.EndInit();
            this.layoutControlItem1.EndInit();
            this.emptySpaceItem1.EndInit();
            this.layoutControlItem4.EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The getter trims surrounding whitespace, but the setter stores the value unchanged, so "
        /// A1 " is read back as "A1".
        /// </summary>
        public string InputSn
        {
            get
            {
                return this.tbxName.Text.Trim();
            }
            set
            {
                this.tbxName.Text = value;
            }
        }
    }
}
