/*
 * Collects a trimmed name. A name preset before showing locks the text box, and OK closes the form
 * with DialogResult.OK only when the name is non-empty.
 */
using AT.Librarys.Container;
using System;
using System.Windows.Forms;

namespace AT.Librarys.Container.View;

/// <summary>
/// 输入名称
/// </summary>
public partial class InputNameDialog : XtraFormBase
{
    /// <summary>
    /// 输入的名称
    /// </summary>
    public string InputName
    {
        // Trimming makes whitespace-only input count as empty.
        get { return tbxName.Text.Trim(); }
        set { tbxName.Text = value; }
    }

    public InputNameDialog()
    {
        InitializeComponent();
    }

    private void InputNameDialog_Load(object sender, EventArgs e)
    {
        try
        {
            // The box stays editable only when no name was preset.
            tbxName.Enabled = string.IsNullOrEmpty(InputName);
        }
        catch (Exception ex)
        {
            DS.NotifyG.Error(ex.ToString());
        }
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
        try
        {
            // With an empty name the dialog stays open and an error is reported.
            if (string.IsNullOrEmpty(InputName))
            {
                DS.NotifyG.Error("请输入工具名称");
                return;
            }            
            DialogResult = DialogResult.OK;
            this.Close();
        }
        catch (Exception ex)
        {
            DS.NotifyG.Error(ex.ToString());
        }
    }
}
