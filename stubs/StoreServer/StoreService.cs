// 商店服务器替身 (真正的商店服务器无法获得): 只按商店插件的调用 (Reference.cs、Store.cs 及其界面) 写成的 WCF 服务。
// 会话按 OperationID (未知或过期 → IsOutTime); 用户 (登录核对密码, 注册后待管理员审核, 注册频率); 模块; 版本;
// 文件按其 FileName 存放在数据文件夹下。用户、模块与版本只在内存中。
using AT.SystemD.StoreClient.ServiceReference1;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
using Version = AT.SystemD.StoreClient.ServiceReference1.Version;

namespace AT.StoreServer
{
    /// <summary>
    /// 服务器端契约: 与插件的 IStoreService 同名、同命名空间, 只有同步操作
    /// </summary>
    [ServiceContract(Name = "IStoreService", Namespace = "http://tempuri.org/")]
    public interface IStoreService
    {
        [OperationContract] LoginResult Login(LoginPara request);
        [OperationContract] ResultBase LoginOut(ParaBase request);
        [OperationContract] ResultBase RegisterUser(UserPara request);
        [OperationContract] bool? RegisterFrequencyOut();
        [OperationContract] UserResult GetCurrentUser(ParaBase request);
        [OperationContract] ResultBase UpdateUser(UserPara request);
        [OperationContract] ResultBase DelUser(UserIDPara request);
        [OperationContract] ModelResult GetModule(ModuleIDPara request);
        [OperationContract] ModelsResult GetModules(ParaBase request);
        [OperationContract] ModelsResult GetModuleAll(ParaBase request);
        [OperationContract] ResultBase AddModule(ModulePara request);
        [OperationContract] ResultBase UpdateModule(ModulePara request);
        [OperationContract] ResultBase DelModule(ModuleIDPara request);
        [OperationContract] ResultBase AddVersion(VersionPara request);
        [OperationContract] VersionResult GetVersion(VersionIDPara request);
        [OperationContract] VersionsResult GetVersions(ModuleIDPara request);
        [OperationContract] ResultBase UpdateVersion(VersionPara request);
        [OperationContract] ResultBase DelVersion(VersionIDPara request);
        [OperationContract] ResultBase UpLoadFile(UpFilePara request);
        [OperationContract] DownFileResult DownLoadFile(FileNamePara request);
    }

