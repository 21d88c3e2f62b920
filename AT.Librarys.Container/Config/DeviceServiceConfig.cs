using AT.Librarys.Container.Service;
using System.Collections.Generic;

namespace AT.Librarys.Container.Config
{
    /// <summary>
    /// 设备服务配置(工位控件权限)
    /// </summary>
    public class DeviceServiceConfig : ConfigBase
    {
        /// <summary>
        /// 各工位的控件权限
        /// </summary>
        public List<StationPermissionItem> StationPermissionItems { get; set; } = new List<StationPermissionItem>();
    }

    /// <summary>
    /// 工位控件权限
    /// </summary>
    public class StationPermissionItem
    {
        /// <summary>
        /// 工位名称
        /// </summary>
        public string StationName { get; set; }

        /// <summary>
        /// 各用户等级的控件权限
        /// </summary>
        public List<UserLevelPermissionItem> Items { get; set; } = new List<UserLevelPermissionItem>();
    }

    /// <summary>
    /// 用户等级的控件权限
    /// </summary>
    public class UserLevelPermissionItem
    {
        /// <summary>
        /// 用户等级
        /// </summary>
        public UserLevel UserLevel { get; set; }

        /// <summary>
        /// 控件权限
        /// </summary>
        public List<PermissionControl> PermissionControls { get; set; } = new List<PermissionControl>();
    }

    /// <summary>
    /// 控件权限(按控件Tag名称)
    /// </summary>
    public class PermissionControl
    {
        /// <summary>
        /// 控件名称(Tag)
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 可用
        /// </summary>
        public bool Enable { get; set; } = true;

        /// <summary>
        /// 可见
        /// </summary>
        public bool Vivible { get; set; } = true;
    }

    /// <summary>
    /// 工位控件名称
    /// </summary>
    public class StationControlsName
    {
    }
}
