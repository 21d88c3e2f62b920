namespace AT.Librarys.Container.Controls
{
    partial class StationDebugCtl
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
            this.panelWindow = new DevExpress.XtraEditors.PanelControl();
            this.tpUI = new DevExpress.XtraBars.Navigation.TabPane();
            this.pcStationDebug = new DevExpress.XtraEditors.PanelControl();
            this.tabOperation = new DevExpress.XtraBars.Navigation.TabPane();
            this.splitter1 = new DevExpress.XtraEditors.SplitterControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelWindow)).BeginInit();
            this.panelWindow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tpUI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcStationDebug)).BeginInit();
            this.pcStationDebug.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabOperation)).BeginInit();
            this.SuspendLayout();
            // 
            // panelWindow
            // 
            this.panelWindow.Controls.Add(this.tpUI);
            this.panelWindow.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelWindow.Location = new System.Drawing.Point(2, 2);
            this.panelWindow.Margin = new System.Windows.Forms.Padding(4);
            this.panelWindow.Name = "panelWindow";
            this.panelWindow.Size = new System.Drawing.Size(649, 1087);
            this.panelWindow.TabIndex = 0;
            // 
            // tpUI
            // 
            this.tpUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpUI.Location = new System.Drawing.Point(2, 2);
            this.tpUI.Margin = new System.Windows.Forms.Padding(4);
            this.tpUI.Name = "tpUI";
            this.tpUI.RegularSize = new System.Drawing.Size(645, 1083);
            this.tpUI.SelectedPage = null;
            this.tpUI.Size = new System.Drawing.Size(645, 1083);
            this.tpUI.TabIndex = 1;
            this.tpUI.SelectedPageChanged += new DevExpress.XtraBars.Navigation.SelectedPageChangedEventHandler(this.tpUI_SelectedPageChanged);
            // 
            // pcStationDebug
            // 
            this.pcStationDebug.Controls.Add(this.tabOperation);
            this.pcStationDebug.Controls.Add(this.splitter1);
            this.pcStationDebug.Controls.Add(this.panelWindow);
            this.pcStationDebug.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pcStationDebug.Location = new System.Drawing.Point(0, 0);
            this.pcStationDebug.Margin = new System.Windows.Forms.Padding(4);
            this.pcStationDebug.Name = "pcStationDebug";
            this.pcStationDebug.Size = new System.Drawing.Size(1504, 1091);
            this.pcStationDebug.TabIndex = 9;
            // 
            // tabOperation
            // 
            this.tabOperation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabOperation.Location = new System.Drawing.Point(669, 2);
            this.tabOperation.Margin = new System.Windows.Forms.Padding(4);
            this.tabOperation.Name = "tabOperation";
            this.tabOperation.RegularSize = new System.Drawing.Size(833, 1087);
            this.tabOperation.SelectedPage = null;
            this.tabOperation.Size = new System.Drawing.Size(833, 1087);
            this.tabOperation.TabIndex = 2;
            this.tabOperation.SelectedPageChanged += new DevExpress.XtraBars.Navigation.SelectedPageChangedEventHandler(this.tabOperation_SelectedPageChanged);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(651, 2);
            this.splitter1.Margin = new System.Windows.Forms.Padding(4);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(18, 1087);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
            // 
            // StationDebugCtl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 22F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pcStationDebug);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "StationDebugCtl";
            this.Size = new System.Drawing.Size(1504, 1091);
            this.Load += new System.EventHandler(this.StationDebugCtl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelWindow)).EndInit();
            this.panelWindow.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tpUI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcStationDebug)).EndInit();
            this.pcStationDebug.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabOperation)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelWindow;
        private DevExpress.XtraBars.Navigation.TabPane tpUI;
        private DevExpress.XtraEditors.PanelControl pcStationDebug;
        private DevExpress.XtraBars.Navigation.TabPane tabOperation;
        private DevExpress.XtraEditors.SplitterControl splitter1;
    }
}
