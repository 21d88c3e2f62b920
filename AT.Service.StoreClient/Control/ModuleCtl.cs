/*
 * Shows the store's modules in a grid and lets the user refresh, add, edit, delete and toggle them
 * through a Store found in the container. Load must succeed first: it sets the store field and
 * isAdmin. isAdmin decides whether all modules or only those from GetModules are shown, and
 * whether the enable button is visible. Each action that goes ahead ends by reloading the list,
 * and every handler reports exceptions through NotifyG instead of letting them escape the event.
 */
using AT.Librarys.Container.Service;
using AT.Service.StoreClient.Model;
using AT.Service.StoreClient.View;
using AT.SystemD.StoreClient.ServiceReference1;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using static AT.Librarys.Container.DS;

namespace AT.Service.StoreClient.Control
{
    /// <summary>
    /// 商店模块: 模块列表 (管理员看全部, 其他用户看启用的); 添加、编辑、删除、启用/禁用
    /// </summary>
    public partial class ModuleCtl : XtraUserControl
    {
        private Store store = null;
        private bool isAdmin = false;

        public ModuleCtl()
        {
            InitializeComponent();
        }

        private void ModuleCtl_Load(object sender, EventArgs e)
        {
            try
            {
                // Takes the first IStoreService in the container, cast to Store; if it is another
                // implementation, the cast gives null and the control stays empty. An empty
                // OperationID also stops Load before any service call.
                store = AT.Librarys.Container.DS.Container.GetFirst<IStoreService>() as Store;
                if (store == null || string.IsNullOrEmpty(store.OperationID)) return;

                // A null current user counts as not an administrator.
                isAdmin = store.GetCurrentUser()?.IsAdmin == true;
                btnEnable.Visible = isAdmin;
                RefreshModules();
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
            }
        }

        /// <summary>
        /// 刷新模块列表
        /// </summary>
        private void RefreshModules()
        {
            gridModule.DataSource = isAdmin ? store.GetModuleAll() : store.GetModules();
        }

        /// <summary>
        /// CurrentRow is null on an empty grid, and a row item that is not a Module also gives
        /// null; either way the user gets an error notice, and callers just return.
        /// </summary>
        private Module SelectedModule()
        {
            Module module = gridModule.CurrentRow?.DataBoundItem as Module;
            if (module == null) NotifyG.Error("请选择模块");
            return module;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                if (store == null) return;
                RefreshModules();
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (store == null) return;
                // A new module starts enabled; ShowDialog blocks until the view closes, and the
                // list reloads whatever the dialog result.
                new ModuleView() { moduleInfo = new Module() { Enable = true }, Mode = ViewMode.Add }.ShowDialog();
                RefreshModules();
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Module module = SelectedModule();
                if (module == null) return;
                new ModuleView() { moduleInfo = module, Mode = ViewMode.Edit }.ShowDialog();
                RefreshModules();
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Module module = SelectedModule();
                if (module == null) return;
                if (MessageBox.Show("是否删除模块 " + module.Name + " 及其全部版本?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
                if (store.DelModule(module.Id.ToString()))
                    NotifyG.Info(module.Name + ",删除成功");
                RefreshModules();
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
            }
        }

        private void btnEnable_Click(object sender, EventArgs e)
        {
            try
            {
                Module module = SelectedModule();
                if (module == null) return;
                // The request asks for the opposite of the row's current state, while the message
                // reads the old value: a module with Enable true is sent false and reported as
                // disabled.
                if (store.EnableModule(module.Id.ToString(), !module.Enable))
                    NotifyG.Info(module.Name + (module.Enable ? ",已禁用" : ",已启用"));
                RefreshModules();
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
            }
        }
    }
}
