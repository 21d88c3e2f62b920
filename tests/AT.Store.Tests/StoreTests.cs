/*
 * Drives the store client plugin end to end against a real store server in the same process.
 * StoreHost's static constructor runs once for the assembly: it picks a free local port, publishes
 * it in AT_STORE_PORT, opens the server on it with an admin/admin account, copies the plugin files
 * into a plugin folder and installs it through DS.Container. Each test triggers that with
 * StoreHost.Init, then works the WinForms views by finding controls by name, clicking buttons and
 * pumping messages with Pump until a condition holds. Dispose closes every open form afterwards.
 * Users, modules and versions persist on the shared server between tests.
 */
extern alias server;
using AT.Librarys.Container;
using AT.Librarys.Container.Service;
using AT.Service.StoreClient.Control;
using AT.Service.StoreClient.Model;
using AT.Service.StoreClient.View;
using AT.SystemD.StoreClient.ServiceReference1;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Version = AT.SystemD.StoreClient.ServiceReference1.Version;

namespace AT.Tests
{
    /// <summary>
    /// 商店服务器替身 (空闲的本机端口) 与按启动程序方式安装的商店插件, 整个测试程序集只做一次
    /// </summary>
    static class StoreHost
    {
        /// <summary>
        /// One server for the whole test run; any state a test leaves on it, such as users, modules
        /// or the session timeout, is seen by the tests that follow.
        /// </summary>
        public static readonly server::AT.StoreServer.StoreService Server;
        public static readonly string BundleFolder = Path.Combine(TestHost.WorkDir, "Plugins", "AT.Service.StoreClient");

        static StoreHost()
        {
            TestHost.Init();
            // Binding to port 0 lets the system choose a free port; the listener is stopped at
            // once so the server can take that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // Clients created after this point connect to this port;
            // FailedCallKeepsCallersSynchronizationContext relies on this by changing the variable
            // around constructing one client.
            Environment.SetEnvironmentVariable("AT_STORE_PORT", port.ToString());
            Server = new server::AT.StoreServer.StoreService("admin", "admin", Path.Combine(TestHost.WorkDir, "StoreData"));
            Server.Open(port);

            // 插件文件夹: 程序集、SharpZipLib 与 Manifest.xml (文件夹名与程序集同名)
            Directory.CreateDirectory(BundleFolder);
            // The folder is named after the assembly, and SharpZipLib is copied alongside it as
            // the plugin's dependency, all taken from the test output folder.
            foreach (var file in new[] { "AT.Service.StoreClient.dll", "ICSharpCode.SharpZipLib.dll", "Manifest.xml" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(BundleFolder, file), true);
            // Installing the plugin is what registers the Store service checked in
            // StartRegistersStoreUnderBundleName.
            DS.Container.InstallPlugin(BundleFolder);
        }

        /// <summary>
        /// Calling this empty method makes sure the static constructor has run, once for the whole
        /// run, before a test uses the server.
        /// </summary>
        public static void Init() { }
    }

    public class StoreTests : IDisposable
    {
        public StoreTests()
        {
            StoreHost.Init();
        }

        /// <summary>
        /// 关闭测试打开的窗口
        /// </summary>
        public void Dispose()
        {
            // OpenForms changes as forms close, so a copy is iterated.
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                form.Close();
            // Waits until the forms are really gone, so the next test starts with none open.
            Pump(() => Application.OpenForms.Count == 0);
        }

        static Store Store => DS.StoreService as Store;

