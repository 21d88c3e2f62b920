/*
 * Builds a two-pane station debugging view. The left tab pane (tpUI) holds a notification page,
 * then one page per image window, 3D window and station UI; the right tab pane (tabOperation)
 * holds one operation page per station. On load, the splitter position is restored from a saved
 * config and both panes are filled. Selecting an operation page brings the matching station's UI
 * page forward in the left pane, creating that page if it is missing. Window-top events from the
 * notification service and from image or 3D windows switch the left pane to their page, and
 * splitter moves are saved back to the config.
 */
using AT.Librarys.Container.Service;
using AT.Librarys.Container.Station;
using AT.Librarys.Container.Toolkit.Vision;
using DevExpress.XtraBars.Docking2010.Base;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace AT.Librarys.Container.Controls
{
    /// <summary>
    /// 工位调试界面
    /// </summary>
    public partial class StationDebugCtl : XtraUserControlBase
    {
        /// <summary>
        /// 工位调试界面
        /// </summary>
        public StationDebugCtl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 工位调试界面模块功能配置
        /// </summary>
        Config.StationDebugCtlConfig config;
        private void StationDebugCtl_Load(object sender, EventArgs e)
        {
            // The wait dialog is closed after the try/catch, so it still closes when loading
            // throws and the exception is only logged.
            DS.MainWindow.WaitDialogShow("显示工位调试", "努力加载中..");
            try
            {
                // The same key is used by splitter1_SplitterMoved when saving, so a position saved
                // there is read back here on the next load.
                config = DS.ConfigService.Read<AT.Librarys.Container.Config.StationDebugCtlConfig>("工位调试控件配置", false);
                if (config == null)
                {
                    DS.NotifyG?.Error("读取工位调试控件配置配置失败,界面拆分将系统默认配置");
                    // Without a config the position falls back to 500 and config stays null, so
                    // later splitter moves are not saved.
                    splitter1.SplitPosition = 500;
                }
                else
                {
                    splitter1.SplitPosition = config.SplitPosition;
                }
                UpdateUI();
                UpdateUD();
                // Index 0 is the notification page because UpdateUI adds it first; setting it
                // after UpdateUD replaces any selection the operation pane may have caused while
                // its pages were added.
                tpUI.SelectedPageIndex = 0;//显示资讯提示
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
            }
            DS.MainWindow.WaitDialogClose();
        }
        /// <summary>
        /// 工位模块
        /// </summary>
        public IStationBase StationModule { get; set; }
        private Stopwatch swRunTime = new Stopwatch();
        /// <summary>
        /// 更新UI
        /// </summary>
        private void UpdateUI()
        {
            try
            {
                // Pages are cleared first, so a repeat call rebuilds the pane instead of appending
                // to it.
                this.tpUI.Pages.Clear();
                //提示信息
                DevExpress.XtraBars.Navigation.TabNavigationPage tabNotify = new DevExpress.XtraBars.Navigation.TabNavigationPage()
                {
                    Caption = "信息提示",
                };
                tabNotify.Controls.Add(DS.NotifyG.GetUICtl());
                tabNotify.Name = "信息提示";
                this.tpUI.Pages.Add(tabNotify);

                // NotifyG_EventWindowTop switches back to this page by its caption, so the caption
                // must stay "信息提示".
                DS.NotifyG.EventWindowTop += NotifyG_EventWindowTop;

                // Captions use the configured alias when it is non-empty, otherwise the instance
                // name. For example, instance "Cam1" with alias "Top camera" shows "Top camera",
                // while an empty alias or no matching setting shows "Cam1".
                var uiCtls = DS.ProjectService.GetSetUI();
                var windowImages = ContainerManage.Instance.Get<IWindowImage>();
                foreach (var v in windowImages)
                {
                    DevExpress.XtraBars.Navigation.TabNavigationPage tabWindowImage = new DevExpress.XtraBars.Navigation.TabNavigationPage()
                    {
                        Name = v.InstanceName
                    };
                    var uiset = uiCtls.Find(p => p.InstanceName == v.InstanceName && p.StationName == v.StationName);
                    tabWindowImage.Caption = string.IsNullOrEmpty(uiset?.Alias) ? v.InstanceName : uiset?.Alias;
                    // V_EventWindowImageTop finds pages by Name, which is set to the instance name
                    // above, so Name must not be changed.
                    v.EventWindowTop += V_EventWindowImageTop;
                    // Image windows are created in DeviceMode.调试 because this view is the
                    // debugging screen.
                    tabWindowImage.Controls.Add(v.GetUICtl(DeviceMode.调试));
                    this.tpUI.Pages.Add(tabWindowImage);
                }
                var w3ds = ContainerManage.Instance.Get<IWindow3D>();
                foreach (var v in w3ds)
                {
                    DevExpress.XtraBars.Navigation.TabNavigationPage tab3D = new DevExpress.XtraBars.Navigation.TabNavigationPage()
                    {
                        Name = v.InstanceName
                    };
                    var uiset = uiCtls.Find(p => p.InstanceName == v.InstanceName && p.StationName == v.StationName);
                    tab3D.Caption = string.IsNullOrEmpty(uiset?.Alias) ? v.InstanceName : uiset?.Alias;
                    // 3D windows share the image-window handler and are located the same way, by
                    // page Name.
                    v.EventWindowTop += V_EventWindowImageTop;
                    tab3D.Controls.Add(v.GetUICtl(DeviceMode.调试));
                    this.tpUI.Pages.Add(tab3D);
                }
                var stations = ContainerManage.Instance.Get<IStationBase>();
                foreach (var v in stations)
                {
                    DevExpress.XtraBars.Navigation.TabNavigationPage tabH = new DevExpress.XtraBars.Navigation.TabNavigationPage()
                    {
                        Name = v.InstanceName,
                        Tag = v,
                    };
                    // Station settings are matched on InstanceName only, while window settings
                    // also match StationName.
                    var uiset = uiCtls.Find(p => p.InstanceName == v.InstanceName);
                    tabH.Caption = string.IsNullOrEmpty(uiset?.Alias) ? v.InstanceName : uiset?.Alias;
                    tabH.Controls.Add(v.GetUICtl());
                    this.tpUI.Pages.Add(tabH);
                }
            }
            catch (Exception ex)
            {
                DS.NotifyG.Error(ex.ToString());
            }
        }
        private void NotifyG_EventWindowTop(object sender, NotifyWindowTopEventArgs e)
        {
            // The handler unsubscribes itself whenever the control's handle does not exist, so
            // this control stops receiving notifications after that.
            if (!this.IsHandleCreated)
            {
                DS.NotifyG.EventWindowTop -= NotifyG_EventWindowTop;
                return;
            }
            // BeginInvoke moves the selection to the UI thread without blocking the thread that
            // raised the event; FindIndex yields -1 if no page has the caption.
            this.BeginInvoke(new Action(() =>
            {
                int notifyIndex = this.tpUI.Pages.ToList<DevExpress.XtraBars.Navigation.NavigationPageBase>().FindIndex(p => p.Caption == "信息提示");
                this.tpUI.SelectedPageIndex = notifyIndex;
            }));
        }

        /// <summary>
        /// 更新操作界面
        /// </summary>
        private void UpdateUD()
        {
            try
            {
                tabOperation.Pages.Clear();
                //工位控制界面
                System.Collections.Generic.List<IStationBase> stations = ContainerManage.Instance.Get<IStationBase>();
                for (int i = 0; i < stations.Count; i++)
                {
                    IStationBase v = stations[i];
                    if (v == null)
                        continue;
                    DevExpress.XtraBars.Navigation.TabNavigationPage tabHome = new DevExpress.XtraBars.Navigation.TabNavigationPage();
                    tabHome.Tag = v;
                    // The caption must stay the plain instance name, because
                    // tabOperation_SelectedPageChanged looks the station up by this caption.
                    tabHome.Caption = v.InstanceName;
                    tabHome.ItemShowMode = DevExpress.XtraBars.Navigation.ItemShowMode.ImageAndText;
                    tabHome.Controls.Add(v.GetUDCtl());
                    tabHome.ImageOptions.SvgImage = v?.GetICO();
                    this.tabOperation.Pages.Add(tabHome);
                }
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
            }
        }

        private void tabOperation_SelectedPageChanged(object sender, DevExpress.XtraBars.Navigation.SelectedPageChangedEventArgs e)
        {
            try
            {
                if (e?.Page == null)
                    return;
                // The UI page is found by Tag reference, set either in UpdateUI or below. If the
                // station has no UI control, page stays null and nothing ends up selected.
                var station = DS.Container.GetStation(e.Page.Caption);
                var page = this.tpUI.Pages.FindFirst(p => p.Tag == station) as DevExpress.XtraBars.Navigation.TabNavigationPage;
                if (page == null)
                {
                    // A null station makes this call throw, and the exception is logged by the
                    // catch.
                    var uiCtl = station.GetUICtl();
                    if (uiCtl != null)
                    {
                        page = new DevExpress.XtraBars.Navigation.TabNavigationPage();
                        page.Tag = station;
                        page.Caption = station.InstanceName;
                        page.Controls.Add(uiCtl);
                        this.tpUI.Pages.Add(page);
                    }
                }
                this.tpUI.SelectedPage = page;
            }
            catch (Exception ex)
            {
                DS.NotifyG.Error(ex.ToString());
            }
        }
        /// <summary>
        /// 显示工位
        /// </summary>
        /// <param name="stationName">工位名称</param>
        /// <returns></returns>
        public bool ShowStationControl(string stationName)
        {
            try
            {
                if (string.IsNullOrEmpty(stationName))
                    return false;
                IStationBase station = ContainerManage.Instance.Get<IStationBase>(stationName);
                if (station == null)
                {
                    DS.NotifyG?.Error($"获取工位模块{stationName}失败");
                    return false;
                }
                StationModule = station;
                // Stores the station, then passes its operation control's children (via
                // DS.GetControls), the station name and the current user's level (null without a
                // user) to DS.EnableStationControl.
                DS.EnableStationControl(DS.GetControls(station.GetUDCtl().Controls), stationName, DS.UserService.CurrentUser?.UserLevel);
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                // The method returns false on an empty name, an unknown station or any exception,
                // and true otherwise.
                return false;
            }
            return true;
        }
        private void splitter1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            try
            {
                if (config == null)
                    return;
                config.SplitPosition = splitter1.SplitPosition;
                // Each move is written immediately; the two false arguments mean the setting is
                // not stored per product model and the change is not logged.
                DS.ConfigService.Save("工位调试控件配置", config, false, false);
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
            }
        }
        private void tpUI_SelectedPageChanged(object sender, DevExpress.XtraBars.Navigation.SelectedPageChangedEventArgs e)
        {
            try
            {
                string key = tpUI.SelectedPage?.Caption?.Trim();
                var window = ContainerManage.Instance.Get<IWindowImage>(key);
            }
            catch (Exception ex)
            {
                DS.NotifyG.Error(ex.ToString());
            }
        }
        private void V_EventWindowImageTop(object sender, WindowImageTopEventArgs e)
        {
            try
            {
                // A detached tpUI means this view is gone, so the handler unsubscribes from the
                // window named in the event instead of selecting a page.
                if (tpUI.Parent == null)
                {
                    var tmpImg = ContainerManage.Instance.Get<IWindowImage>(e.Name);
                    if (tmpImg == null)
                        return;
                    tmpImg.EventWindowTop -= V_EventWindowImageTop;
                    return;
                }
                // Invoke runs synchronously on the UI thread, so the raising window waits until
                // the page is selected; a name with no page gives index -1.
                tpUI.Invoke(new Action(() =>
                {
                    int i = this.tpUI.Pages.ToList<DevExpress.XtraBars.Navigation.NavigationPageBase>().FindIndex(p => p.Name == e.Name);
                    this.tpUI.SelectedPageIndex = i;
                }));
            }
            catch (Exception ex)
            {
                DS.NotifyG.Error(ex.ToString());
            }
        }
    }
}
