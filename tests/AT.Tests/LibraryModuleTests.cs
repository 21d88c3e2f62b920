/*
 * Exercises the container library's helpers through small subclasses of the toolkit, instrument,
 * service and station bases declared below. The tests cover five areas: permissions from the
 * device config applied to WinForms control trees, background deletion of overdue files, type
 * aliases and interface names, replacing instances by name, and [Module] references. Further tests
 * cover notification text formats, default members, instrument limits and finish events. xUnit
 * builds a new instance per test, so the constructor runs TestHost.Init before each one. Tests
 * that change shared host state restore it in finally blocks, so later tests see the original
 * values. That state includes the device config, the current user, container entries and private
 * static fields of DS.
 */
using AT.Librarys.Container;
using AT.Librarys.Container.Config;
using AT.Librarys.Container.Service;
using AT.Librarys.Container.Station;
using AT.Librarys.Container.Toolkit;
using AT.Librarys.Container.Toolkit.Instrument;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AT.Tests
{
    /// <summary>
    /// GetInterfaceTypeAlias&lt;ILibTool&gt; is expected to return this alias text, while
    /// IToolkitBase, which carries no alias, yields null.
    /// </summary>
    [TypeAlias("库工具别名")]
    public interface ILibTool : IToolkitBase { }

    public class LibTool : ToolkitBase<ConfigBase>, ILibTool { }

    public class LibInstrument : InstrumentBase<InstrumentConfigBase>, IToolkitBase { }

    public class LibService : ServiceBase<ConfigBase>, IServiceBase { }

    public class LibPosition : PositionStationBase<ConfigBase>, IStationBase { }

    public class LibScan : ScanCodeStationBase<ConfigBase>, IStationBase { }

    /// <summary>
    /// Tool and Spare carry [Module] but Plain does not; the reference test relies on this split,
    /// because only marked properties are set by InstallOrUpdateRef and listed by GetReference.
    /// </summary>
    public class LibRefStation : StationBase<ConfigBase>, IStationBase
    {
        [Module] public ILibTool Tool { get; set; }
        [Module] public ILibTool Spare { get; set; }
        public ILibTool Plain { get; set; }
    }

    /// <summary>
    /// 设备配置、权限、过期文件、类型名称, 模块基类(配置以外)
    /// </summary>
    public class LibraryModuleTests
    {
        public LibraryModuleTests() { TestHost.Init(); }

        /// <summary>
        /// Polls done up to 100 times with 50 ms sleeps, about 5 seconds in all, then returns one
        /// last evaluation so a condition that turns true during the final sleep still passes.
        /// </summary>
        internal static bool Wait(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
                Thread.Sleep(50);
            return done();
        }

        [Fact]
        public void DeviceConfigPermissionsFollowTheUserLevel()
        {
            // Removes any earlier entry for this station so reruns do not stack duplicates, then
            // adds one rule: at level 二级 the control tagged 保存 is disabled and hidden.
            var config = DS.ConfigService.Read<DeviceServiceConfig>("设备配置", false);
            config.StationPermissionItems.RemoveAll(p => p.StationName == "权限工位");
            config.StationPermissionItems.Add(new StationPermissionItem
            {
                StationName = "权限工位",
                Items = { new UserLevelPermissionItem { UserLevel = UserLevel.二级, PermissionControls = { new PermissionControl { Name = "保存", Enable = false, Vivible = false } } } }
            });
            Assert.True(DS.ConfigService.Save("设备配置", config, false, false));
            // Init must reload the saved file into DS.Config, which the Contains check below
            // proves.
            Assert.True(DS.Init());
            Assert.Contains(DS.Config.StationPermissionItems, p => p.StationName == "权限工位");

            // 配置服务读不到设备配置: 返回 false
            var field = typeof(DS).GetField("configService", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            var service = field.GetValue(null);
            field.SetValue(null, Activator.CreateInstance(service.GetType()));
            try
            {
                Assert.False(DS.Init());
            }
            finally
            {
                field.SetValue(null, service);
                DS.Init();
            }

            // Tree: panel holds inner, run and label, and save sits one level down inside inner so
            // the recursive walk is tested; rules match a control's Tag, and label has none.
            var panel = new Panel();
            var save = new Button { Tag = "保存" };
            var run = new Button { Tag = "运行" };
            var label = new Label();
            var inner = new Panel();
            inner.Controls.Add(save);
            panel.Controls.AddRange(new Control[] { inner, run, label });
            var controls = new List<Control> { panel };
            var user = TestHost.User.CurrentUser;
            try
            {
                // 配置的等级: 只有配置到的控件按配置改变(子控件递归)
                TestHost.User.CurrentUser = new UserInfo { UserName = "二级员", UserLevel = UserLevel.二级 };
                // At 二级, save ends disabled and hidden, while run, which has no rule, stays
                // enabled and visible.
                Assert.True(DS.EnableStationControl(controls, "权限工位", DS.UserService.CurrentUser?.UserLevel));
                Assert.Equal((false, false, true, true), (save.Enabled, save.Visible, run.Enabled, run.Visible));

                // 其他工位没有配置: 不变
                save.Enabled = true;
                // save is reset to enabled first, so if it is still enabled afterwards, nothing
                // was applied for a station without configuration.
                DS.EnableStationControl(controls, "其他工位", UserLevel.二级);
                Assert.True(save.Enabled);

                // 没有用户: 带名称的控件全部禁用
                TestHost.User.CurrentUser = null;
                // With a null level, both tagged buttons are disabled but the untagged label keeps
                // Enabled true.
                DS.EnableStationControl(controls, "权限工位", DS.UserService.CurrentUser?.UserLevel);
                Assert.Equal((false, false, true), (save.Enabled, run.Enabled, label.Enabled));

                // 四级: 全部可用
                TestHost.User.CurrentUser = user;
                // Restoring the host's original user is expected to re-enable both tagged buttons.
                DS.EnableStationControl(controls, "权限工位", DS.UserService.CurrentUser?.UserLevel);
                Assert.Equal((true, true), (save.Enabled, run.Enabled));
            }
            finally
            {
                // Puts the user back even when an assertion above fails.
                TestHost.User.CurrentUser = user;
            }
            // GetControls is expected to return only the direct children, in order, without
            // descending into inner.
            Assert.Equal(new List<Control> { inner, run, label }, DS.GetControls(panel.Controls));
        }

        [Fact]
        public void OverdueFilesAndEmptyFoldersAreDeleted()
        {
            // Old items get a last-write time 10 days back and new ones keep the current time, so
            // a 5-day limit selects only the old ones.
            var dir = Path.Combine(TestHost.WorkDir, "过期文件");
            var old = DateTime.Now.AddDays(-10);
            // Creates missing parent folders and writes one character so the file exists before
            // its timestamp is changed.
            string Make(string name, bool isOld)
            {
                var path = Path.Combine(dir, name);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, "x");
                if (isOld) File.SetLastWriteTime(path, old);
                return path;
            }
            var oldFile = Make("旧.txt", true);
            var newFile = Make("新.txt", false);
            var oldInOldFolder = Make(Path.Combine("旧目录", "旧.txt"), true);
            // The folder time is set after its file is written, because writing a file updates the
            // folder's last-write time.
            Directory.SetLastWriteTime(Path.Combine(dir, "旧目录"), old);
            var emptyOld = Directory.CreateDirectory(Path.Combine(dir, "旧空目录")).FullName;
            Directory.SetLastWriteTime(emptyOld, old);
            var emptyNew = Directory.CreateDirectory(Path.Combine(dir, "新空目录")).FullName;

            // Deletion finishes asynchronously, so Wait polls until the old file, the old file in
            // the old folder and the old empty folder are all gone.
            DS.DeleteOverdueFolderFile(dir, 5);
            Assert.True(Wait(() => !File.Exists(oldFile) && !File.Exists(oldInOldFolder) && !Directory.Exists(emptyOld)));
            // The extra pause gives a late, wrong deletion of the new items time to happen before
            // they are checked.
            Thread.Sleep(200);
            Assert.True(File.Exists(newFile));
            Assert.True(Directory.Exists(emptyNew));
        }

        [Fact]
        public void TypeNamesAndInstanceUpdates()
        {
            Assert.Equal("库工具别名", DS.GetInterfaceTypeAlias<ILibTool>());
            Assert.Null(DS.GetInterfaceTypeAlias<IToolkitBase>());
            // The list is expected to hold interface full names such as IToolkitBase itself and
            // IDataSave, but not the open generic class ToolkitBase<>.
            var names = DS.GetInheritInterfaceName<IToolkitBase>();
            Assert.Contains(typeof(IToolkitBase).FullName, names);
            Assert.Contains(typeof(AT.Librarys.Container.Toolkit.Data.IDataSave).FullName, names);
            Assert.DoesNotContain(typeof(ToolkitBase<>).FullName, names);

            var tool = new LibTool();
            var station = new LibRefStation();
            // Registers a tool and a station under fixed names; the finally deletes both so the
            // container is left as found.
            DS.Container.AddOrUpdate<ILibTool>(null, "查找工具", "库工具", tool);
            DS.Container.AddOrUpdate<IStationBase>(null, "查找工位", "库工位", station);
            try
            {
                Assert.Same(tool, DS.Get<ILibTool>("查找工具"));
                // 引用名称不同: 按名称重新取; 名称相同: 保留原引用
                Assert.Same(tool, DS.UpdateToolkit<ILibTool>("查找工具", new LibTool { InstanceName = "旧工具" }));
                var own = new LibTool { InstanceName = "查找工具" };
                Assert.Same(own, DS.UpdateToolkit<ILibTool>("查找工具", own));
                Assert.Same(station, DS.UpdateStation<IStationBase>("查找工位", new LibRefStation { InstanceName = "旧工位" }));
                var ownStation = new LibRefStation { InstanceName = "查找工位" };
                Assert.Same(ownStation, DS.UpdateStation<IStationBase>("查找工位", ownStation));
            }
            finally
            {
                DS.Container.Delete("查找工具");
                DS.Container.Delete("查找工位");
            }
        }

        [Fact]
        public void ModuleReferencesInstallAndUninstall()
        {
            var station = new LibRefStation { InstanceName = "引用工位" };
            var tool = new LibTool { InstanceName = "引用工具" };
            // All four calls return true, including the two that install nothing, so the outcome
            // is checked through the properties rather than the return values.
            Assert.True(station.InstallOrUpdateRef("Tool", tool));
            Assert.True(station.InstallOrUpdateRef("Spare", tool));
            Assert.True(station.InstallOrUpdateRef("Plain", tool));   // 没有 [Module]: 不装
            Assert.True(station.InstallOrUpdateRef("Spare", new LibService()));   // 接口不符: 不装
            Assert.Equal((tool, tool, null), (station.Tool, station.Spare, station.Plain));

            var refs = station.GetReference();
            // Only the two [Module] properties are listed, each carrying the station name,
            // ILibTool's full name and the referenced instance name.
            Assert.Equal(new[] { "Spare", "Tool" }, refs.Select(p => p.PropertyName).OrderBy(p => p));
            Assert.All(refs, p => Assert.Equal(("引用工位", typeof(ILibTool).FullName, "引用工具"), (p.StationName, p.InterfaceName, p.InstanceName)));

            // Uninstalling by property name clears the property only when it holds that exact
            // instance; the call still returns true.
            Assert.True(station.UninstallRef("Tool", new LibTool()));   // 不是当前引用: 不变
            Assert.Same(tool, station.Tool);
            Assert.True(station.UninstallRef("Tool", tool));
            Assert.Equal((null, tool), (station.Tool, station.Spare));
            station.Tool = tool;
            // Without a property name, every [Module] property holding the instance is cleared, so
            // Tool and Spare both become null.
            Assert.True(station.UninstallRef(tool));
            Assert.Equal((null, null), (station.Tool, station.Spare));
            // After uninstalling, the properties stay listed but with a null InstanceName.
            Assert.Null(station.GetReference().First().InstanceName);
        }

        [Fact]
        public void NotifyHelpersOfEachBase()
        {
            // Stations and services write "name|text" for messages and "错误|name:text" for errors.
            new LibRefStation { InstanceName = "工位甲" }.NotifyGAdd("开始");
            Assert.Equal("工位甲|开始", TestHost.LastLine);
            new LibRefStation { InstanceName = "工位甲" }.NotifyGError("失败");
            Assert.Equal("错误|工位甲:失败", TestHost.LastLine);
            new LibService { InstanceName = "服务乙" }.NotifyGAdd("开始");
            Assert.Equal("服务乙|开始", TestHost.LastLine);
            new LibService { InstanceName = "服务乙" }.NotifyGError("失败");
            Assert.Equal("错误|服务乙:失败", TestHost.LastLine);

            var tool = new LibTool { InstanceName = "工具丙", ModuleName = "模块丙", StationName = "工位丙" };
            int lines = TestHost.Notify.Lines.Count;
            // A toolkit writes nothing here until VisibleDebugLog is true; it then uses
            // "ModuleName|InstanceName->text", and its errors use "StationName.InstanceName" as
            // the prefix.
            tool.NotifyGAdd("调试信息");   // 未启用调试日志: 不显示
            Assert.Equal(lines, TestHost.Notify.Lines.Count);
            tool.VisibleDebugLog = true;
            tool.NotifyGAdd("调试信息");
            Assert.Equal("模块丙|工具丙->调试信息", TestHost.LastLine);
            tool.NotifyGError("失败");
            Assert.Equal("错误|工位丙.工具丙:失败", TestHost.LastLine);
        }

        [Fact]
        public void DefaultCallsReportNotImplemented()
        {
            var module = new LibTool();
            int lines = TestHost.Notify.Lines.Count;
            // Each default member returns null or false and writes one "错误|未实现函数" line ending with
            // its own name, in call order, which is compared exactly after Skip(lines).
            Assert.Null(module.ExecuteCommand("cmd", null));
            Assert.False(module.SetPara("a", 1));
            Assert.False(module.SetPara("a", "b", 1));
            Assert.Null(module.GetPara("a"));
            Assert.Null(module.GetPara("a", "b"));
            Assert.Equal(new[] { "ExecuteCommand", "SetPara", "SetPara", "GetPara", "GetPara" }.Select(p => "错误|未实现函数" + p),
                TestHost.Notify.Lines.Skip(lines));

            // 图标来自库的资源: 读取不报错
            lines = TestHost.Notify.Lines.Count;
            // Loading the icon must not write any notification line.
            module.GetICO();
            Assert.Equal(lines, TestHost.Notify.Lines.Count);
        }

        [Fact]
        public void InstrumentLimits()
        {
            var meter = new LibInstrument { InstanceName = "限值仪表", StationName = "工位" };
            // With Config still null, SetLimit returns false and logs a NullReferenceException
            // under the "StationName.InstanceName" prefix.
            Assert.False(meter.SetLimit("限值仪表", 1, 0));   // 还没有配置
            Assert.StartsWith("错误|工位.限值仪表:System.NullReferenceException", TestHost.LastLine);

            meter.Config = new InstrumentConfigBase();
            // With a default config, the only result value name is the instance name. SetLimit and
            // GetLimit succeed only for that name. Any other name returns false and leaves the out
            // values at 0.
            Assert.Equal(new List<string> { "限值仪表" }, meter.GetResultValueName());
            Assert.True(meter.SetLimit("限值仪表", 5.5, 1.5));
            Assert.True(meter.GetLimit("限值仪表", out double lu, out double ll));
            Assert.Equal((5.5, 1.5), (lu, ll));
            Assert.False(meter.SetLimit("其他", 9, 9));
            Assert.False(meter.GetLimit("其他", out lu, out ll));
            // The upper limit set earlier, 5.5, is read back from config.LU.
            Assert.Equal((0.0, 0.0, 5.5), (lu, ll, meter.config.LU));
        }

        [Fact]
        public void FinishEventsCarryTheResult()
        {
            var position = new LibPosition();
            var scan = new LibScan();
            var seen = new List<(object, object)>();
            // Each handler records its sender and e.Result; the list order shows each On method
            // raised its own event synchronously with the very result object it was given.
            position.PositionFinish += (s, e) => seen.Add((s, e.Result));
            scan.ScanCodeFinish += (s, e) => seen.Add((s, e.Result));
            var positionResult = new PositionResult();
            var scanResult = new ScanCodeResult();
            position.OnMeasureFinish(positionResult);
            scan.OnScanCodeFinish(scanResult);
            Assert.Equal(new List<(object, object)> { (position, positionResult), (scan, scanResult) }, seen);
        }
    }
}
