/*
 * Console host. It registers the shell services in ContainerManage, starts the plugin runtime on
 * the Plugins folder beside the executable, and then runs the one command named by the first
 * argument. With no arguments it prints the loaded bundles and returns 0. An unknown command
 * prints the known names and returns 1. Otherwise a WinForms timer runs the chosen action once
 * inside the message loop and ends the loop when no form is open, after which the runtime stops.
 * Several commands first call RunScript, which registers a PLC, robot and station under fixed
 * names and runs ScriptStation against them.
 */
using AT.Devices;
using AT.Librarys.Container;
using AT.Librarys.Container.Device;
using AT.Librarys.Container.Service;
using AT.Librarys.Container.Station;
using AT.Librarys.Container.Toolkit.Communication;
using AT.Librarys.Container.Toolkit.Vision;
using AT.Shell;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
            ["query"] = () => { RunScript(); DS.ShowDataQueryView(); },
            ["script"] = RunScript,
            ["product"] = () => DS.ProductModelService.ShowEditView(),
            ["debug"] = () => { RunScript(); DS.ShowDebugView("01撕膜区入料定位"); },
            ["station"] = () =>
            {
                RunScript();
                var station = DS.Get<IPositionStation>("01撕膜区入料定位");
                // RunScript registers only the PLC, robot and station, so the station's window is
                // added here under IWindowImage before its view opens.
                ContainerManage.Instance.AddOrUpdate<IWindowImage>(null, station.WindowImage.InstanceName, station.WindowImage.ModuleName, station.WindowImage);
                DS.ShowStationView(station.InstanceName);
            },
            ["log"] = () => DS.ShowLogView(),
            ["setting"] = () => DS.ShowSettingView(),
            ["about"] = () => DS.ShowAboutView(),
            ["name"] = () => { var dialog = new AT.Librarys.Container.View.InputNameDialog(); if (dialog.ShowDialog() == DialogResult.OK) Console.WriteLine("名称: " + dialog.InputName); },
            ["sn"] = () => { var dialog = new AT.Librarys.Container.View.InputSnDialog(); if (dialog.ShowDialog() == DialogResult.OK) Console.WriteLine("条码: " + dialog.InputSn); },
            ["property"] = () => new AT.Librarys.Container.View.PropertyView { Para = DS.Config }.Show(),
            ["store"] = () => DS.StoreService.ShowStoreView(),
        };

        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            var notify = new NotifyService();
            ContainerManage.Instance.AddOrUpdate<INotifyService>(null, "通知服务", "通知服务", notify);
            ContainerManage.Instance.AddOrUpdate<IMainWindowService>(null, "主窗口服务", "主窗口服务", new MainWindowService());
            // A fixed current user is registered, so this host never asks for a login.
            ContainerManage.Instance.AddOrUpdate<IUserService>(null, "用户服务", "用户服务",
                new UserService { CurrentUser = new UserInfo { UserName = "管理员", UserLevel = UserLevel.四级 } });
            ContainerManage.Instance.AddOrUpdate<IProjectService>(null, "工程服务", "工程服务", new ProjectService());

            // The services above are registered before Start, so they are already in the container
            // while the bundles start.
            var runtime = new BundleRuntime(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins"));
            runtime.Start();

            if (args.Length == 0)
            {
                foreach (var bundle in ContainerManage.Instance.GetBundleInfo() ?? new List<BundleInfoView>())
                    Console.WriteLine($"{bundle.SymbolicName}\t{bundle.Name}\t{bundle.Version}\t{bundle.State}");
                runtime.Stop();
                return 0;
            }

            // The dictionary uses the default case-sensitive comparer, so "Query" counts as an
            // unknown command.
            if (!Commands.TryGetValue(args[0], out var open))
            {
                Console.WriteLine("未知命令: " + args[0] + ", 可用: " + string.Join(" ", Commands.Keys));
                runtime.Stop();
                return 1;
            }

            // 在消息循环中打开界面, 所有窗口关闭后退出
            var context = new ApplicationContext();
            // The first tick runs the action about half a second after the loop starts; later
            // ticks check every 500 ms whether any form is still open.
            var timer = new Timer { Interval = 500 };
            timer.Tick += (s, e) =>
            {
                if (open != null)
                {
                    // open is cleared before the action runs because a modal dialog inside it
                    // keeps pumping timer ticks; without this the action would run again on the
                    // next tick.
                    var action = open;
                    open = null;
                    action();
                }
                else if (Application.OpenForms.Count == 0)
                {
                    // Example: "script" opens no form, so the loop ends on the tick after it runs;
                    // "log" keeps the loop running until its window closes.
                    context.ExitThread();
                }
            };
            timer.Start();
            // The context has no main form, so closing a form does not end the loop; only
            // ExitThread in the tick does.
            Application.Run(context);
            runtime.Stop();
            return 0;
        }

        /// <summary>
        /// 脚本宿主的部分: 以脚本查找的名称注册设备替身, PLC 置 D9004 = 1 (触发),
        /// 像程序一样运行工作区脚本 (Constructor, 然后 Execute), 打印脚本写给 PLC 的寄存器
        /// </summary>
        static void RunScript()
        {
            // The instance names must match what the script and the debug and station commands
            // look up, such as 01撕膜区入料定位.
            var plc = new CommPLC { InstanceName = "前段PLC", ModuleName = nameof(CommPLC) };
            var robot = new RobotClient { InstanceName = "撕膜区机器人", ModuleName = nameof(RobotClient) };
            var window = new WindowImage { InstanceName = "01撕膜区入料定位窗体", ModuleName = nameof(WindowImage), PixelEquivalent = 0.05 };
            var camera = new GrabImage { InstanceName = "01撕膜区入料相机", ModuleName = nameof(GrabImage), WindowImage = window, Part = new CPointAngle(212.5, 347.25, 15) };
            var station = new PositionStation { InstanceName = "01撕膜区入料定位", StationName = "01撕膜区入料定位", ModuleName = nameof(PositionStation), GrabImage = camera, WindowImage = window };
            ContainerManage.Instance.AddOrUpdate<ICommPLC>(null, plc.InstanceName, plc.ModuleName, plc);
            ContainerManage.Instance.AddOrUpdate<ITCPClient>(null, robot.InstanceName, robot.ModuleName, robot);
            ContainerManage.Instance.AddOrUpdate<IPositionStation>(null, station.InstanceName, station.ModuleName, station);

            plc.Connect();
            plc.Write(CommDataType.Int16, "D9004", "1");
            // Counts the writes so far, including the D9004 trigger, so that only the script's own
            // writes are printed below.
            var start = plc.Written.Count;

            var script = new ScriptStation();
            Console.WriteLine("Constructor: " + script.Constructor());
            // A null result from Execute prints the word null instead of throwing.
            Console.WriteLine("Execute: " + (script.Execute()?.ToString() ?? "null"));
            foreach (var line in plc.Written.Skip(start))
                Console.WriteLine("PLC写入 " + line);
        }
    }
}
