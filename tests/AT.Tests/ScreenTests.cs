/*
 * Drives the library's WinForms windows in-process: the module and station debug windows, data
 * query, log, settings, about, property and input dialogs, and translation. ScreenStation,
 * ScreenFindModel and ScreenLanguage supply controls and a language service, and the tests inspect
 * those controls' parents and the service's call records. Windows appear only after messages are
 * processed, so tests pump the message loop with Pump and Opened until window handles exist. Where
 * a Show method is called twice, only one window is expected. Dispose closes every open form and
 * deletes the container names the tests registered, because each ScreenStation registers itself
 * when it is constructed.
 */
using AT.Librarys.Container;
using AT.Librarys.Container.Config;
using AT.Librarys.Container.Controls;
using AT.Librarys.Container.Service;
using AT.Librarys.Container.Station;
using AT.Librarys.Container.Toolkit;
using AT.Librarys.Container.Toolkit.Vision;
using AT.Librarys.Container.Utility;
using AT.Librarys.Container.View;
using DevExpress.XtraBars.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AT.Tests
{
    /// <summary>
    /// 带工位界面、调试界面与查询界面的工位(测试用); 调试界面里有一个按 Tag "执行" 控制权限的按钮
    /// </summary>
    public class ScreenStation : StationBase<ConfigBase>, IStationBase
    {
        /// <summary>
        /// The getters below return these three controls; the tests check which window ends up as
        /// each one's parent.
        /// </summary>
        public readonly UserControl UI = new UserControl(), UD = new UserControl(), UQ = new UserControl();
        public readonly Button Run = new Button { Tag = "执行" };

        public ScreenStation(string name)
        {
            InstanceName = name;
            UD.Controls.Add(Run);
            // Registers the station under its own instance name so DS can find it by name; Dispose
            // deletes these names again.
            DS.Container.AddOrUpdate<IStationBase>(null, name, nameof(ScreenStation), this);
        }

        public override UserControl GetUICtl() => UI;
        public override UserControl GetUDCtl() => UD;
        public override UserControl GetUQCtl() => UQ;
    }

    /// <summary>
    /// 找模板服务(测试用): 只给出各项的调试界面
    /// </summary>
    public class ScreenFindModel : ToolkitBase<ConfigBase>, IFindModelServe
    {
        public readonly UserControl Item = new UserControl();
        public IWindowImage WindowImage { get; set; }
        /// <summary>
        /// Only the parameter "模板1" has a debug control; any other value returns null.
        /// </summary>
        public override UserControl GetUDCtl(object para) => (string)para == "模板1" ? Item : null;
        public string CreateModel(CObject imageRegion, string itemName, string modelItemName) => null;
        public string CreateModel(CObject imageRegion, string itemName, string modelItemName, string modelFileName) => null;
        public object ReadModel(string filePath) => null;
        public List<CModelResult> Find(CObject image) => null;
        public List<CModelResult> Find(CObject image, string itemName) => null;
        public List<CModelResult> Find(CObject image, string itemName, string modelItemName) => null;
    }

    /// <summary>
    /// 语言服务(测试用): 记下被翻译的界面类型名称
    /// </summary>
    public class ScreenLanguage : ServiceBase<ConfigBase>, ILanguageService
    {
        public readonly List<string> Translated = new List<string>();
        public string CurrentLanguageName => "English";
        public event EventHandler<LanguageChangeArgs> LanguageChange;
        public List<string> GetLanguageNames() => new List<string> { CurrentLanguageName };
        public ConcurrentList<CKeyValue> LoadLanguage(string languageName = "") => null;
        /// <summary>
        /// Records the name it is given; the tests expect the full type names of a form and of its
        /// hosted control.
        /// </summary>
        public void Translation(string name, object control) => Translated.Add(name);
        public string Translation(string content) => content;
        /// <summary>
        /// Raises LanguageChange with null args so that subscribed forms translate again.
        /// </summary>
        public void Change() => LanguageChange?.Invoke(this, null);
    }

    /// <summary>
    /// 模块调试窗体, 工位调试, 数据查询, 日志/设置/关于, 对话框与翻译
    /// </summary>
    public class ScreenTests : IDisposable
    {
        public ScreenTests() { TestHost.Init(); }

        /// <summary>
        /// 关闭测试打开的窗体, 删除测试注册的模块
        /// </summary>
        public void Dispose()
        {
            // The list is copied first because closing a form removes it from
            // Application.OpenForms during the loop.
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                form.Close();
            Pump(() => Application.OpenForms.Count == 0);
            foreach (var name in new[] { "窗体工位", "窗体模板", "调试工位", "调试工位B", "查询工位" })
                DS.Container.Delete(name);
        }

        /// <summary>
        /// 处理界面消息直到条件成立(最多 20 秒)
        /// </summary>
        static void Pump(Func<bool> done)
        {
            // Processes messages every 10 ms until done is true or 20 seconds pass, then once
            // more; a timeout is not reported here, so the caller's assertions fail instead.
            var end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Waits until at least count forms of T have handles, then returns every open T, which can
        /// be more than count.
        /// </summary>
        static List<T> Opened<T>(int count) where T : Form
        {
            Pump(() => Application.OpenForms.OfType<T>().Count(f => f.IsHandleCreated) >= count);
            return Application.OpenForms.OfType<T>().ToList();
        }

        /// <summary>
        /// Single throws unless exactly one control with that name exists anywhere under root.
        /// </summary>
        static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

        [Fact]
        public void ShowDebugViewHostsModuleOrGivenControl()
        {
            var station = new ScreenStation("窗体工位");
            var serve = new ScreenFindModel { InstanceName = "窗体模板" };
            DS.Container.AddOrUpdate<IFindModelServe>(null, serve.InstanceName, nameof(ScreenFindModel), serve);
            var ctl = new UserControl();
            var titled = new UserControl();
            var ico = new DevExpress.Utils.Svg.SvgImage(new byte[] { 1 });

            // Five calls, but exactly four windows are expected: the repeated "带图标" title with a
            // null icon adds none.
            DS.ShowDebugView(station);
            DS.ShowDebugView(serve, "模板1");
            DS.ShowDebugView("控件", ctl);
            DS.ShowDebugView("带图标", titled, ico);
            DS.ShowDebugView("带图标", new UserControl(), null);
            var views = Opened<DebugView>(4);

            // A station window is titled "调试." plus the instance name; the find-model window takes
            // its item name from the parameter.
            Assert.Equal(new[] { "调试.窗体工位", "模板1", "控件", "带图标" }, views.Select(v => v.Text));
            Assert.Same(views[0], station.UD.Parent);
            Assert.Same(views[1], serve.Item.Parent);
            Assert.Same(views[2], ctl.Parent);
            Assert.Same(views[3], titled.Parent);
            Assert.Same(ico, views[3].IconOptions.SvgImage);

            // Opening by station name creates a fifth window, and the station's debug control
            // moves into it.
            DS.ShowDebugView("窗体工位");
            Assert.Equal("调试.窗体工位", Opened<DebugView>(5)[4].Text);
            Assert.Same(Opened<DebugView>(5)[4], station.UD.Parent);
        }

        [Fact]
        public void ShowStationViewShowsNotifyStationsAndPermissions()
        {
            var station = new ScreenStation("调试工位");
            var other = new ScreenStation("调试工位B");
            // Saves a splitter position of 321, adds a rule that disables Tag "执行" at level 一级,
            // and logs in a 一级 user; the finally restores the user and removes the rule.
            DS.ConfigService.Save("工位调试控件配置", new StationDebugCtlConfig { SplitPosition = 321 }, false, false);
            var permission = new StationPermissionItem { StationName = "调试工位" };
            permission.Items.Add(new UserLevelPermissionItem { UserLevel = UserLevel.一级 });
            permission.Items[0].PermissionControls.Add(new PermissionControl { Name = "执行", Enable = false });
            DS.Config.StationPermissionItems.Add(permission);
            var user = TestHost.User.CurrentUser;
            TestHost.User.CurrentUser = new UserInfo { UserName = "操作员", UserLevel = UserLevel.一级 };
            try
            {
                // Starting in 生产 makes the switch to 调试 caused by showing the station view
                // observable.
                DS.Mode = DeviceMode.生产;
                DS.ShowStationView("调试工位");
                var view = Opened<DebugStationView>(1).Single();
                // 没有窗口管理器时 X 不激活窗口: 像窗口管理器那样引发 Activated
                typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { EventArgs.Empty });

                // tpUI first shows the notify panel, and each registered station gets a page in
                // both tpUI and tabOperation holding its UI or UD control.
                var ui = Find<TabPane>(view, "tpUI");
                var operation = Find<TabPane>(view, "tabOperation");
                Assert.Equal("信息提示", ui.SelectedPage.Caption);
                Assert.Same(DS.NotifyG.GetUICtl(), ui.SelectedPage.Controls.Cast<Control>().Single());
                Assert.Same(station.UI, ui.Pages.Single(p => p.Caption == "调试工位").Controls.Cast<Control>().Single());
                Assert.Same(station.UD, operation.Pages.Single(p => p.Caption == "调试工位").Controls.Cast<Control>().Single());
                // Run is disabled by the permission rule, and panelWindow takes the saved width of
                // 321.
                Assert.False(station.Run.Enabled);
                Assert.Equal(321, Find<Control>(view, "panelWindow").Width);
                Assert.Equal(DeviceMode.调试, DS.Mode);

                // 选中工位的操作页时显示它的界面
                operation.SelectedPage = (TabNavigationPage)operation.Pages.Single(p => p.Caption == "调试工位B");
                Assert.Same(other, ui.SelectedPage.Tag);
                Assert.Same(other.UI, ui.SelectedPage.Controls.Cast<Control>().Single());

                // 拖动分隔条后保存位置(分隔条的位置, 不是分隔条的 X)
                var splitter = Find<Splitter>(view, "splitter1");
                splitter.SplitPosition = 400;
                // Invoked through reflection to raise SplitterMoved as a drag would; the handler
                // must store SplitPosition, here 400.
                typeof(Splitter).GetMethod("OnSplitterMoved", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(splitter, new object[] { new SplitterEventArgs(splitter.Left, 0, splitter.Left, 0) });
                Assert.Equal(400, DS.ConfigService.Read<StationDebugCtlConfig>("工位调试控件配置", false).SplitPosition);
            }
            finally
            {
                TestHost.User.CurrentUser = user;
                DS.Config.StationPermissionItems.Remove(permission);
            }
        }

        [Fact]
        public void ShowDataQueryViewHasTabPerModuleWithQueryControl()
        {
            var station = new ScreenStation("查询工位");
            // The second call must not open another window; every registered station gets a page
            // with its UQ control, but the notify service gets none.
            DS.ShowDataQueryView();
            DS.ShowDataQueryView();
            var view = Opened<QueryDataView>(1).Single();

            var pages = Find<TabPane>(view, "tpUI").Pages.ToList();
            Assert.Same(station.UQ, pages.Single(p => p.Caption == "查询工位").Controls.Cast<Control>().Single());
            Assert.DoesNotContain(pages, p => p.Caption == "通知服务");
        }

        [Fact]
        public void LogViewShowsNotifyPanelOnce()
        {
            // The log window hosts the notify panel as its only child control.
            DS.ShowLogView();
            DS.ShowLogView();
            var view = Opened<LogView>(1).Single();
            Assert.Same(DS.NotifyG.GetUICtl(), view.Controls.Cast<Control>().Single());

            // 关闭后再打开是新窗口
            view.Close();
            // Waits for disposal so the next ShowLogView sees that the old window is gone.
            Pump(() => view.IsDisposed);
            DS.ShowLogView();
            var again = Opened<LogView>(1).Single();
            Assert.NotSame(view, again);
            Assert.Same(DS.NotifyG.GetUICtl(), again.Controls.Cast<Control>().Single());
        }

        [Fact]
        public void SettingViewEditsAndSavesDeviceConfig()
        {
            DS.ShowSettingView();
            DS.ShowSettingView();
            var view = Opened<SettingView>(1).Single();
            var grid = view.Controls.OfType<PropertyGrid>().Single();
            // The grid edits DS.Config itself, so adding an item is enough before pressing Save.
            Assert.Same(DS.Config, grid.SelectedObject);

            var item = new StationPermissionItem { StationName = "设置工位" };
            DS.Config.StationPermissionItems.Add(item);
            try
            {
                // Save writes DS.Config and logs success; the finally removes the item and saves
                // again to restore the stored file.
                view.Controls.OfType<Button>().Single(b => b.Text == "保存").PerformClick();
                Assert.Equal("信息|设备配置保存成功", TestHost.LastLine);
                Assert.Contains(DS.ConfigService.Read<DeviceServiceConfig>("设备配置", false).StationPermissionItems, p => p.StationName == "设置工位");
            }
            finally
            {
                DS.Config.StationPermissionItems.Remove(item);
                DS.ConfigService.Save("设备配置", DS.Config, false);
            }
        }

        [Fact]
        public void AboutViewShowsLibraryAndBundleVersions()
        {
            DS.ShowAboutView();
            DS.ShowAboutView();
            var view = Opened<AboutView>(1).Single();
            Assert.Equal("AT.Librarys.Container 1.0.0.0", view.Controls.OfType<Label>().Single().Text);
            var rows = view.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)));
            Assert.Contains("配置服务|1.0.0.0|Active", rows);
        }

        [Fact]
        public void InputDialogsReturnTextAndRefuseEmpty()
        {
            var name = new InputNameDialog();
            DialogResult result = DialogResult.None;
            // With the name left empty, OK is expected to close with Cancel and log an error.
            Dialogs.Run(() => result = name.ShowDialog(), f => Find<Button>(f, "btnOK").PerformClick());
            Assert.Equal(DialogResult.Cancel, result);
            Assert.Equal("错误|请输入工具名称", TestHost.LastLine);

            name = new InputNameDialog();
            // The surrounding spaces are trimmed from InputName.
            Dialogs.Run(() => result = name.ShowDialog(), f => { Find<TextBox>(f, "tbxName").Text = " 型号A "; Find<Button>(f, "btnOK").PerformClick(); });
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("型号A", name.InputName);

            // 预先给出名称时不可修改
            name = new InputNameDialog { InputName = "型号B" };
            bool enabled = true;
            Dialogs.Run(() => result = name.ShowDialog(), f => { enabled = Find<TextBox>(f, "tbxName").Enabled; Find<Button>(f, "btnOK").PerformClick(); });
            Assert.False(enabled);
            Assert.Equal("型号B", name.InputName);

            var sn = new InputSnDialog();
            // The serial-number dialog follows the same empty-input rule through its btnExecute
            // button.
            Dialogs.Run(() => result = sn.ShowDialog(), f => Find<Button>(f, "btnExecute").PerformClick());
            Assert.Equal(DialogResult.Cancel, result);
            Assert.Equal("错误|请输入条码", TestHost.LastLine);

            sn = new InputSnDialog();
            Dialogs.Run(() => result = sn.ShowDialog(), f => { Find<TextBox>(f, "tbxName").Text = "SN001"; Find<Button>(f, "btnExecute").PerformClick(); });
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("SN001", sn.InputSn);
        }

        [Fact]
        public void PropertyViewEditsPara()
        {
            var para = new StationDebugCtlConfig { SplitPosition = 10 };
            var view = new PropertyView { Para = para };
            view.Show();
            Pump(() => view.IsHandleCreated);
            var grid = Find<PropertyGrid>(view, "propertyGridControl");
            Assert.Same(para, grid.SelectedObject);
            var root = grid.SelectedGridItem;
            // The selected row can be nested; climbing to the root and then going down through the
            // categories reaches the property rows.
            while (root.Parent != null)
                root = root.Parent;
            var row = root.GridItems.Cast<GridItem>().SelectMany(g => g.GridItems.Cast<GridItem>()).Single(g => g.Label == "SplitPosition");
            // The write goes to para itself because the grid holds that same object.
            row.PropertyDescriptor.SetValue(grid.SelectedObject, 20);
            Assert.Equal(20, para.SplitPosition);
            // btnClose must close and dispose the window.
            Find<Button>(view, "btnClose").PerformClick();
            Pump(() => view.IsDisposed);
            Assert.True(view.IsDisposed);
        }

        [Fact]
        public void FormsAndControlsTranslateAndFollowLanguageChange()
        {
            var language = new ScreenLanguage { InstanceName = "翻译语言" };
            // The finally deletes the service and clears DS's private static languageService
            // through reflection so later tests do not reach this instance.
            DS.Container.AddOrUpdate<ILanguageService>(null, language.InstanceName, nameof(ScreenLanguage), language);
            try
            {
                var view = new DebugView("翻译", new XtraUserControlBase());
                view.Show();
                // Showing the window translates both the form and its hosted control; the order is
                // not fixed, so names are sorted by length before comparing.
                Pump(() => language.Translated.Count >= 2);
                var names = new[] { typeof(DebugView).FullName, typeof(XtraUserControlBase).FullName };
                Assert.Equal(names, language.Translated.OrderBy(n => n.Length));

                language.Translated.Clear();
                // While the form is open, a language change translates both again.
                language.Change();
                Assert.Equal(names, language.Translated.OrderBy(n => n.Length));

                // 关闭后不再翻译
                view.Close();
                Pump(() => view.IsDisposed);
                language.Translated.Clear();
                // After disposal a change translates nothing, so the form must have dropped its
                // subscription.
                language.Change();
                Assert.Empty(language.Translated);
            }
            finally
            {
                DS.Container.Delete(language.InstanceName);
                typeof(DS).GetField("languageService", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
        }
    }
}
