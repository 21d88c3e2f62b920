using System;
using System.Collections.Generic;

namespace AT.Librarys.Container.Service
{
    /// <summary>
    /// 服务基础接口
    /// </summary>
    public interface IServiceBase
    {
    }

    /// <summary>
    /// 通知服务接口(由主程序提供)
    /// </summary>
    public interface INotifyService : IServiceBase, IModuleBase
    {
        /// <summary>
        /// 错误通知
        /// </summary>
        void Error(string content);
        /// <summary>
        /// 普通通知
        /// </summary>
        void Info(string content);
        /// <summary>
        /// 报警通知
        /// </summary>
        void Alarm(string content);
        /// <summary>
        /// 增加分类通知
        /// </summary>
        /// <param name="name">分类名称</param>
        /// <param name="content">内容</param>
        void Add(string name, string content);
        /// <summary>
        /// 通知窗口置顶
        /// </summary>
        event EventHandler<NotifyWindowTopEventArgs> EventWindowTop;
    }

    /// <summary>
    /// 主窗口服务接口(由主程序提供)
    /// </summary>
    public interface IMainWindowService : IServiceBase, IModuleBase
    {
        /// <summary>
        /// 显示等待窗口
        /// </summary>
        void WaitDialogShow(string caption, string description);
        /// <summary>
        /// 关闭等待窗口
        /// </summary>
        void WaitDialogClose();
    }

    /// <summary>
    /// 用户服务接口(由主程序提供)
    /// </summary>
    public interface IUserService : IServiceBase, IModuleBase
    {
        /// <summary>
        /// 当前登录用户,未登录为空
        /// </summary>
        UserInfo CurrentUser { get; }
    }

    /// <summary>
    /// 工程服务接口(由主程序提供)
    /// </summary>
    public interface IProjectService : IServiceBase, IModuleBase
    {
        /// <summary>
        /// 设备名称
        /// </summary>
        string DeviceName { get; }
        /// <summary>
        /// 停止脚本
        /// </summary>
        /// <param name="name">脚本名称</param>
        bool Stop(string name);
        /// <summary>
        /// 获取界面设置(别名等)
        /// </summary>
        List<UIControlInfo> GetSetUI();
    }

    /// <summary>
    /// 权限服务接口
    /// </summary>
    public interface IPermissionService : IServiceBase, IModuleBase
    {
    }

    /// <summary>
    /// 产品型号服务接口
    /// </summary>
    public interface IProductModelService : IServiceBase, IModuleBase
    {
        /// <summary>
        /// 当前产品型号改变
        /// </summary>
        event EventHandler CurrentProductModelChangle;
        /// <summary>
        /// 当前产品型号
        /// </summary>
        string CurrentProductModel { get; set; }
        /// <summary>
        /// 系统标准型号名称
        /// </summary>
        string StandardModel { get; set; }
        /// <summary>
        /// 所有产品型号
        /// </summary>
        List<string> ProductModels { get; }
        /// <summary>
        /// 设置当前产品型号
        /// </summary>
        bool SetProductModel(string curProductModel);
        /// <summary>
        /// 添加产品型号
        /// </summary>
        bool Add(string productModel);
        /// <summary>
        /// 删除产品型号
        /// </summary>
        bool Delete(string productModel);
        /// <summary>
        /// 读取配置
        /// </summary>
        T ReadConfig<T>(string name) where T : ConfigBase, new();
        /// <summary>
        /// 显示产品型号编辑界面
        /// </summary>
        void ShowEditView();
    }

    /// <summary>
    /// 商店服务接口
    /// </summary>
    public interface IStoreService : IServiceBase, IModuleBase
    {
        /// <summary>
        /// 登录成功的OperationID,未登录为空
        /// </summary>
        string OperationID { get; }
        /// <summary>
        /// 显示商店界面
        /// </summary>
        void ShowStoreView();
    }

    /// <summary>
    /// 用户等级
    /// </summary>
    public enum UserLevel
    {
        /// <summary>
        /// Members take the implicit values 0 to 3 in declaration order. Inserting or reordering
        /// members changes any numeric cast or comparison made on them. 一级 is 0, so it is also the
        /// value of any unset UserLevel field, such as UIControlInfo.Level.
        /// </summary>
        一级,
        二级,
        三级,
        四级,
    }

    /// <summary>
    /// 登录扩展方式
    /// </summary>
    public enum LoginExtendCategory
    {
        /// <summary>
        /// Members are numbered 0 to 2 in declaration order. 刷卡 is 0, so it is the value
        /// LoginArgs.Categroy holds until it is set. Reordering members changes which method an
        /// unset or stored numeric value stands for.
        /// </summary>
        刷卡,
        指纹,
        人脸,
    }
}
