// 主程序外壳的主窗口、用户与工程服务替身: 只提供本项目代码调用的成员。
using AT.Librarys.Container.Service;
using System;
using System.Collections.Generic;

namespace AT.Shell
{
    /// <summary>
    /// 主窗口服务(外壳替身): 等待窗口只写控制台
    /// </summary>
    public class MainWindowService : ServiceBase<ConfigBase>, IMainWindowService
    {
        public void WaitDialogShow(string caption, string description) => Console.WriteLine($"{caption}: {description}");

        public void WaitDialogClose() { }
    }

    /// <summary>
    /// 用户服务(外壳替身): 当前用户由启动程序设定
    /// </summary>
    public class UserService : ServiceBase<ConfigBase>, IUserService
    {
        public UserInfo CurrentUser { get; set; }
    }

    /// <summary>
    /// 工程服务(外壳替身)
    /// </summary>
    public class ProjectService : ServiceBase<ConfigBase>, IProjectService
    {
        public string DeviceName { get; set; } = "设备";

        /// <summary>
        /// 已请求停止的脚本名称
        /// </summary>
        public List<string> Stopped { get; } = new List<string>();

        /// <summary>
        /// 界面设置(别名等)
        /// </summary>
        public List<UIControlInfo> UISet { get; } = new List<UIControlInfo>();

        public bool Stop(string name)
        {
            Stopped.Add(name);
            return true;
        }

        public List<UIControlInfo> GetSetUI() => UISet;
    }
}
