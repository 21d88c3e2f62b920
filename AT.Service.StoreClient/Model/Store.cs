/*
 * Wraps a remote store service client for login, user, module, version and file transfer calls,
 * and reports every outcome through NotifyG instead of throwing. Login creates the shared client
 * and stores the operation ID the server returns. Most other calls pass that ID and refuse to run
 * while client is null, so Login, or RegisterUser, which can create the client, must come first.
 * After each call, a true return value (for downloads, the isOutTime flag) closes any open
 * StoreView and opens a LoginView. The separate out result decides success and which message is
 * shown. Uploads use their own client, and their progress is raised as a percentage through
 * ProgressChanged.
 */
using AT.Librarys.Container;
using static AT.Librarys.Container.DS;
using AT.Librarys.Container.Service;
using AT.Librarys.Container.Utility;
using AT.Service.StoreClient.View;
using AT.SystemD.StoreClient.ServiceReference1;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using UIShell.OSGi;
using Version = AT.SystemD.StoreClient.ServiceReference1.Version;


namespace AT.Service.StoreClient.Model
{
    public class Store : ServiceBase<ConfigBase>, IStoreService
    {
        /// <summary>
        /// 服务器连接
        /// </summary>
        public StoreServiceClient client = null;
        /// <summary>
        /// 商点管理界面
        /// </summary>
        StoreView storeView = null;
        /// <summary>
        /// 上传服务器连接
        /// </summary>
        StoreServiceClient clientUpLoad = null;
        public Store()
        {

        }

        #region  暴露给外界
        /// <summary>
        /// 登录成功的OperationID
        /// </summary>
        string operationID = string.Empty;

