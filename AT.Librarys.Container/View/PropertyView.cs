/*
 * A form that shows a property grid for whatever object the caller assigns to Para, with a
 * description panel under the grid and a close button. Para must be set before the form loads. The
 * Load handler binds it to the grid once, so later reassignments of Para are not shown. The
 * control box is hidden, which leaves the button as the visible way to close.
 */
namespace AT.Librarys.Container.View
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraLayout;
    using DevExpress.XtraVerticalGrid;
    using DevExpress.XtraVerticalGrid.Events;
    using DevExpress.XtraVerticalGrid.Rows;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class PropertyView : XtraFormBase
    {
        private SimpleButton btnClose;
        private IContainer components;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem2;
        private LayoutControlItem layoutControlItem3;
        private LayoutControl layoutControl1;
        private PropertyDescriptionControl propertyDescription;
        private PropertyGridControl propertyGridControl;
        private LayoutControlGroup Root;

        public PropertyView()
        {
            this.InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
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
            ComponentResourceManager manager = new ComponentResourceManager(typeof(PropertyView));
            this.propertyGridControl = new PropertyGridControl();
            this.propertyDescription = new PropertyDescriptionControl();
            this.layoutControl1 = new LayoutControl();
            this.btnClose = new SimpleButton();
            this.Root = new LayoutControlGroup();
            this.layoutControlItem1 = new LayoutControlItem();
            this.layoutControlItem2 = new LayoutControlItem();
            this.layoutControlItem3 = new LayoutControlItem();
            this.propertyGridControl.BeginInit();
            this.layoutControl1.BeginInit();
            this.layoutControl1.SuspendLayout();
            this.Root.BeginInit();
            this.layoutControlItem1.BeginInit();
            this.layoutControlItem2.BeginInit();
            this.layoutControlItem3.BeginInit();
            base.SuspendLayout();
            this.propertyGridControl.BandsInterval = 3;
            this.propertyGridControl.BorderStyle = BorderStyles.NoBorder;
            this.propertyGridControl.Cursor = Cursors.Default;
            this.propertyGridControl.CustomizationFormBounds = new System.Drawing.Rectangle(0x579, 0x20e, 0x27b, 0x22f);
            this.propertyGridControl.Location = new System.Drawing.Point(12, 12);
            this.propertyGridControl.Margin = new Padding(4, 5, 4, 5);
            this.propertyGridControl.Name = "propertyGridControl";
            this.propertyGridControl.OptionsBehavior.SmartExpand = false;
            this.propertyGridControl.OptionsView.AllowReadOnlyRowAppearance = DevExpress.Utils.DefaultBoolean.False;
            this.propertyGridControl.OptionsView.EditorAlignment = EditorAlignment.Stretch;
            this.propertyGridControl.OptionsView.FixedLineWidth = 3;
            this.propertyGridControl.OptionsView.MinRowAutoHeight = 0x10;
            this.propertyGridControl.Size = new System.Drawing.Size(470, 0x2e2);
            this.propertyGridControl.TabIndex = 0;
            this.propertyGridControl.CustomRowCreated += new CustomRowCreatedEventHandler(this.propertyGridControl_CustomRowCreated);
            this.propertyDescription.Location = new System.Drawing.Point(12, 0x2f2);
            this.propertyDescription.Margin = new Padding(4, 5, 4, 5);
            this.propertyDescription.Name = "propertyDescription";
            this.propertyDescription.PropertyGrid = this.propertyGridControl;
            this.propertyDescription.Size = new System.Drawing.Size(470, 0x77);
            this.propertyDescription.StyleController = this.layoutControl1;
            this.propertyDescription.TabIndex = 1;
            this.layoutControl1.Controls.Add(this.btnClose);
            this.layoutControl1.Controls.Add(this.propertyDescription);
            this.layoutControl1.Controls.Add(this.propertyGridControl);
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(0x1ee, 0x399);
            this.layoutControl1.TabIndex = 2;
            this.layoutControl1.Text = "layoutControl1";
            this.btnClose.Location = new System.Drawing.Point(12, 0x36d);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(470, 0x20);
            this.btnClose.StyleController = this.layoutControl1;
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new BaseLayoutItem[] { this.layoutControlItem1, this.layoutControlItem2, this.layoutControlItem3 });
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(0x1ee, 0x399);
            this.Root.TextVisible = false;
            this.layoutControlItem1.Control = this.propertyGridControl;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(0x1da, 0x2e6);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            this.layoutControlItem2.Control = this.propertyDescription;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0x2e6);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(0x1da, 0x7b);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            this.layoutControlItem3.Control = this.btnClose;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0x361);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(0x1da, 0x24);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            base.AutoScaleDimensions = new System.Drawing.SizeF(144f, 144f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.ClientSize = new System.Drawing.Size(0x1ee, 0x399);
            base.ControlBox = false;
            base.Controls.Add(this.layoutControl1);
            base.IconOptions.Image = (System.Drawing.Image) manager.GetObject("PropertyView.IconOptions.Image");
            base.Margin = new Padding(4, 5, 4, 5);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "PropertyView";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "属性";
            base.Load += new EventHandler(this.PropertyView_Load);
            this.propertyGridControl.EndInit();
            this.layoutControl1.EndInit();
            this.layoutControl1.ResumeLayout(false);
            this.Root.EndInit();
            this.layoutControlItem1.EndInit();
            this.layoutControlItem2.EndInit();
            this.layoutControlItem3.EndInit();
            base.ResumeLayout(false);
        }

        private void propertyGridControl_CustomRowCreated(object sender, CustomRowCreatedEventArgs e)
        {
            // Runs as the grid builds each row. Only rows bound to a field named Size are
            // adjusted, whatever object they belong to.
            if (e.Row.Properties.FieldName == "Size")
            {
                // A Size row that is not numeric fails the cast and keeps its default editor.
                PGridNumericEditorRow row = e.Row as PGridNumericEditorRow;
                if (row != null)
                {
                    row.MinValue = 8;
                    row.MaxValue = 200;
                    row.ShowTrackBar = true;
                    // The range 8 to 200 bounds the track bar. With IgnoreMinMaxForSpinEdit set, a
                    // value typed into the spin editor, such as 300, is not held to that range.
                    row.IgnoreMinMaxForSpinEdit = true;
                }
            }
        }

        private void PropertyView_Load(object sender, EventArgs e)
        {
            this.propertyGridControl.SelectedObject = this.Para;
        }

        public object Para { get; set; }
    }
}
