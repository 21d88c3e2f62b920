using AT.Librarys.Container.Properties;

namespace AT.Librarys.Container.View;

partial class DebugView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DebugView));
            SuspendLayout();
            // 
            // DebugView
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            HelpButton = true;
            IconOptions.LargeImage = Resources.ide_32x32;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DebugView";
            TopMost = true;
            HelpButtonClicked += DebugView_HelpButtonClicked;
            Load += ToolkitDebugView_Load;
            ResumeLayout(false);
    }

    #endregion
}
