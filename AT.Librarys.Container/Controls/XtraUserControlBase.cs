/*
 * Base user control that translates itself through the language service when loaded, keyed by the
 * runtime type's full name so each derived control has its own entries. It re-translates on each
 * language change while its handle exists. The handler detaches on disposal, or when a change
 * arrives while no handle exists.
 */
using AT.Librarys.Container.Service;
using DevExpress.XtraEditors;
using System;

namespace AT.Librarys.Container.Controls
{
    /// <summary>
    /// xtra用户基础控件
    /// </summary>
    public partial class XtraUserControlBase : XtraUserControl
    {
        /// <summary>
        /// xtra用户基础控件
        /// </summary>
        public XtraUserControlBase()
        {
            InitializeComponent();
            this.Disposed += XtraUserControlBase_Disposed;
        }

        private void XtraUserControlBase_Disposed(object sender, EventArgs e)
        {
            if (DS.LanguageService != null)
                DS.LanguageService.LanguageChange -= LanguageService_LanguageChange;
        }

        private void XtraUserControlBase_Load(object sender, EventArgs e)
        {
            if (DS.LanguageService != null)
            {
                DS.LanguageService.Translation(this.GetType().FullName, this);
                // Removing before adding keeps a single subscription even if Load runs more than
                // once.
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
                // With no handle there is nothing to translate, so the handler detaches itself.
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
}
