/*
 * Base form that runs the language service's translation on load, keyed by the form's full type
 * name. It retranslates whenever the language changes, until the form is disposed or has no window
 * handle.
 */
using AT.Librarys.Container.Service;
using DevExpress.XtraEditors;
using System;

namespace AT.Librarys.Container.View;

/// <summary>
/// xtra窗体基类(通过语言服务翻译)
/// </summary>
public class XtraFormBase : XtraForm
{
    /// <summary>
    /// xtra窗体基类
    /// </summary>
    public XtraFormBase()
    {
        this.Load += XtraFormBase_Load;
        this.Disposed += XtraFormBase_Disposed;
    }

    private void XtraFormBase_Disposed(object sender, EventArgs e)
    {
        // Unsubscribing on dispose stops the service from calling into a disposed form.
        if (DS.LanguageService != null)
            DS.LanguageService.LanguageChange -= LanguageService_LanguageChange;
    }

    private void XtraFormBase_Load(object sender, EventArgs e)
    {
        if (DS.LanguageService != null)
        {
            DS.LanguageService.Translation(this.GetType().FullName, this);
            // Removing before adding keeps a single subscription even if Load runs more than once.
            DS.LanguageService.LanguageChange -= LanguageService_LanguageChange;
            DS.LanguageService.LanguageChange += LanguageService_LanguageChange;
        }
    }

    private void LanguageService_LanguageChange(object sender, LanguageChangeArgs e)
    {
        try
        {
            if (DS.LanguageService == null)
                return;
            // A form with no window handle unsubscribes itself here and is not translated.
            if (!this.IsHandleCreated)
            {
                DS.LanguageService.LanguageChange -= LanguageService_LanguageChange;
                return;
            }
            DS.LanguageService.Translation(this.GetType().FullName, this);
        }
        catch (Exception ex)
        {
            DS.NotifyG?.Error(ex.ToString());
        }
    }
}