        public string OperationID
        {
            get
            {
                return this.operationID;
            }
        }
        /// <summary>
        /// 登陆
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        public bool Login(string userName, string password)
        {
            try
            {
                // Replaces the client on every login attempt so a repeated Login never reuses an
                // older channel.
                client?.Abort();
                client = new StoreServiceClient();
                bool reslut = false;
                string message, operationID;
                // The local operationID shadows the field, so the field changes only through the
                // explicit this.operationID assignment below.
                client.Login(userName, password, out reslut, out message, out operationID);
                if (reslut)
                {
                    // Only a successful login overwrites the stored ID; a failed one keeps
                    // whatever ID was held before.
                    this.operationID = operationID;
                    return true;
                }
                else
                {
                    NotifyG.Alarm(message);
                    return false;
                }
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// 登出
        /// </summary>
        public void LoginOut()
        {
            if (client == null)
            {
                NotifyG.Error("通讯客户端服务为空");
                return;
            }
            try
            {
                bool reslut = false;
                string message;
                // The ID is cleared after the call returns even when the server reports failure,
                // so the client counts as logged out either way; an exception skips the clearing.
                client.LoginOut(operationID, out reslut, out message);
                operationID = string.Empty;
                if (!reslut)
                    NotifyG.Error(message);
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
            }

        }
        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="user"></param>
        public bool RegisterUser(User user)
        {
            try
            {
                // Lets registration work before any login, since a new user has no session yet;
                // operationID may still be empty when it is sent below.
                if (client == null)
                    client = new StoreServiceClient();
                if (client == null)
                {
                    NotifyG.Error("商店服务客户端为空");
                    return false;
                }
                //检测注册频率
                if (client.RegisterFrequencyOut() == true)
                {
                    NotifyG.Error("注册频率过高,1小时内只能注册一个帐号");
                    return false;
                }


                bool _reslut = false;
                string _message;
                // Stamps the CPU ID onto the caller's own User object before sending it, so the
                // caller sees the change too.
                user.RegisterCPUID = ComputerHelper.GetCpuID();
                client.RegisterUser(operationID, user, out _reslut, out _message);
                if (!_reslut)
                {
                    NotifyG.Error(_message);
                    return false;
                }
                NotifyG.Info("注册成功,待管理审核后便可以登录");
                return true;
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
                return false;
            }

        }


        /// <summary>
        /// 获取当前用户
        /// </summary>
        public User GetCurrentUser()
        {
            if (client == null)
            {
                NotifyG.Error("通讯客户端服务为空");
                return null;
            }
            try
            {
                bool reslut = false;
                string message;
                User user;
                // When this returns true, the store window is closed and a login window opened,
                // yet reslut is still checked and user is still returned, so both outcomes are
                // handled in one pass; the methods below repeat this pattern.
                if (client.GetCurrentUser(operationID, out reslut, out message, out user))
                {
                    // storeView is null until ShowStoreView runs, and Close is only attempted on a
                    // form whose window handle exists.
                    if (storeView != null && storeView.IsHandleCreated)
                        storeView.Close();
                    ShowLoginView();
                }
                if (!reslut)
                    NotifyG.Error(message);
                return user;
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
                return null;
            }


        }

        public bool UpdateUser(User user)
        {
            if (client == null)
            {
                NotifyG.Error("通讯客户端服务为空");
                return false;
            }
            try
            {

                bool reslut = false;
                string message;
                if (client.UpdateUser(operationID, user, out reslut, out message))
                {
                    if (storeView != null && storeView.IsHandleCreated)
                        storeView.Close();
                    ShowLoginView();
                }
                if (reslut)
                {

                    return true;
                }
                else
                {
                    NotifyG.Error(message);
                    return false;
                }
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
                return false;
            }
        }

        public bool DelUser(string userID)
        {
            if (client == null)
            {
                NotifyG.Error("通讯客户端服务为空");
                return false;
            }
            try
            {
                bool reslut = false;
                string message;
                if (client.DelUser(operationID, userID, out reslut, out message))
                {
                    if (storeView != null && storeView.IsHandleCreated)
                        storeView.Close();
                    ShowLoginView();
                }
                if (reslut)
                {
                    // A successful delete also drops the local ID, so later calls carry an empty
                    // ID until Login runs again.
                    operationID = string.Empty;
                    return true;
                }
                else
                {
                    NotifyG.Error(message);
                    return false;
                }
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
                return false;
            }
        }

        public void ShowStoreView()
        {
            // A new view is built on every call and replaces the reference; any earlier instance
            // is not closed here.
            storeView = new StoreView();
            if (string.IsNullOrEmpty(operationID))
            {
                // Turns a null ID, possible if the server's out value was null, into an empty
                // string; the view stays hidden and a login window is shown instead.
                operationID = string.Empty;
                ShowLoginView();
            }
            else
            {
                // Show, then Activate, brings the window to the front; StoreView_Load repeats the
                // ID check on its own.
                storeView.Show();
                storeView.Activate();
            }
        }





        public Module GetModule(string moduleID)
        {

            if (client == null)
            {
                NotifyG.Error("通讯客户端服务为空");
                return null;
            }
            try
            {
                bool reslut = false;
                string message;
                Module module;
                // Module calls pass the module ID before operationID, while DelUser and DelVersion
                // pass operationID first; keep each order when editing.
                if (client.GetModule(moduleID, operationID, out reslut, out message, out module))
                {
                    if (storeView != null && storeView.IsHandleCreated)
                        storeView.Close();
                    ShowLoginView();
                }
                if (!reslut)
                {
                    NotifyG.Error(message);
                }
                return module;
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
                return null;
            }
        }



        /// <summary>
        /// 仅可以获取启用
        /// </summary>
        public List<Module> GetModules()
        {
            if (client == null)
            {
                NotifyG.Error("通讯客户端服务为空");
                return null;
            }
            // Starts as null so an exception or a null array from the server returns null.
            List<Module> modules = null;
            try
            {
                // The wait dialog is closed after the try/catch, so it closes on both the success
                // and exception paths; a null client returns before it is shown.
                MainWindow.WaitDialogShow("请稍等", "努力加载中..");
                bool reslut = false;
                string message;
                Module[] revs;
                if (client.GetModules(operationID, out reslut, out message, out revs))
                {
                    if (storeView != null && storeView.IsHandleCreated)
                        storeView.Close();
                    ShowLoginView();
                }
                if (!reslut)
                {

                    NotifyG.Error(message);

                }

                // A null array stays null, while an empty array becomes an empty list, so callers
                // must handle both.
                modules = revs == null ? null : revs.ToList();
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());

            }
            MainWindow.WaitDialogClose();
            return modules;
        }
        /// <summary>
        /// 获取所有模块
        /// </summary>
        public List<Module> GetModuleAll()
        {
            if (client == null)
            {
                NotifyG.Error("通讯客户端服务为空");
                return null;
            }
            List<Module> modules = null;
            try
            {
                MainWindow.WaitDialogShow("请稍等", "努力加载中..");
                bool reslut = false;
                string message;
                Module[] revs;
                // Same flow as GetModules, but the service's GetModuleAll call is used.
                if (client.GetModuleAll(operationID, out reslut, out message, out revs))
                {
                    if (storeView != null && storeView.IsHandleCreated)
                        storeView.Close();
                    ShowLoginView();
                }
                if (!reslut)
                {

                    NotifyG.Error(message);
                }

                modules = revs == null ? null : revs.ToList();
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());

            }
            MainWindow.WaitDialogClose();
            return modules;
        }
        public string AddModule(Module module)
        {
            if (client == null)
            {
                NotifyG.Error("通讯客户端服务为空");
                return string.Empty;
            }
            try
            {
                bool reslut = false;
                string message;
                if (client.AddModule(module, operationID, out reslut, out message))
                {
                    if (storeView != null && storeView.IsHandleCreated)
                        storeView.Close();
                    ShowLoginView();
                }
                if (reslut)
                {
                    // On success the server's message text is itself the return value; failure or
                    // a null client gives an empty string, so callers test for empty.
                    return message;
                }
                else
                {
                    NotifyG.Error(message);
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
                return string.Empty;
            }
        }

        public bool UpdateModule(Module module)
        {
            if (client == null)
            {
                NotifyG.Error("通讯客户端服务为空");
                return false;
            }
            try
            {
                bool reslut = false;
                string message;
                if (client.UpdateModule(module, operationID, out reslut, out message))
                {
                    if (storeView != null && storeView.IsHandleCreated)
                        storeView.Close();
                    ShowLoginView();
                }
                if (reslut)
                {

                    return true;
                }
                else
                {
                    NotifyG.Error(message);
                    return false;
                }
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
                return false;
            }

        }
        /// <summary>
        /// 删除模块
        /// </summary>
        /// <param name="moduleID"></param>
        public bool DelModule(string moduleID)
        {
            if (client == null)
            {
                NotifyG.Error("通讯客户端服务为空");
                return false;
            }
            try
            {
                bool reslut = false;
                string message;
                if (client.DelModule(moduleID, operationID, out reslut, out message))
                {
                    if (storeView != null && storeView.IsHandleCreated)
                        storeView.Close();
                    ShowLoginView();
                }
                if (reslut)
                {
                    return true;
                }
                else
                {
                    NotifyG.Error(message);
                    return false;
                }
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
                return false;
            }

        }
        /// <summary>
        /// 启用，禁用
        /// </summary>
        /// <param name="moduleID"></param>
        /// <param name="enable"></param>
        public bool EnableModule(string moduleID, bool enable)
        {
            if (client == null)
            {
                NotifyG.Error("通讯客户端服务为空");
                return false;
            }
            try
            {
                // Enabling is a read-modify-write: the whole module is fetched, its flag changed
                // and the full object written back. Both inner calls report their own errors and
                // may each open a login window, so one failed toggle can open two.
                SystemD.StoreClient.ServiceReference1.Module module = GetModule(moduleID);
                if (module == null)
                {
                    return false;
                }
                module.Enable = enable;
                return UpdateModule(module);
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
                return false;
            }

        }

        /// <summary>
        /// 增加版本
        /// </summary>
        /// <param name="moduleID"></param>
        /// <param name="version"></param>
        public bool AddVersion(Guid moduleID, Version version)
        {
            if (client == null)
            {
                NotifyG.Error("通讯客户端服务为空");
                return false;
            }
            try
            {
                // Overwrites the caller's version.ModuleID with the argument, which is then sent
                // both as a string and inside the version object.
                version.ModuleID = moduleID;
                bool reslut = false;
                string message;
                if (client.AddVersion(version.ModuleID.ToString(), operationID, version, out reslut, out message))
                {
                    if (storeView != null && storeView.IsHandleCreated)
                        storeView.Close();
                    ShowLoginView();
                }
                if (reslut)
                {
                    return true;
                }
                else
                {
                    NotifyG.Error(message);
                    return false;
                }
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
                return false;
            }
        }

        public List<Version> GetVersions(string moduleID)
        {
            if (client == null)
            {
                NotifyG.Error("通讯客户端服务为空");
                return null;
            }
            List<Version> versions = null;
            try
            {
                MainWindow.WaitDialogShow("请稍等", "努力加载中..");
                bool reslut = false;
                string message;
                Version[] revs;
                if (client.GetVersions(moduleID, operationID, out reslut, out message, out revs))
                {
                    if (storeView != null && storeView.IsHandleCreated)
                        storeView.Close();
                    ShowLoginView();
                }
                if (!reslut)
                {
                    NotifyG.Error(message);
                }

                versions = revs == null ? null : revs.ToList();
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());

            }
            MainWindow.WaitDialogClose();
            return versions;
        }
        /// <summary>
        /// 更新版本
        /// </summary>
        /// <param name="version"></param>
        public bool UpdateVersion(Version version)
        {
            if (client == null)
            {
                NotifyG.Error("通讯客户端服务为空");
                return false;
            }
            try
            {
                bool reslut = false;
                string message;
                // The module ID is taken from the version itself, so version.ModuleID must already
                // be set.
                if (client.UpdateVersion(version.ModuleID.ToString(), operationID, version, out reslut, out message))
                {
                    if (storeView != null && storeView.IsHandleCreated)
                        storeView.Close();
                    ShowLoginView();
                }
                if (reslut)
                {
                    return true;
                }
                else
                {
                    NotifyG.Error(message);
                    return false;
                }
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
                return false;
            }


        }
        /// <summary>
        /// 删除版本
        /// </summary>
        /// <param name="versionID"></param>
        public bool DelVersion(string versionID)
        {
            if (client == null)
            {
                NotifyG.Error("通讯客户端服务为空");
                return false;
            }
            try
            {
                bool reslut = false;
                string message;
                if (client.DelVersion(operationID, versionID, out reslut, out message))
                {
                    if (storeView != null && storeView.IsHandleCreated)
                        storeView.Close();
                    ShowLoginView();
                }
                if (reslut)
                {
                    return true;
                }
                else
                {
                    NotifyG.Error(message);
                    return false;
                }
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
                return false;
            }


        }


        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="targetFileName"></param>
        public bool UpLoadFile(string filePath, string targetFileName, Module moduleInfo, Version version)
        {
            if (client == null)
            {
                NotifyG.Error("通讯客户端服务为空");
                return false;
            }
            try
            {
                // Opens the file read-only; a missing or locked file throws, and the exception is
                // reported in the catch below.
                using (System.IO.FileStream fs = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    //限制传输20M
                    if (fs.Length > 20 * 1024 * 1024)
                    {
                        // Integer division truncates, so a rejected 21,500,000-byte file is
                        // reported as 20M (21,500,000 / 1024 = 20,996, then / 1024 = 20).
                        NotifyG.Error(string.Format("上传文件大>20M,当前文件大小{0}M", fs.Length / 1024 / 1024));
                        return false;
                    }

                    // The handler is subscribed before the upload call so that reads of the
                    // wrapped stream report progress from the first byte.
                    using (StreamWithProgress progressStream = new StreamWithProgress(fs))
                    {
                        progressStream.ProgressChanged += UploadStreamWithProgress_ProgressChanged;
                        clientUpLoad = new StoreServiceClient();
                        bool result = false;
                        string message;
                        // The full length is sent separately as the declared size, and the
                        // wrapping stream supplies the data.
                        if (clientUpLoad.UpLoadFile(targetFileName, fs.Length, operationID, progressStream, out result, out message))
                        {
                            if (storeView != null && storeView.IsHandleCreated)
                                storeView.Close();
                            ShowLoginView();
                        }

                        if (result)
                        {
                            return true;
                        }
                        else
                        {
                            NotifyG.Error(message);
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
                return false;
            }
            finally
            {
                // Runs on every path, including after success and after the progress handler has
                // already closed this client.
                clientUpLoad?.Abort();
            }


        }

        /// <summary>
        /// 用来下载文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="fileSize"></param>
        public System.IO.Stream DownLoadFile(string fileName, out long fileSize)
        {
            // Set first so the size stays 0 when the client is null or the call throws.
            fileSize = 0;
            if (client == null)
            {
                NotifyG.Error("通讯客户端服务为空");
                return null;
            }

            try
            {
                bool isOutTime = false, success = false;
                string message;
                System.IO.Stream stream;

                // The return value is the file size; here the out isOutTime flag, not the return
                // value, triggers the login window.
                fileSize = client.DownLoadFile(fileName, operationID, out isOutTime, out success, out message, out stream);
                if (isOutTime)
                {
                    if (storeView != null && storeView.IsHandleCreated)
                        storeView.Close();
                    ShowLoginView();
                }
                if (!success)
                {
                    NotifyG.Error(message);
                }
                // The stream is returned even when success is false and is not disposed here, so
                // the caller must check for null and dispose it.
                return stream;
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
                return null;
            }


        }


        #endregion


        /// <summary>
        /// Raised during UpLoadFile with a whole percentage computed from bytes read.
        /// </summary>
        public event EventHandler<ProgressEventArgs> ProgressChanged;
        private void UploadStreamWithProgress_ProgressChanged(object sender, StreamWithProgress.ProgressChangedEventArgs e)
        {
            try
            {
                // A zero length closes the upload client instead of reporting progress, which also
                // keeps the division below from dividing by zero.
                if (e.Length == 0)
                {
                    clientUpLoad.Close();
                    return;
                }

                // Example: 5,242,880 bytes read of 20,971,520 gives 524,288,000 / 20,971,520 = 25;
                // multiplying before dividing keeps the integer result from collapsing to 0.
                ProgressChanged?.Invoke(this,
                    new ProgressEventArgs(Convert.ToInt32((e.BytesRead * 100) / e.Length)));
            }
            catch { }

        }

        #region 禁用
        /// <summary>
        /// Each call opens another non-modal login window, so several failing calls in a row can
        /// leave several open.
        /// </summary>
        public void ShowLoginView()
        {
            new LoginView().Show();
        }
        #endregion
    }
}
