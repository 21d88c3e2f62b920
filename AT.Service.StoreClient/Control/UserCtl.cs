/*
 * Lets the logged-in store user edit their own name and password, log out, or delete the account.
 * Load fetches the current user once into the user field, and Save and Delete act on that same
 * object. Both do nothing until Load has found a Store with an OperationID and a user. Logging
 * out, and a successful delete, close the form that hosts the control.
 */
using AT.Librarys.Container.Service;
using AT.Service.StoreClient.Model;
using AT.SystemD.StoreClient.ServiceReference1;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using static AT.Librarys.Container.DS;

namespace AT.Service.StoreClient.Control
{
    /// <summary>
    /// 个人: 当前商店用户; 修改用户名、密码; 退出登录; 删除帐号
    /// </summary>
    public partial class UserCtl : XtraUserControl
    {
        private Store store = null;
        private User user = null;

        /// <summary>
        /// 保存 (修改已经 UpdateUser 保存)
        /// </summary>
        public bool IsSave { get; set; }

        public UserCtl()
        {
            InitializeComponent();
        }

        private void UserCtl_Load(object sender, EventArgs e)
        {
            try
            {
                store = AT.Librarys.Container.DS.Container.GetFirst<IStoreService>() as Store;
                if (store == null || string.IsNullOrEmpty(store.OperationID)) return;

                user = store.GetCurrentUser();
                if (user == null) return;
                teUserName.Text = user.Name;
                // The password box starts empty; the current password is never shown.
                tePassword.Text = string.Empty;
                lblRole.Text = user.IsAdmin ? "管理员" : "开发者";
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
                if (user == null) return;
                if (string.IsNullOrEmpty(teUserName.Text.Trim()))
                {
                    NotifyG.Error("用户名不能为空");
                    return;
                }
                // Name and password are written into the cached user before the call, so a failed
                // update leaves the new values in that object; an empty password box sends an
                // empty Password.
                user.Name = teUserName.Text.Trim();
                user.Password = tePassword.Text;
                if (store.UpdateUser(user))
                {
                    // Set only after a successful update and never reset here, so it stays true
                    // once any save succeeds.
                    IsSave = true;
                    NotifyG.Info(user.Name + ",保存成功");
                }
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
            }
        }

        private void btnLoginOut_Click(object sender, EventArgs e)
        {
            try
            {
                if (store == null) return;
                // The result of LoginOut is ignored: the hosting form closes either way, and
                // nothing closes when the control has no parent form.
                store.LoginOut();
                this.ParentForm?.Close();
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
                if (user == null) return;
                if (MessageBox.Show("是否删除帐号 " + user.Name + "?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
                if (store.DelUser(user.Id.ToString()))
                {
                    NotifyG.Info(user.Name + ",帐号已删除");
                    this.ParentForm?.Close();
                }
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
            }
        }
    }
}