    /// <summary>
    /// 商店服务
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class StoreService : IStoreService
    {
        class Account { public User User; public string Password; public bool Approved; }
        class Session { public Guid UserID; public DateTime LastUse; }

        readonly object sync = new object();
        readonly List<Account> accounts = new List<Account>();
        readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
        readonly List<KeyValuePair<string, DateTime>> registrations = new List<KeyValuePair<string, DateTime>>();
        readonly List<Module> modules = new List<Module>();
        readonly List<Version> versions = new List<Version>();
        readonly string folder;

        /// <summary>
        /// 会话多久不用即过期
        /// </summary>
        public TimeSpan SessionTimeout { get; set; } = TimeSpan.FromMinutes(30);
        /// <summary>
        /// 同一地址两次注册的最短间隔
        /// </summary>
        public TimeSpan RegisterInterval { get; set; } = TimeSpan.FromHours(1);

        /// <param name="folder">上传文件的存放文件夹</param>
        public StoreService(string adminName, string adminPassword, string folder)
        {
            accounts.Add(new Account { User = new User { Id = Guid.NewGuid(), Name = adminName, IsAdmin = true }, Password = adminPassword, Approved = true });
            this.folder = folder;
        }

        /// <summary>
        /// 在 http://127.0.0.1:端口/StoreService 上打开服务 (basicHttpBinding, 流式传输)
        /// </summary>
        public ServiceHost Open(int port)
        {
            var host = new ServiceHost(this, new Uri($"http://127.0.0.1:{port}/StoreService"));
            var binding = new BasicHttpBinding { TransferMode = TransferMode.Streamed, MaxReceivedMessageSize = 100L * 1024 * 1024, MaxBufferSize = 10 * 1024 * 1024, ReaderQuotas = XmlDictionaryReaderQuotas.Max };
            host.AddServiceEndpoint(typeof(IStoreService), binding, "");
            host.Open();
            return host;
        }

        /// <summary>
        /// 审核注册的用户
        /// </summary>
        public bool Approve(string name)
        {
            lock (sync)
            {
                var a = accounts.Find(p => p.User.Name == name);
                if (a != null) a.Approved = true;
                return a != null;
            }
        }

        #region 用户
        public LoginResult Login(LoginPara request)
        {
            lock (sync)
            {
                var r = new LoginResult();
                var a = accounts.Find(p => p.User.Name == request.UserName);
                if (a == null || a.Password != request.UserPassword)
                    r.Message = "用户名或密码错误";
                else if (!a.Approved)
                    r.Message = "帐号待管理员审核";
                else
                {
                    r.OperationID = Guid.NewGuid().ToString("N");
                    sessions[r.OperationID] = new Session { UserID = a.User.Id, LastUse = DateTime.Now };
                    r.IsSuccess = true;
                }
                return r;
            }
        }

        public ResultBase LoginOut(ParaBase request) => Run<ResultBase>(request.OperationID, (a, r) => sessions.Remove(request.OperationID));

        public ResultBase RegisterUser(UserPara request)
        {
            lock (sync)
            {
                var r = new ResultBase();
                var u = request.User;
                if (string.IsNullOrWhiteSpace(u?.Name) || string.IsNullOrEmpty(u.Password))
                    r.Message = "用户名和密码不能为空";
                else if (accounts.Exists(p => p.User.Name == u.Name))
                    r.Message = "用户名已存在:" + u.Name;
                else
                {
                    accounts.Add(new Account { User = new User { Id = Guid.NewGuid(), Name = u.Name, RegisterCPUID = u.RegisterCPUID }, Password = u.Password });
                    registrations.Add(new KeyValuePair<string, DateTime>(Address(), DateTime.Now));
                    Console.WriteLine("注册待审核: " + u.Name);
                    r.IsSuccess = true;
                    r.Message = "注册成功,待管理员审核";
                }
                return r;
            }
        }

        /// <summary>
        /// 这个地址在注册间隔内是否已注册过
        /// </summary>
        public bool? RegisterFrequencyOut()
        {
            lock (sync)
            {
                var address = Address();
                return registrations.Exists(p => p.Key == address && DateTime.Now - p.Value < RegisterInterval);
            }
        }

        public UserResult GetCurrentUser(ParaBase request) => Run<UserResult>(request.OperationID, (a, r) => r.UserInfo = a.User);

        public ResultBase UpdateUser(UserPara request) => Run<ResultBase>(request.OperationID, (a, r) =>
        {
            var target = accounts.Find(p => p.User.Id == request.User?.Id);
            if (target == null)
                Fail(r, "用户不存在");
            else if (target != a && !a.User.IsAdmin)
                Fail(r, "无权修改其他用户");
            else if (string.IsNullOrWhiteSpace(request.User.Name) || accounts.Exists(p => p != target && p.User.Name == request.User.Name))
                Fail(r, "用户名为空或已存在:" + request.User.Name);
            else
            {
                target.User.Name = request.User.Name;
                if (!string.IsNullOrEmpty(request.User.Password)) target.Password = request.User.Password;
            }
        });

        public ResultBase DelUser(UserIDPara request) => Run<ResultBase>(request.OperationID, (a, r) =>
        {
            var target = accounts.Find(p => p.User.Id.ToString() == request.UserID);
            if (target == null)
                Fail(r, "用户不存在");
            else if (target != a && !a.User.IsAdmin)
                Fail(r, "无权删除其他用户");
            else
            {
                accounts.Remove(target);
                foreach (var key in sessions.Where(p => p.Value.UserID == target.User.Id).Select(p => p.Key).ToList())
                    sessions.Remove(key);
            }
        });
        #endregion

        #region 模块
        public ModelResult GetModule(ModuleIDPara request) => Run<ModelResult>(request.OperationID, (a, r) =>
        {
            r.Module = modules.Find(p => p.Id.ToString() == request.ModuleID);
            if (r.Module == null) Fail(r, "模块不存在");
        });

        public ModelsResult GetModules(ParaBase request) => Run<ModelsResult>(request.OperationID, (a, r) => r.Modules = modules.Where(p => p.Enable).ToArray());

        public ModelsResult GetModuleAll(ParaBase request) => Run<ModelsResult>(request.OperationID, (a, r) => r.Modules = modules.ToArray());

        public ResultBase AddModule(ModulePara request) => Run<ResultBase>(request.OperationID, (a, r) =>
        {
            var m = request.Module;
            if (string.IsNullOrWhiteSpace(m?.Name) || modules.Exists(p => p.Name == m.Name))
            {
                Fail(r, "模块名称为空或已存在:" + m?.Name);
                return;
            }
            m.Id = Guid.NewGuid();
            if (string.IsNullOrEmpty(m.DeveloperID)) m.DeveloperID = a.User.Id.ToString();
            modules.Add(m);
            r.Message = m.Id.ToString();
        });

        public ResultBase UpdateModule(ModulePara request) => Run<ResultBase>(request.OperationID, (a, r) =>
        {
            var i = modules.FindIndex(p => p.Id == request.Module?.Id);
            if (i < 0)
                Fail(r, "模块不存在");
            else if (modules.Exists(p => p.Id != request.Module.Id && p.Name == request.Module.Name))
                Fail(r, "模块名称已存在:" + request.Module.Name);
            else
                modules[i] = request.Module;
        });

        public ResultBase DelModule(ModuleIDPara request) => Run<ResultBase>(request.OperationID, (a, r) =>
        {
            if (modules.RemoveAll(p => p.Id.ToString() == request.ModuleID) == 0)
                Fail(r, "模块不存在");
            versions.RemoveAll(p => p.ModuleID.ToString() == request.ModuleID);
        });
        #endregion

        #region 版本
        public ResultBase AddVersion(VersionPara request) => Run<ResultBase>(request.OperationID, (a, r) =>
        {
            var v = request.Version;
            if (!modules.Exists(p => p.Id.ToString() == request.ModuleID))
                Fail(r, "模块不存在");
            else if (string.IsNullOrWhiteSpace(v?.Name) || versions.Exists(p => p.ModuleID.ToString() == request.ModuleID && p.Name == v.Name))
                Fail(r, "版本为空或已存在:" + v?.Name);
            else
            {
                v.Id = Guid.NewGuid();
                v.ModuleID = Guid.Parse(request.ModuleID);
                v.CreatedOn = DateTime.Now;
                versions.Add(v);
            }
        });

        public VersionResult GetVersion(VersionIDPara request) => Run<VersionResult>(request.OperationID, (a, r) =>
        {
            r.Version = versions.Find(p => p.Id.ToString() == request.VersionID);
            if (r.Version == null) Fail(r, "版本不存在");
        });

        public VersionsResult GetVersions(ModuleIDPara request) =>
            Run<VersionsResult>(request.OperationID, (a, r) => r.Versions = versions.Where(p => p.ModuleID.ToString() == request.ModuleID).ToArray());

        public ResultBase UpdateVersion(VersionPara request) => Run<ResultBase>(request.OperationID, (a, r) =>
        {
            var i = versions.FindIndex(p => p.Id == request.Version?.Id);
            if (i < 0)
            {
                Fail(r, "版本不存在");
                return;
            }
            request.Version.CreatedOn = versions[i].CreatedOn;
            versions[i] = request.Version;
        });

        public ResultBase DelVersion(VersionIDPara request) => Run<ResultBase>(request.OperationID, (a, r) =>
        {
            if (versions.RemoveAll(p => p.Id.ToString() == request.VersionID) == 0) Fail(r, "版本不存在");
        });
        #endregion

        #region 文件
        /// <summary>
        /// 存入文件; 收到的字节数须等于 FileSize
        /// </summary>
        public ResultBase UpLoadFile(UpFilePara request)
        {
            string path = null;
            var r = Run<ResultBase>(request.OperationID, (a, res) => path = FilePath(request.FileName, res));
            if (path == null) return r;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var fs = new FileStream(path + ".part", FileMode.Create))
                request.FileStream.CopyTo(fs);
            if (new FileInfo(path + ".part").Length != request.FileSize)
            {
                File.Delete(path + ".part");
                Fail(r, "文件不完整:" + request.FileName);
                return r;
            }
            File.Delete(path);
            File.Move(path + ".part", path);
            return r;
        }

