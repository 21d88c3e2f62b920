/*
 * Registers the shell services in the container under fixed names, then starts a plugin runtime
 * over the host program's built plugin folder. The static constructor does this once per test
 * process on first use of TestHost. Tests then read the same Notify, User and Project instances.
 * Parallel test runs are turned off for the assembly because the container, the runtime and the
 * current directory are shared.
 */
using AT.Librarys.Container;
using AT.Librarys.Container.Service;
using AT.Shell;
using System;
using System.IO;
using UIShell.OSGi;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AT.Tests
{
    /// <summary>
    /// 像启动程序一样注册外壳替身服务并在启动程序的插件文件夹上启动插件运行时(整个测试程序集只做一次)
    /// </summary>
    static class TestHost
    {
        /// <summary>
        /// Tests read Notify.Lines to check what was reported, so this one instance is shared by
        /// every test.
        /// </summary>
        public static readonly NotifyService Notify = new NotifyService();
        public static readonly UserService User = new UserService { CurrentUser = new UserInfo { UserName = "测试员", UserLevel = UserLevel.四级 } };
        public static readonly ProjectService Project = new ProjectService { DeviceName = "测试设备" };
        /// <summary>
        /// A new Guid in "N" form gives 32 hex digits with no hyphens, so each run gets its own
        /// temp folder.
        /// </summary>
        public static readonly string WorkDir = Path.Combine(Path.GetTempPath(), "AT.Tests." + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// 启动程序编译出的插件文件夹 examples/Host/bin/(配置)/net48/Plugins
        /// </summary>
        public static readonly string PluginsDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "..", "examples", "Host", "bin", new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name, "net48", "Plugins"));

        /// <summary>
        /// The order matters: every shell service is registered before the runtime starts, so the
        /// services already exist when the plugins load.
        /// </summary>
        static TestHost()
        {
            Directory.CreateDirectory(WorkDir);
            // From here on, relative paths resolve under WorkDir and not the test output folder.
            Environment.CurrentDirectory = WorkDir;
            ContainerManage.Instance.AddOrUpdate<INotifyService>(null, "通知服务", "通知服务", Notify);
            ContainerManage.Instance.AddOrUpdate<IMainWindowService>(null, "主窗口服务", "主窗口服务", new MainWindowService());
            ContainerManage.Instance.AddOrUpdate<IUserService>(null, "用户服务", "用户服务", User);
            ContainerManage.Instance.AddOrUpdate<IProjectService>(null, "工程服务", "工程服务", Project);
            // PluginsDir goes up five folders from the test output folder and reuses its
            // configuration folder name; for example, tests/AT.Tests/bin/Debug/net48 gives
            // examples/Host/bin/Debug/net48/Plugins.
            new BundleRuntime(PluginsDir).Start();
        }

        /// <summary>
        /// 确保外壳服务已注册
        /// </summary>
        public static void Init() { }

        /// <summary>
        /// 最近一条通知
        /// </summary>
        public static string LastLine => Notify.Lines.Count == 0 ? null : Notify.Lines[Notify.Lines.Count - 1];
    }
}
