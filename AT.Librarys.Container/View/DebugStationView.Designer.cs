using System.Windows.Forms;
using AT.Librarys.Container.Properties;

namespace AT.Librarys.Container.View;

partial class DebugStationView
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
            SuspendLayout();
            // 
            // DebugStationView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(1559, 1292);
            IconOptions.LargeImage = Resources.ide_32x321;
            Margin = new System.Windows.Forms.Padding(5, 7, 5, 7);
            Name = "DebugStationView";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "工位调试";
            WindowState = FormWindowState.Maximized;
            Activated += DebugStationView_Activated;
            FormClosing += DebugStationView_FormClosing;
            Load += DebugStationView_Load;
            ResumeLayout(false);
    }

    #endregion
}
