/*
 * Shows the store management window. On load it takes the store service from the container and
 * closes itself unless that service exists and holds a non-empty operation ID.
 */
using AT.Service.StoreClient.Control;
using DevExpress.XtraEditors;
using AT.Librarys.Container.Service;
using System;
using DevExpress.Utils;
using static AT.Librarys.Container.DS;

namespace AT.Service.StoreClient.View
{
    public partial class StoreView : XtraForm
    {
        IStoreService store = null;
        public StoreView()
        {
            InitializeComponent();
        }

        private void StoreView_Load(object sender, EventArgs e)
        {
            try
            {
                // Takes the first IStoreService registered in the container.
                store = AT.Librarys.Container.DS.Container.GetFirst<IStoreService>();
                //检查服务
                if (store == null)
                {
                    NotifyG.Error("获取商店服务为空");
                    this.Close();
                    return;
                }
                if (string.IsNullOrEmpty(store.OperationID))
                {
                    NotifyG.Error("请先登录商店");
                    this.Close();
                    return;
                }

                // The designer sets TopMost to true; it is cleared only once both checks pass.
                // Index 1 is the second page in the designer's order, the module page.
                this.TopMost = false;
                xtraTabControlStore.SelectedTabPageIndex = 1;
            }
            catch (Exception ex)
            {
                // Load errors go to a message box rather than NotifyG, and the form stays open.
                System.Windows.Forms.MessageBox.Show(ex.ToString());

            }
        }
    }
}
