using AT.Librarys.Container;
using AT.Librarys.Container.Service;
using AT.Shell;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using UIShell.OSGi;

namespace AT.Host
{
    /// <summary>
    /// 启动程序: 注册外壳服务, 启动插件运行时, 打开命令行指定的界面
    /// </summary>
    static class Program
    {
        /// <summary>
        /// 命令 → 打开的界面
        /// </summary>
        static readonly Dictionary<string, Action> Commands = new Dictionary<string, Action>
        {
            ["query"] = () => DS.ShowDataQueryView(),
        };

        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            var notify = new NotifyService();
            ContainerManage.Instance.AddOrUpdate<INotifyService>(null, "通知服务", "通知服务", notify);
            ContainerManage.Instance.AddOrUpdate<IMainWindowService>(null, "主窗口服务", "主窗口服务", new MainWindowService());
            ContainerManage.Instance.AddOrUpdate<IUserService>(null, "用户服务", "用户服务",
                new UserService { CurrentUser = new UserInfo { UserName = "管理员", UserLevel = UserLevel.四级 } });
            ContainerManage.Instance.AddOrUpdate<IProjectService>(null, "工程服务", "工程服务", new ProjectService());

            var runtime = new BundleRuntime(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins"));
            runtime.Start();

            if (args.Length == 0)
            {
                foreach (var bundle in ContainerManage.Instance.GetBundleInfo() ?? new List<BundleInfoView>())
                    Console.WriteLine($"{bundle.SymbolicName}\t{bundle.Name}\t{bundle.Version}\t{bundle.State}");
                runtime.Stop();
                return 0;
            }

            if (!Commands.TryGetValue(args[0], out var open))
            {
                Console.WriteLine("未知命令: " + args[0] + ", 可用: " + string.Join(" ", Commands.Keys));
                return 1;
            }

            // 在消息循环中打开界面, 所有窗口关闭后退出
            var context = new ApplicationContext();
            var timer = new Timer { Interval = 500 };
            timer.Tick += (s, e) =>
            {
                if (open != null)
                {
                    var action = open;
                    open = null;
                    action();
                }
                else if (Application.OpenForms.Count == 0)
                {
                    context.ExitThread();
                }
            };
            timer.Start();
            Application.Run(context);
            runtime.Stop();
            return 0;
        }
    }
}
