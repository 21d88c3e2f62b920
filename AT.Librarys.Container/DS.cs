/*
 * Static entry point through which the container reaches shared services, the device
 * configuration, the running mode and common windows. Each service property looks up its instance
 * in ContainerManage.Instance on first access and keeps it in a static field. A null result is not
 * cached, so the lookup repeats on every access until the service is installed, and most getters
 * report an error through NotifyG each time. Config is read lazily through ConfigService, and
 * EnableStationControl applies its per-station permission entries to WinForms controls. The Show…
 * methods open WinForms windows, most of them kept as one reused instance, and
 * DeleteOverdueFolderFile removes expired files on a background task.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AT.Librarys.Container
{
    /// <summary>
    /// 设备信息
    /// </summary>
    public static class DS
    {
        /// <summary>
        /// 容器管理
        /// </summary>
        public static ContainerManage Container => ContainerManage.Instance;

        /// <summary>
        /// 教程地址
        /// </summary>
        public static string UrlTutorial => "http://tutorial.example";


        /// <summary>
        /// Cached device configuration. It stays null until Init succeeds, so the Config getter
        /// calls Init again on each access while it is null.
        /// </summary>
        static AT.Librarys.Container.Config.DeviceServiceConfig config = null;

        /// <summary>
        /// 默认容器服务配置
        /// </summary>
        public static AT.Librarys.Container.Config.DeviceServiceConfig Config
        {
            get
            {
                // If Init fails, by returning false or by throwing, config remains null and the
                // caller gets null. The next access tries again.
                if (config == null)
                {
                    Init();
                }
                return config;
            }
        }


        /// <summary>
        /// Starts in 调试 mode. Only the Mode setter changes it, so ModeChangeEvent listeners see
        /// every change made through the property.
        /// </summary>
        static DeviceMode mode = DeviceMode.调试;

        /// <summary>
        /// 设备工作模式 正式运行
        /// </summary>
        public static DeviceMode Mode
        {
            get => mode;
            set
            {
                mode = value;
                // Raised on every assignment, even when the value is unchanged. The sender is null
                // because the class is static.
                ModeChangeEvent?.Invoke(null, new ModeChangeEventArgs(value));
            }
        }
        static List<AT.Librarys.Container.Config.StationControlsName> stationControlsName = new List<AT.Librarys.Container.Config.StationControlsName>();

        /// <summary>
        /// One cached instance per window. Each Show…View method reuses its window while the
        /// window's handle exists and creates a new one otherwise.
        /// </summary>
        private static AT.Librarys.Container.View.QueryDataView queryView = null;
        private static AT.Librarys.Container.View.LogView logView = null;
        private static AT.Librarys.Container.View.AboutView aboutView = null;
        private static AT.Librarys.Container.View.SettingView settingView = null;


        /// <summary>
        /// 当容器设备工作模式改变
        /// </summary>
        public static event EventHandler<ModeChangeEventArgs> ModeChangeEvent;

        /// <summary>
        /// 所有工具
        /// </summary>
        public static List<Toolkit.IToolkitBase> Toolkits => ContainerManage.Instance.GetToolkitInstance();

        /// <summary>
        /// 所有工位
        /// </summary>
        public static List<Station.IStationBase> StationModule => ContainerManage.Instance.GetStationInstance();

        /// <summary>
        /// 全局通知
        /// </summary>
        private static Service.INotifyService notifyG = null;

        /// <summary>
        /// 通知服务
        /// </summary>
        public static Service.INotifyService NotifyG
        {
            get
            {
                if (notifyG == null)
                {
                    // Uses GetFirst and the null-conditional on Instance. Unlike the other getters
                    // it reports nothing when absent, since it is the channel those reports go
                    // through.
                    notifyG = ContainerManage.Instance?.GetFirst<Service.INotifyService>();
                }
                return notifyG;
            }
        }


        private static Service.IMainWindowService mainWindowService = null;

        /// <summary>
        /// 主窗口服务
        /// </summary>
        public static Service.IMainWindowService MainWindow
        {
            get
            {
                if (mainWindowService == null)
                {
                    // Every service getter here follows the same pattern: look the service up,
                    // cache a non-null result, and on null report through NotifyG and return null
                    // without caching.
                    mainWindowService = ContainerManage.Instance.GetLast<Service.IMainWindowService>();
                    if (mainWindowService == null)
                    {
                        NotifyG?.Error("请先安装主窗口服务");
                        return null;
                    }
                }
                return mainWindowService;
            }
        }

        private static Service.ILanguageService languageService = null;

        /// <summary>
        /// 语言服务
        /// </summary>
        public static Service.ILanguageService LanguageService
        {
            get
            {
                if (languageService == null)
                {
                    // A missing language service is not reported; callers simply get null.
                    languageService = ContainerManage.Instance.GetLast<Service.ILanguageService>();
                }

                return languageService;
            }
        }

        private static Service.IUserService userService = null;
        /// <summary>
        /// 用户服务
        /// </summary>
        public static Service.IUserService UserService
        {
            get
            {
                if (userService == null)
                {
                    userService = ContainerManage.Instance.GetLast<Service.IUserService>();
                    if (userService == null)
                    {
                        NotifyG?.Error("请先安装用户服务");
                        return null;
                    }
                }
                return userService;
            }
        }

        private static Service.IProductModelService productModelService = null;
        /// <summary>
        /// 产品型号服务
        /// </summary>
        public static Service.IProductModelService ProductModelService
        {
            get
            {
                if (productModelService == null)
                {
                    productModelService = ContainerManage.Instance.GetLast<Service.IProductModelService>();
                    if (productModelService == null)
                    {
                        NotifyG?.Error("请先安装产品型号服务");
                        return null;
                    }
                }
                return productModelService;
            }
        }

        private static Service.IStoreService storeService = null;
        /// <summary>
        /// 商店服务
        /// </summary>
        public static Service.IStoreService StoreService
        {
            get
            {
                if (storeService == null)
                {
                    // Looked up with GetFirst, where the other service getters use GetLast.
                    storeService = ContainerManage.Instance.GetFirst<Service.IStoreService>();
                    if (storeService == null)
                    {
                        NotifyG?.Error("请先安装商店服务");
                        return null;
                    }
                }
                return storeService;
            }
        }

        private static Service.IProjectService projectService = null;
        /// <summary>
        /// 工程服务
        /// </summary>
        public static Service.IProjectService ProjectService
        {
            get
            {
                if (projectService == null)
                {
                    projectService = ContainerManage.Instance.GetLast<Service.IProjectService>();
                    if (projectService == null)
                    {
                        NotifyG?.Error("请先安装工程服务");
                        return null;
                    }
                }
                return projectService;
            }
        }


        private static Service.IConfigService configService = null;
        /// <summary>
        /// 配置保存
        /// </summary>
        public static Service.IConfigService ConfigService
        {
            get
            {
                if (configService == null)
                {
                    configService = ContainerManage.Instance.GetLast<Service.IConfigService>();
                    if (configService == null)
                    {
                        NotifyG?.Error("请先安装配置保存服务");
                        return null;
                    }
                }
                return configService;
            }
        }

        private static Service.IPermissionService permissionService = null;
        /// <summary>
        /// 权限服务
        /// </summary>
        public static Service.IPermissionService PermissionService
        {
            get
            {
                if (permissionService == null)
                {
                    // The permission service is optional: a missing one returns null with no error
                    // notice.
                    permissionService = ContainerManage.Instance.GetLast<Service.IPermissionService>();
                    if (permissionService == null)
                    {
                        return null;
                    }
                }
                return permissionService;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <returns></returns>
        public static bool Init()
        {
            try
            {
                // Reads the device configuration stored under the key 设备配置 with false as the
                // second argument, the position where ModuleBase passes FollowProductModel. The
                // result is true only when a non-null config comes back. Any exception, including
                // one raised while resolving ConfigService, is reported through NotifyG and gives
                // false.
                config = ConfigService.Read<AT.Librarys.Container.Config.DeviceServiceConfig>("设备配置", false);
                if (config!=null)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                NotifyG?.Error(ex.ToString());
                return false;
            }
        }

        public static void ShowDebugView(IModuleBase tookitModule)
        {
            // Opens a new non-modal debug window for the module on every call; nothing is cached,
            // unlike the titled overload below.
            new AT.Librarys.Container.View.DebugView(tookitModule).Show();
        }

        /// <summary>
        /// 显示对应的辅助页面
        /// </summary>
        public static void ShowDebugView(AT.Librarys.Container.Toolkit.Vision.IFindModelServe serve, string serveItemName)
        {
            // serve may be null, in which case the null-conditional passes a null control to
            // DebugView.
            new AT.Librarys.Container.View.DebugView(serveItemName, serve?.GetUDCtl(serveItemName)).Show();
        }


        public static void ShowDebugView(string title, Control ctl)
        {
            new AT.Librarys.Container.View.DebugView(title, ctl).Show();
        }

        /// <summary>
        /// Windows opened by the icon-taking ShowDebugView overload. They are matched by their
        /// Text, so a second call with the same title brings the existing window forward instead of
        /// opening another.
        /// </summary>
        private  static List<Form> BufferModuleView = new List<Form>();

        public static void ShowDebugView(string title, Control ctl, DevExpress.Utils.Svg.SvgImage ico, bool topMost = false)
        {
            try
            {
                // Find returns the first buffered window whose Text equals title. A window whose
                // handle no longer exists, for example after it was closed, is dropped from the
                // buffer and replaced. A live one is shown, activated and reused, and ctl is then
                // not used.
                var frm = BufferModuleView.Find(p => p.Text == title);
                if (null != frm)
                {
                    if (!frm.IsHandleCreated)
                    {
                        BufferModuleView.Remove(frm);
                    }
                    else
                    {
                        frm.Show();
                        frm.Activate();
                        return;
                    }
                }

                // The passed control is docked to fill the window before it is hosted.
                ctl.Dock = DockStyle.Fill;
                var view =new AT.Librarys.Container.View.DebugView(title, ctl);
                view.TopMost = topMost;
                BufferModuleView.Add(view);
                // The icon is applied only when one was given and the view is an XtraForm;
                // otherwise the window keeps its default icon.
                if (ico != null && view is DevExpress.XtraEditors.XtraForm xtraView)
                {
                    xtraView.IconOptions.SvgImage = ico;
                }
                view.Show();
            }
            catch (Exception ex)
            {
                // Failures in this overload are shown in a message box rather than through
                // NotifyG.
                MessageBox.Show(ex.ToString());
            }
        }


        public static void ShowDebugView(string tookitName)
        {
            // The module is looked up by instance name through the ContainerManage singleton, and
            // whatever Get returns is passed straight to DebugView.
            new AT.Librarys.Container.View.DebugView(Container?.Get<IModuleBase>(tookitName)).Show();
        }
        public static void ShowStationView(string stationName = null)
        {
            // Delegates to the DebugStationView singleton; a null stationName is passed through
            // unchanged.
            AT.Librarys.Container.View.DebugStationView.Instance.ShowView(stationName);
        }

        /// <summary>
        /// 显示查询页面
        /// </summary>
        public static void ShowDataQueryView()
        {
            try
            {
                // The window is recreated when it was never opened or its handle is gone, because
                // a closed form cannot be shown again. Otherwise the existing window is activated
                // and shown. The log, setting and about views below follow the same pattern.
                if (queryView == null || !queryView.IsHandleCreated)
                {
                    queryView = new AT.Librarys.Container.View.QueryDataView();
                    queryView.Show();
                }
                else
                {
                    queryView.Activate();
                    queryView.Show();
                }
            }
            catch (Exception ex)
            {
                NotifyG?.Error(ex.ToString());
            }
        }

        /// <summary>
        /// 显示日志界面
        /// </summary>
        public static void ShowLogView()
        {
            try
            {
                if (logView == null || !logView.IsHandleCreated)
                {
                    logView = new AT.Librarys.Container.View.LogView();
                    logView.Show();
                }
                else
                {
                    logView.Activate();
                    logView.Show();
                }
            }
            catch (Exception ex)
            {
                NotifyG?.Error(ex.ToString());
            }
        }

        /// <summary>
        /// 显示设置界面
        /// </summary>
        public static void ShowSettingView()
        {
            try
            {
                if (settingView == null || !settingView.IsHandleCreated)
                {
                    settingView = new AT.Librarys.Container.View.SettingView();
                    settingView.Show();
                }
                else
                {
                    settingView.Activate();
                    settingView.Show();
                }
            }
            catch (Exception ex)
            {
                NotifyG?.Error(ex.ToString());
            }
        }

        /// <summary>
        /// 显示关于界面
        /// </summary>
        public static void ShowAboutView()
        {
            try
            {
                if (aboutView == null || !aboutView.IsHandleCreated)
                {
                    aboutView = new AT.Librarys.Container.View.AboutView();
                    aboutView.Show();
                }
                else
                {
                    aboutView.Activate();
                    aboutView.Show();
                }
            }
            catch (Exception ex)
            {
                NotifyG?.Error(ex.ToString());
            }
        }


        /// <summary>
        /// 获取实例
        /// </summary>
        public static T Get<T>(string name) where T : class
        {
            // Thin wrapper over ContainerManage.Instance.Get<T>; the lookup is by instance name.
            return ContainerManage.Instance.Get<T>(name);
        }

        /// <summary>
        /// 更新引用模块
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="toolName">工具名称</param>
        /// <param name="instance">引用实例</param>
        /// <returns></returns>
        public static T UpdateToolkit<T>(string toolName, T instance) where T : class, Toolkit.IToolkitBase
        {
            // Keeps the caller's reference while it still points at the named tool. Otherwise, for
            // example with an instance named CamA and toolName CamB, it returns Get<T>("CamB"). A
            // null instance is always looked up again.
            if (instance == null || instance.InstanceName != toolName)
            {
                return Get<T>(toolName);
            }
            return instance;
        }

        /// <summary>
        /// 更新引用工位
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="stationName"></param>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static T UpdateStation<T>(string stationName, T instance) where T : class, Station.IStationBase
        {
            // Same rule as UpdateToolkit, applied to stations.
            if (instance == null || instance.InstanceName != stationName)
            {
                return Get<T>(stationName);
            }
            return instance;
        }

        /// <summary>
        /// 获取接口类型别名
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static string GetInterfaceTypeAlias<T>() where T : class
        {
            try
            {
                // Reads TypeAliasAttribute declared on T itself. It returns null when T has none,
                // and an empty string only when reflection throws.
                var typeAlias = typeof(T).GetCustomAttribute<TypeAliasAttribute>();
                return typeAlias?.Name;
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
                return string.Empty;
            }
        }


        /// <summary>
        /// 获取所有继承（继承后仍然存在原对象中）于类的对象名称列表
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <returns></returns>
        public static List<string> GetInheritInterfaceName<T>()
        {
            try
            {
                // Scans only the assembly that contains DS. The result holds every interface there
                // that is assignable to T, which includes T itself when T is an interface in that
                // assembly. Entries are full type names from Type.ToString. Returns null rather
                // than an empty list when reflection fails.
                return typeof(DS).Assembly
                     .GetTypes()
                     .Where(t => typeof(T).IsAssignableFrom(t))
                    .Where(t => t.IsInterface)
                     .Select(t => t.ToString())
                    .ToList();
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
                return null;
            }
        }


        /// <summary>
        /// 在另一个线程中删除文件夹下的过期文件,删除空文件夹
        /// </summary>
        public static void DeleteOverdueFolderFile(string dir, double indate)
        {
            // Runs as a fire-and-forget task, so the caller returns at once and errors surface
            // only through NotifyG. indate is an age in days, measured from each entry's creation
            // time.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    if (Directory.Exists(dir))
                    {
                        //文件夹目录下所有的文件和文件夹路径
                        List<string> allFilePath = GetAllDirectoryPath(dir, indate);
                        // GetAllDirectoryPath places each directory after its contents, so files
                        // are deleted before their folder is tested for emptiness. The root dir
                        // itself is never listed and never deleted.
                        foreach (var path in allFilePath)
                        {
                            //这里传入的路径有可能是文件路径，有可能是目录路径
                            if (File.Exists(path))
                            {
                                // An entry is expired when creation time plus indate lies in the
                                // past. With indate 7, a file created 10 days ago gives −3 days
                                // and is deleted, while one created 5 days ago is kept.
                                if ((new FileInfo(path).CreationTime.AddDays(indate) - DateTime.Now).TotalSeconds < 0)
                                {
                                    File.Delete(path);
                                }
                            }
                            else
                            {
                                if (Directory.Exists(path))
                                {
                                    // A directory is deleted only if it is expired and, after the
                                    // file pass above, holds no files and no subdirectories. A
                                    // folder with a surviving file stays.
                                    if ((new DirectoryInfo(path).CreationTime.AddDays(indate) - DateTime.Now).TotalSeconds < 0 &&
                                        Directory.GetFiles(path).Length == 0 && Directory.GetDirectories(path).Length == 0)
                                    {
                                        Directory.Delete(path, true);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    NotifyG?.Error(ex.ToString());
                }
            });
        }

        /// <summary>
        /// 获取指定目录下的所有文件和文件夹
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        private static List<string> GetAllDirectoryPath(string folderPath, double indate)
        {
            List<string> list = new List<string>();
            try
            {

                // Every file at this level is listed regardless of age; the age test happens in
                // the caller.
                list.AddRange(Directory.GetFiles(folderPath));
                string[] directorys = Directory.GetDirectories(folderPath);
                if (directorys.Length != 0)
                {
                    foreach (var directory in directorys)
                    {
                        // Recurses only into expired subdirectories. A subdirectory younger than
                        // indate is skipped along with all its contents, even expired files inside
                        // it.
                        if ((new DirectoryInfo(directory).CreationTime.AddDays(indate) - DateTime.Now).TotalSeconds < 0)
                        {
                            //先列出其中的文件,文件删除后再检查文件夹是否为空
                            list.AddRange(GetAllDirectoryPath(directory, indate));
                            list.Add(directory);
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                // The error is reported and the partial list gathered so far is returned.
                NotifyG?.Error(ex.ToString());
            }
            return list;
        }

        /// <summary>
        /// 控制权限 0->所有人 1->对应用户等级能操作
        /// </summary>
        /// <param name="controls"></param>
        /// <param name="stationName"></param>
        /// <param name="curUserLevel"></param>
        /// <returns></returns>
        public static bool EnableStationControl(List<Control> controls, string stationName, Service.UserLevel? curUserLevel)
        {
            try
            {
                foreach (Control control in controls)
                {
                    //递归
                    if (control.Controls.Count > 0)
                    {
                        // Children are processed first for every control that has any, whether or
                        // not the parent has a Tag. The recursive call's result is ignored, and
                        // its errors are reported inside that call.
                        EnableStationControl(GetControls(control.Controls), stationName, curUserLevel);
                    }

                    if (control != null && control.Tag != null)
                    {
                        // Only controls with a non-empty Tag take part. The Tag text is the name
                        // looked up in the permission configuration.
                        if (string.IsNullOrEmpty(control?.Tag?.ToString()))
                        {
                            continue;
                        }

                        //默认高级用户都能操作
                        if (curUserLevel == AT.Librarys.Container.Service.UserLevel.四级)
                        {
                            // Level 四级 enables every tagged control without consulting the
                            // configuration, and never changes Visible.
                            control.Enabled = true;
                            continue;
                        }
                        else
                        {
                            if (!curUserLevel.HasValue)
                            {
                                // With no current user level, every tagged control is disabled.
                                control.Enabled = false;
                                continue;
                            }
                        }

                        string ctrlName = control.Tag.ToString();

                        // Three-step lookup: the station by name, then the entry for curUserLevel,
                        // then the control by its Tag name. Config is DS.Config, so this may
                        // trigger Init on first use. A missing entry at any step yields null.
                        var item = Config.StationPermissionItems.Find(p => p.StationName == stationName)
                            ?.Items.Find(p => p.UserLevel == curUserLevel)
                            ?.PermissionControls.Find(p=>p.Name== ctrlName);

                        // Controls with no matching entry keep their current Enabled and Visible
                        // state.
                        if (item != null)
                        {
                            control.Enabled = item.Enable;
                            control.Visible = item.Vivible;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                NotifyG?.Error(ex.ToString());
                return false;
            }
            // True means the walk finished; it does not tell whether any control was changed.
            return true;
        }

        /// <summary>
        /// 获取本窗体中的所有控件
        /// </summary>
        /// <returns>窗体中的所有控件</returns>
        public static List<Control> GetControls(Control.ControlCollection controls)
        {
            List<Control> lstControl = new List<Control>();
            try
            {
                // Copies the collection into a List so it can be passed back into
                // EnableStationControl.
                foreach (object item in controls)
                {
                    if (item is Control)
                    {
                        lstControl.Add(item as Control);
                    }
                }

            }
            catch (Exception ex)
            {
                NotifyG?.Error(ex.ToString());
            }
            return lstControl;
        }
    }

    /// <summary>
    /// 设备模式改变事件参数
    /// </summary>
    public class ModeChangeEventArgs : EventArgs
    {
        /// <summary>
        /// 模式
        /// </summary>
        public DeviceMode Mode { get; set; }
        public ModeChangeEventArgs() { }
        public ModeChangeEventArgs(DeviceMode mode)
        {
            this.Mode = mode;
        }
    }
}
