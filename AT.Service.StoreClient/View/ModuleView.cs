/*
 * Edits one store module and lists its versions. The caller sets moduleInfo and Mode before
 * showing the form. Load fetches the Store and copies the module into the controls, and the
 * version grid is filled from the store only in Edit mode. Adding or editing a version copies the
 * controls back into moduleInfo, opens VersionInfoView modally with this form as its ModuleView,
 * switches to Edit once moduleInfo has an Id, and reloads. Save either adds the module and keeps
 * the returned id, or updates it, then closes the form.
 */
using AT.Librarys.Container.Service;
using AT.Service.StoreClient.Model;
using AT.SystemD.StoreClient.ServiceReference1;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using static AT.Librarys.Container.DS;
using Module = AT.SystemD.StoreClient.ServiceReference1.Module;
using Version = AT.SystemD.StoreClient.ServiceReference1.Version;

namespace AT.Service.StoreClient.View
{
    /// <summary>
    /// 界面模式
    /// </summary>
    public enum ViewMode
    {
        Add,
        Edit,
    }

    /// <summary>
    /// 模块: 模块资料与其版本 (添加、编辑版本经 VersionInfoView)
    /// </summary>
    public partial class ModuleView : XtraForm
    {
        /// <summary>
        /// Set in Load; null if the registered service is not a Store, and the first call on it
        /// then throws, which each handler's catch reports.
        /// </summary>
        private Store store = null;

        /// <summary>
        /// 模块
        /// </summary>
        public Module moduleInfo = null;

        /// <summary>
        /// Add means moduleInfo has not been stored yet; after AddModule or a first version gives
        /// it an Id, the form switches to Edit.
        /// </summary>
        public ViewMode Mode { get; set; }

        public ModuleView()
        {
            InitializeComponent();
        }

        private void ModuleView_Load(object sender, EventArgs e)
        {
            try
            {
                store = AT.Librarys.Container.DS.Container.GetFirst<IStoreService>() as Store;
                ConfigToUI();
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
            }
        }

        /// <summary>
        /// 模块与版本显示到界面
        /// </summary>
        private void ConfigToUI()
        {
            teName.Text = moduleInfo.Name;
            teCategory.Text = moduleInfo.Category;
            teNamespace.Text = moduleInfo.Namespace;
            ceEnable.Checked = moduleInfo.Enable;
            // In Add mode there is no stored Id to look versions up by, so the grid is cleared.
            gridVersion.DataSource = Mode == ViewMode.Edit ? store.GetVersions(moduleInfo.Id.ToString()) : null;
        }

        /// <summary>
        /// 从界面转换
        /// </summary>
        private void UIToConfig()
        {
            moduleInfo.Name = teName.Text.Trim();
            moduleInfo.Category = teCategory.Text.Trim();
            moduleInfo.Namespace = teNamespace.Text.Trim();
            moduleInfo.Enable = ceEnable.Checked;
        }

        private void ShowVersion(Version version, ViewMode mode)
        {
            // Copies unsaved edits into moduleInfo before the dialog opens, since the dialog
            // receives this form while it is open.
            UIToConfig();
            new VersionInfoView() { ModuleView = this, Version = version, Mode = mode }.ShowDialog();
            //上传第一个版本时已在商店添加模块
            if (Mode == ViewMode.Add && moduleInfo.Id != Guid.Empty) Mode = ViewMode.Edit;
            // Reloads the fields and the grid so that versions added, changed or deleted in the
            // dialog appear.
            ConfigToUI();
        }

        private void btnAddVersion_Click(object sender, EventArgs e)
        {
            try
            {
                ShowVersion(new Version() { Enable = true }, ViewMode.Add);
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
            }
        }

        private Version SelectedVersion()
        {
            // CurrentRow is null when the grid is empty, and the cast gives null for a row not
            // bound to a Version; both cases show the error and return null.
            Version version = gridVersion.CurrentRow?.DataBoundItem as Version;
            if (version == null) NotifyG.Error("请选择版本");
            return version;
        }

        private void btnEditVersion_Click(object sender, EventArgs e)
        {
            try
            {
                Version version = SelectedVersion();
                if (version == null) return;
                ShowVersion(version, ViewMode.Edit);
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
            }
        }

        private void btnDelVersion_Click(object sender, EventArgs e)
        {
            try
            {
                Version version = SelectedVersion();
                if (version == null) return;
                if (MessageBox.Show("是否删除版本 " + version.Name + "?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
                // A false result shows nothing here; the grid is reloaded either way.
                if (store.DelVersion(version.Id.ToString()))
                    NotifyG.Info(version.Name + ",删除版本成功");
                ConfigToUI();
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                UIToConfig();
                // Runs after UIToConfig, so a name made only of spaces counts as empty because it
                // was trimmed.
                if (string.IsNullOrEmpty(moduleInfo.Name))
                {
                    NotifyG.Error("模块名称不能为空");
                    return;
                }
                if (Mode == ViewMode.Add)
                {
                    string id = store.AddModule(moduleInfo);
                    // An empty id means the store did not add the module; the form stays open in
                    // Add mode.
                    if (string.IsNullOrEmpty(id)) return;
                    // A non-GUID id makes Guid.Parse throw; the catch reports it and Mode stays
                    // Add.
                    moduleInfo.Id = Guid.Parse(id);
                    Mode = ViewMode.Edit;
                }
                else if (!store.UpdateModule(moduleInfo))
                {
                    return;
                }
                NotifyG.Info(moduleInfo.Name + ",保存成功");
                this.Close();
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
            }
        }
    }
}