        public DownFileResult DownLoadFile(FileNamePara request)
        {
            string path = null;
            var check = Run<ResultBase>(request.OperationID, (a, res) => path = FilePath(request.FileName, res));
            var r = new DownFileResult { IsOutTime = check.IsOutTime, IsSuccess = check.IsSuccess, Message = check.Message, FileStream = new MemoryStream() };
            if (path != null && !File.Exists(path))
            {
                r.IsSuccess = false;
                r.Message = "文件不存在:" + request.FileName;
            }
            else if (path != null)
            {
                r.FileStream = File.OpenRead(path);
                r.FileSize = r.FileStream.Length;
            }
            return r;
        }

        /// <summary>
        /// 文件名 (以 \ 分隔) 在数据文件夹下的路径; 不能有空段或 ..
        /// </summary>
        string FilePath(string fileName, ResultBase r)
        {
            var parts = (fileName ?? string.Empty).Split('\\', '/');
            if (parts.Any(p => p.Length == 0 || p == "." || p == ".."))
            {
                Fail(r, "文件名无效:" + fileName);
                return null;
            }
            return Path.Combine(folder, Path.Combine(parts));
        }
        #endregion

        /// <summary>
        /// 会话有效时执行 work (会话续期); 未知或过期的 OperationID 给出 IsOutTime
        /// </summary>
        T Run<T>(string operationID, Action<Account, T> work) where T : ResultBase, new()
        {
            lock (sync)
            {
                var r = new T();
                Account a = null;
                if (operationID != null && sessions.TryGetValue(operationID, out var s) && DateTime.Now - s.LastUse <= SessionTimeout)
                {
                    s.LastUse = DateTime.Now;
                    a = accounts.Find(p => p.User.Id == s.UserID);
                }
                if (a == null)
                {
                    if (operationID != null) sessions.Remove(operationID);
                    r.IsOutTime = true;
                    r.Message = "登录已过期,请重新登录";
                    return r;
                }
                r.IsSuccess = true;
                work(a, r);
                return r;
            }
        }

        static void Fail(ResultBase r, string message)
        {
            r.IsSuccess = false;
            r.Message = message;
        }

        /// <summary>
        /// 调用方的地址
        /// </summary>
        static string Address()
        {
            object p = null;
            OperationContext.Current?.IncomingMessageProperties.TryGetValue(RemoteEndpointMessageProperty.Name, out p);
            return (p as RemoteEndpointMessageProperty)?.Address ?? string.Empty;
        }
    }
}