        /// <summary>
        /// 处理界面消息直到条件成立 (最多 20 秒)
        /// </summary>
        static void Pump(Func<bool> done)
        {
            // Pump returns quietly after 20 seconds, so callers assert the condition again
            // afterwards.
            var end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// The search is recursive; Single throws if the name is missing or appears twice.
        /// </summary>
        static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

        static T Open<T>() where T : Form
        {
            Pump(() => Application.OpenForms.OfType<T>().Any());
            // Last picks the newest form of that type when older ones are still open.
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>
        /// 以管理员登录并打开商店窗口
        /// </summary>
        static StoreView ShowStore()
        {
            Assert.True(Store.Login("admin", "admin"));
            Store.ShowStoreView();
            return Open<StoreView>();
        }

        /// <summary>
        /// 在消息框中点 "是" (Mono 的消息框按钮)
        /// </summary>
        static void Yes(Form form) => form.Controls.OfType<Button>().First(b => b.Text == "Yes").PerformClick();

        /// <summary>
        /// Selecting a cell in the row whose bound Module has that name makes it the current row
        /// that the buttons act on; First throws if no row matches.
        /// </summary>
        static void Select(DataGridView grid, string name) =>
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => ((Module)r.DataBoundItem).Name == name).Cells[0];

        /// <summary>
        /// 给模块添加一个版本并上传其文件
        /// </summary>
        static Version AddVersion(Module module, string name, byte[] data)
        {
            var file = Path.Combine(TestHost.WorkDir, module.Name + name + ".zip");
            File.WriteAllBytes(file, data);
            // The stored path is 代码\Service\<module>\<version>\<module>.zip, with backslashes.
            var version = new Version { Name = name, Enable = true, ExecuteCodeFileName = "代码\\Service\\" + module.Name + "\\" + name + "\\" + module.Name + ".zip" };
            // The file is uploaded before the version record is added.
            Assert.True(Store.UpLoadFile(file, version.ExecuteCodeFileName, module, version));
            Assert.True(Store.AddVersion(module.Id, version));
            // The version is read back from the server so it carries the Id the server assigned.
            return Store.GetVersions(module.Id.ToString()).Single(p => p.Name == name);
        }

        [Fact]
        public void StartRegistersStoreUnderBundleName()
        {
            Assert.IsType<Store>(DS.StoreService);
            // The service is registered under the bundle name "商店".
            Assert.Same(DS.StoreService, DS.Container.Get<IStoreService>("商店"));
        }

        [Fact]
        public void ShowStoreViewOpensLoginThenStore()
        {
            // Logging out first makes ShowStoreView open the login window instead of the store.
            Store.LoginOut();
            Store.ShowStoreView();
            var login = Open<LoginView>();
            Find<TextBox>(login, "teUserName").Text = "admin";
            Find<TextBox>(login, "tePassword").Text = "admin";
            Find<Button>(login, "btnLogin").PerformClick();

            var view = Open<StoreView>();
            Pump(() => login.IsDisposed);
            Assert.True(login.IsDisposed);
            var tabs = Find<TabControl>(view, "xtraTabControlStore");
            // The third tab's text starts with a space and is compared exactly.
            Assert.Equal(new[] { "个人", "商店模块", " 已安装" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            // The store opens on the module tab, index 1.
            Assert.Equal(1, tabs.SelectedIndex);
        }
    
        [Fact]
        public void AccountThroughLoginViewAndUserCtl()
        {
            Store.LoginOut();
            Store.ShowStoreView();
            var login = Open<LoginView>();
            // 已存在的用户名: 服务器拒绝, 报告服务器的消息
            Assert.False(Store.RegisterUser(new User { Name = "admin", Password = "123" }));
            Assert.Equal("错误|用户名已存在:admin", TestHost.LastLine);
            Find<TextBox>(login, "teUserName").Text = "张三";
            Find<TextBox>(login, "tePassword").Text = "123";
            Find<Button>(login, "btnRegister").PerformClick();
            Assert.Equal("信息|注册成功,待管理审核后便可以登录", TestHost.LastLine);
            Find<Button>(login, "btnRegister").PerformClick();
            // A second registration from the same source within the hour is refused.
            Assert.Equal("错误|注册频率过高,1小时内只能注册一个帐号", TestHost.LastLine);
            Find<Button>(login, "btnLogin").PerformClick();
            // Until approved, login is refused with an alarm rather than an error.
            Assert.Equal("报警|帐号待管理员审核", TestHost.LastLine);

            // Approval is done on the server directly, since the client has no step for it here.
            StoreHost.Server.Approve("张三");
            Find<TextBox>(login, "tePassword").Text = "321";
            Find<Button>(login, "btnLogin").PerformClick();
            Assert.Equal("报警|用户名或密码错误", TestHost.LastLine);
            Find<TextBox>(login, "tePassword").Text = "123";
            Find<Button>(login, "btnLogin").PerformClick();
            var view = Open<StoreView>();
            // A successful login disposes the login window.
            Assert.True(login.IsDisposed);

            // 个人: 改名与密码
            Find<TabControl>(view, "xtraTabControlStore").SelectedIndex = 0;
            var user = Find<UserCtl>(view, "userCtl1");
            // Waits until the control has loaded the current user's name before editing it.
            Pump(() => Find<TextBox>(user, "teUserName").Text == "张三");
            Find<TextBox>(user, "teUserName").Text = "李四";
            Find<TextBox>(user, "tePassword").Text = "456";
            Find<Button>(user, "btnSave").PerformClick();
            Assert.True(user.IsSave);
            Assert.Equal("李四", Store.GetCurrentUser().Name);
            Find<Button>(user, "btnLoginOut").PerformClick();
            // Logging out clears OperationID and closes the store window.
            Assert.Equal("", Store.OperationID);
            Assert.True(view.IsDisposed);
            Assert.True(Store.Login("李四", "456"));

            // 删除帐号后不能再登录
            Store.ShowStoreView();
            view = Application.OpenForms.OfType<StoreView>().Last();
            Find<TabControl>(view, "xtraTabControlStore").SelectedIndex = 0;
            user = Find<UserCtl>(view, "userCtl1");
            Pump(() => Find<TextBox>(user, "teUserName").Text == "李四");
            // Deleting asks for confirmation, and the only dialog seen is the one titled "提示"; Yes
            // confirms it.
            Assert.Equal(new[] { "提示" }, Dialogs.Run(() => Find<Button>(user, "btnDelete").PerformClick(), Yes));
            Assert.Equal("", Store.OperationID);
            Assert.True(view.IsDisposed);
            Assert.False(Store.Login("李四", "456"));
        }

        [Fact]
        public void ModulesThroughModuleCtlAndModuleView()
        {
            var view = ShowStore();
            var ctl = Find<ModuleCtl>(view, "moduleCtl1");
            var grid = Find<DataGridView>(ctl, "gridModule");
            // The grid gets its DataSource once the modules have been loaded.
            Pump(() => grid.DataSource != null);
            // Add opens a modal dialog; Dialogs.Run fills and saves it while it is shown.
            Dialogs.Run(() => Find<Button>(ctl, "btnAdd").PerformClick(), f =>
            {
                Find<TextBox>(f, "teName").Text = "模块甲";
                Find<TextBox>(f, "teCategory").Text = "Service";
                Find<Button>(f, "btnSave").PerformClick();
            });
            var a = Store.GetModuleAll().Single(p => p.Name == "模块甲");
            Assert.True(a.Enable);
            // AddModule returns the new Id as a string, which GetModule takes back.
            var b = Store.AddModule(new Module { Name = "模块乙" });
            Assert.Equal(b, Store.GetModule(b).Id.ToString());
            Find<Button>(ctl, "btnRefresh").PerformClick();
            Assert.Contains("模块乙", grid.Rows.Cast<DataGridViewRow>().Select(r => ((Module)r.DataBoundItem).Name));

            // 禁用/启用只改选中的模块; 禁用的不在 GetModules 中
            Select(grid, "模块甲");
            // The button toggles the selected module: the first click disables 模块甲, the second
            // enables it again.
            Find<Button>(ctl, "btnEnable").PerformClick();
            Assert.DoesNotContain(Store.GetModules(), p => p.Name == "模块甲");
            Assert.Contains(Store.GetModuleAll(), p => p.Name == "模块甲");
            Select(grid, "模块甲");
            Find<Button>(ctl, "btnEnable").PerformClick();
            Assert.Contains(Store.GetModules(), p => p.Name == "模块甲");
            // Module 乙 was created without Enable and the toggles left it so, showing only the
            // selected row changed.
            Assert.False(Store.GetModule(b).Enable);

            Select(grid, "模块甲");
            Dialogs.Run(() => Find<Button>(ctl, "btnEdit").PerformClick(), f =>
            {
                Find<TextBox>(f, "teNamespace").Text = "AT.Service.A";
                Find<Button>(f, "btnSave").PerformClick();
            });
            Assert.Equal("AT.Service.A", Store.GetModule(a.Id.ToString()).Namespace);

            Select(grid, "模块乙");
            Dialogs.Run(() => Find<Button>(ctl, "btnDelete").PerformClick(), Yes);
            Assert.Null(Store.GetModule(b));
            // Looking up a deleted module gives null and reports "模块不存在".
            Assert.Equal("错误|模块不存在", TestHost.LastLine);
        }

        [Fact]
        public void VersionsFilesAndVersionInfoView()
        {
            Assert.True(Store.Login("admin", "admin"));
            var module = Store.GetModule(Store.AddModule(new Module { Name = "模块丙", Category = "Service", Enable = true }));
            var data = new byte[300000];
            // A fixed seed gives the same 300,000 bytes on every run, and the download is compared
            // byte for byte.
            new Random(1).NextBytes(data);
            var progress = new List<int>();
            EventHandler<ProgressEventArgs> handler = (s, e) => progress.Add(e.Position);
            Store.ProgressChanged += handler;
            var version = AddVersion(module, "1.0.0.0", data);
            Store.ProgressChanged -= handler;
            // The last progress report reaches 100 when the upload completes.
            Assert.Equal(100, progress.Last());

            // 版本界面: 安装 (下载到 分类 文件夹), 保存修改
            var moduleView = new ModuleView { moduleInfo = module, Mode = ViewMode.Edit };
            var view = new VersionInfoView { ModuleView = moduleView, Version = version, Mode = ViewMode.Edit };
            view.Show();
            // Install downloads into a folder named after the module's category, Service, as
            // <module>.zip.
            var local = Path.Combine(Environment.CurrentDirectory, "Service", "模块丙.zip");
            Find<Button>(view, "btnInstall").PerformClick();
            // The download is not finished when the click returns, so the test waits for the full
            // length.
            Pump(() => File.Exists(local) && new FileInfo(local).Length == data.Length);
            Assert.Equal(data, File.ReadAllBytes(local));
            Find<TextBox>(view, "meModify").Text = "修正";
            Find<Button>(view, "btnSave").PerformClick();
            // Saving closes the version view.
            Assert.True(view.IsDisposed);
            Assert.Equal("修正", Store.GetVersions(module.Id.ToString()).Single().Modify);

            Assert.True(Store.DelVersion(version.Id.ToString()));
            Assert.Empty(Store.GetVersions(module.Id.ToString()));

            // 检查插件压缩包: 压缩包旁用户自己的 Manifest.xml 与同名程序集不被覆盖或删除
            var folder = Path.Combine(TestHost.WorkDir, "我的插件");
            Directory.CreateDirectory(Path.Combine(folder, "包"));
            // The package's manifest names AT.Service.StoreClient.dll, the same name as the user's
            // file placed beside the package.
            File.WriteAllText(Path.Combine(folder, "包", "Manifest.xml"), "<Bundle Name=\"模块丁\" SymbolicName=\"AT.Service.Ding\"><Runtime><Assembly Path=\"AT.Service.StoreClient.dll\" /></Runtime></Bundle>");
            var zip = Path.Combine(folder, "模块丁.zip");
            using (var z = ICSharpCode.SharpZipLib.Zip.ZipFile.Create(zip))
            {
                z.BeginUpdate();
                z.Add(Path.Combine(folder, "包", "Manifest.xml"), "Manifest.xml");
                z.Add(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AT.Service.StoreClient.dll"), "AT.Service.StoreClient.dll");
                z.CommitUpdate();
            }
            // These two files, both containing "我的", must survive the check unchanged.
            File.WriteAllText(Path.Combine(folder, "Manifest.xml"), "我的");
            File.WriteAllText(Path.Combine(folder, "AT.Service.StoreClient.dll"), "我的");
            var ding = Store.GetModule(Store.AddModule(new Module { Name = "模块丁", Category = "Service", Enable = true }));
            var check = new VersionInfoView { ModuleView = new ModuleView { moduleInfo = ding, Mode = ViewMode.Edit }, Version = new Version(), Mode = ViewMode.Add };
            check.Show();
            string checkResult = null;
            // CheckVersion is private and is called through reflection; its confirmation dialog is
            // answered Yes, and an empty string means the package passed.
            Dialogs.Run(() => checkResult = (string)typeof(VersionInfoView).GetMethod("CheckVersion", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(check, new object[] { zip }), Yes);
            Assert.Equal("", checkResult);
            // The check fills in the version name, expected to be 1.0.0.0.
            Assert.Equal("1.0.0.0", check.Version.Name);
            Assert.Equal("我的", File.ReadAllText(Path.Combine(folder, "Manifest.xml")));
            Assert.Equal("我的", File.ReadAllText(Path.Combine(folder, "AT.Service.StoreClient.dll")));
            check.Close();

            // 超过 20M 的文件不上传
            var big = Path.Combine(TestHost.WorkDir, "big.zip");
            using (var fs = File.Create(big))
                fs.SetLength(21L * 1024 * 1024);
            Assert.False(Store.UpLoadFile(big, "代码\\big.zip", module, version));
            Assert.Equal("错误|上传文件大>20M,当前文件大小21M", TestHost.LastLine);
        }

        [Fact]
        public void OneClickUpdateDownloadsNewestVersion()
        {
            Assert.True(Store.Login("admin", "admin"));
            // 商店中与本地插件同名的模块 (本地版本 1.0.0.0)
            var module = Store.GetModule(Store.AddModule(new Module { Name = "商店", Category = "Service", Enable = true }));
            AddVersion(module, "0.9.0.0", new byte[] { 9 });
            // 商店中还没有版本的 "容器" 模块不中断更新
            Store.AddModule(new Module { Name = "容器", Category = "容器", Enable = true });
            var form = new Form();
            var ctl = new ModuleInstalledCtl { Dock = DockStyle.Fill };
            form.Controls.Add(ctl);
            form.Show();
            // The grid is bound to a BindingSource over a DataTable; Rows.Find looks rows up by
            // the table's primary key, the module name here.
            var table = (DataTable)((BindingSource)Find<DevExpress.XtraGrid.GridControl>(ctl, "gridInstalled").DataSource).DataSource;
            Func<string> info = () => table.Rows.Find("商店")["信息提示"] as string;
            Find<Button>(ctl, "sbUpdate").PerformClick();
            Pump(() => TestHost.LastLine == "信息|请重启软件,更新完成");
            Assert.Equal("本地是最新", info());

            AddVersion(module, "2.0.0.0", new byte[] { 2 });
            var ten = new byte[100000];
            ten[0] = 10;
            AddVersion(module, "10.0.0.0", ten);
            // Clearing the lines makes Pump wait for this run's completion message, not the one
            // left by the first update.
            TestHost.Notify.Lines.Clear();
            Find<Button>(ctl, "sbUpdate").PerformClick();
            // 下载与等待不在界面线程: 更新期间每次处理界面消息都很快返回
            var longest = TimeSpan.Zero;
            var last = DateTime.Now;
            Pump(() =>
            {
                // Records the longest gap between Pump's checks; a gap of 500 ms or more fails the
                // test.
                if (DateTime.Now - last > longest) longest = DateTime.Now - last;
                last = DateTime.Now;
                return TestHost.LastLine == "信息|请重启软件,更新完成";
            });
            Assert.True(longest < TimeSpan.FromMilliseconds(500), longest.ToString());
            Assert.Equal("已更新至:10.0.0.0", info());
            Assert.Equal(ten, File.ReadAllBytes(Path.Combine(Environment.CurrentDirectory, "Service", "商店.zip")));
        }

        [Fact]
        public void ExpiredSessionClosesStoreAndOpensLogin()
        {
            // 会话过期时的调用: 返回空并报告
            void Expire(Store store)
            {
                // A zero timeout makes the next call find the session expired; it is set back to
                // 30 minutes in finally so later tests can use their sessions.
                StoreHost.Server.SessionTimeout = TimeSpan.Zero;
                try
                {
                    Assert.Null(store.GetModuleAll());
                }
                finally
                {
                    StoreHost.Server.SessionTimeout = TimeSpan.FromMinutes(30);
                }
                Assert.Equal("错误|登录已过期,请重新登录", TestHost.LastLine);
            }

            var view = ShowStore();
            Pump(() => Find<DataGridView>(view, "gridModule").DataSource != null);
            Expire(Store);
            // The expired session closes the open store window and opens a login window.
            Open<LoginView>();
            Assert.True(view.IsDisposed);

            // 从未打开过商店窗口时同样打开登录界面
            var store = new Store();
            Assert.True(store.Login("admin", "admin"));
            var logins = Application.OpenForms.OfType<LoginView>().Count();
            Expire(store);
            Pump(() => Application.OpenForms.OfType<LoginView>().Count() > logins);
            Assert.Equal(logins + 1, Application.OpenForms.OfType<LoginView>().Count());
        }

        [Fact]
        public void FailedCallKeepsCallersSynchronizationContext()
        {
            // 没有服务器的端口: 调用失败后调用线程的同步上下文不变
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var storePort = Environment.GetEnvironmentVariable("AT_STORE_PORT");
            var old = SynchronizationContext.Current;
            var context = new SynchronizationContext();
            Environment.SetEnvironmentVariable("AT_STORE_PORT", port.ToString());
            // The client reads the port when it is constructed, so the variable is put back right
            // after for the other tests.
            var client = new StoreServiceClient();
            Environment.SetEnvironmentVariable("AT_STORE_PORT", storePort);
            // The custom context must still be current after the failed call, and the old one is
            // restored in finally.
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                Assert.ThrowsAny<Exception>(() => client.RegisterFrequencyOut());
                Assert.Same(context, SynchronizationContext.Current);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(old);
            }
        }
    }
}
