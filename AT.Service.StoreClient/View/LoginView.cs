/*
 * Store login form. Both buttons take the first IStoreService from the container, which must be
 * the Store class; anything else reports an error. Login passes the trimmed user name and the
 * untrimmed password to Store.Login, and on success opens the store window and closes this form.
 * Register first checks that neither value is empty, then sends them as a new User. Every
 * exception is reported through NotifyG.Error instead of propagating.
 */
using AT.Librarys.Container.Service;
using AT.Service.StoreClient.Model;
using AT.SystemD.StoreClient.ServiceReference1;
using DevExpress.XtraEditors;
using System;
using static AT.Librarys.Container.DS;

namespace AT.Service.StoreClient.View
{
    /// <summary>
    /// 商店登录: 登录后打开商店窗口; 注册新帐号 (待管理员审核)
    /// </summary>
    public partial class LoginView : XtraForm
    {
        public LoginView()
        {
            InitializeComponent();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                Store store = AT.Librarys.Container.DS.Container.GetFirst<IStoreService>() as Store;
                if (store == null)
                {
                    NotifyG.Error("获取商店服务为空");
                    return;
                }
                // On a false result nothing is shown here and the form stays open.
                if (store.Login(teUserName.Text.Trim(), tePassword.Text))
                {
                    store.ShowStoreView();
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
            }
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            try
            {
                Store store = AT.Librarys.Container.DS.Container.GetFirst<IStoreService>() as Store;
                if (store == null)
                {
                    NotifyG.Error("获取商店服务为空");
                    return;
                }
                // Only the user name is trimmed, so a password of spaces passes this check.
                if (string.IsNullOrEmpty(teUserName.Text.Trim()) || string.IsNullOrEmpty(tePassword.Text))
                {
                    NotifyG.Error("请输入用户名和密码");
                    return;
                }
                store.RegisterUser(new User() { Name = teUserName.Text.Trim(), Password = tePassword.Text });
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
            }
        }
    }
}
