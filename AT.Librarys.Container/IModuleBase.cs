using AT.Librarys.Container.Service;
using DevExpress.Utils.Svg;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AT.Librarys.Container
{
    /// <summary>
    /// 模块基础接口类
    /// </summary>
    public interface IModuleBase
    {
        /// <summary>
        /// 所属工位名称
        /// </summary>
        string StationName { get; set; }
        /// <summary>
        /// 实例名称
        /// </summary>
        string InstanceName { get; set; }
        /// <summary>
        /// 模块名称(关联类型名)
        /// </summary>
        string ModuleName { get; set; }
        /// <summary>
        /// 归类
        /// </summary>
        ModuleCategory Category { get; set; }
        /// <summary>
        /// 是否跟随产品型号(影响产品型号是否独立保存模块配置)
        /// </summary>
        bool FollowProductModel { get; set; }
        /// <summary>
        /// 配置文件
        /// </summary>
        ConfigBase Config { get; set; }
        /// <summary>
        /// 当模块初始化的时候将执行一次
        /// </summary>
        /// <returns></returns>
        bool Init();
        /// <summary>
        /// 读取配置
        /// </summary>
        /// <returns></returns>
        object ConfigRead();
        /// <summary>
        /// 保存配置文件
        /// </summary>
        /// <returns></returns>
        bool ConfigSave();
        /// <summary>
        /// 删除配置文件
        /// </summary>
        /// <returns></returns>
        bool ConfigDelete();
        /// <summary>
        /// 执行模块命令(程序用的命令;界面绑定的命令不要放这里)
        /// </summary>
        /// <param name="cmd">命令名称</param>
        /// <param name="para">参数</param>
        /// <returns></returns>
        object ExecuteCommand(string cmd, object para);
        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="name">参数名称</param>
        /// <param name="value">参数值</param>
        /// <returns></returns>
        bool SetPara(string name, object value);
        /// <summary>
        /// 获取模块参数
        /// </summary>
        /// <param name="name">参数名称</param>
        /// <returns></returns>
        object GetPara(string name);
        /// <summary>
        /// 设置模块参数
        /// </summary>
        /// <param name="itemName"></param>
        /// <param name="valueName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        bool SetPara(string itemName, string valueName, object value);
        /// <summary>
        /// 获取模块参数
        /// </summary>
        /// <param name="itemName"></param>
        /// <param name="valueName"></param>
        /// <returns></returns>
        object GetPara(string itemName, string valueName);
        /// <summary>
        /// 获取引用模块关系链
        /// </summary>
        /// <returns></returns>
        List<RefModuleInfo> GetReference();
        /// <summary>
        /// 安装或更新引用模块
        /// </summary>
        /// <returns></returns>
        bool InstallOrUpdateRef(string propertyName, IModuleBase module);
        /// <summary>
        /// 卸载掉指定模块
        /// </summary>
        /// <param name="module"></param>
        /// <returns></returns>
        bool UninstallRef(IModuleBase module);

        /// <summary>
        /// 卸载引用
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="module"></param>
        /// <returns></returns>
        bool UninstallRef(string propertyName, IModuleBase module);
        /// <summary>
        /// 获取控制UI
        /// </summary>
        /// <returns></returns>
        UserControl GetUDCtl();
        /// <summary>
        /// 获取控制UI
        /// </summary>
        /// <returns></returns>
        UserControl GetUDCtl(object para);
        /// <summary>
        /// 获取控制UI
        /// </summary>
        /// <returns></returns>
        UserControl GetUDCtl(object para1, object para2);
        /// <summary>
        /// 获取控制扩展1UI
        /// </summary>
        /// <returns></returns>
        UserControl GetUDEx1Ctl();
        /// <summary>
        /// 获取控制扩展2UI
        /// </summary>
        /// <returns></returns>
        UserControl GetUDEx2Ctl();
        /// <summary>
        /// 控制UI加载事件
        /// </summary>
        event EventHandler<UDEventArgs> LoadUD;
        /// <summary>
        /// 触发加载事件
        /// </summary>
        /// <param name="args"></param>
        void OnLoadUD(UDEventArgs args);
        /// <summary>
        /// 获取UI
        /// </summary>
        /// <returns></returns>
        UserControl GetUICtl();
        /// <summary>
        /// 获取UI扩展1
        /// </summary>
        /// <returns></returns>
        UserControl GetUIEx1Ctl();
        /// <summary>
        /// 获取UI扩展2
        /// </summary>
        /// <returns></returns>
        UserControl GetUIEx2Ctl();
        /// <summary>
        /// 获取UI
        /// </summary>
        /// <returns></returns>
        UserControl GetUICtl(object para);
        /// <summary>
        /// 获取查询UI
        /// </summary>
        /// <returns></returns>
        UserControl GetUQCtl();
        /// <summary>
        /// 获取查询UI扩展1
        /// </summary>
        /// <returns></returns>
        UserControl GetUQEx1Ctl();
        /// <summary>
        /// 获取查询UI扩展2
        /// </summary>
        /// <returns></returns>
        UserControl GetUQEx2Ctl();
        /// <summary>
        /// 获取UI
        /// </summary>
        /// <returns></returns>
        UserControl GetUQCtl(object para);
        /// <summary>
        /// 获取图标
        /// </summary>
        /// <returns></returns>
        SvgImage GetICO();
        /// <summary>
        /// 打开相关帮助
        /// </summary>
        /// <returns></returns>
        string OpenHelp();
        /// <summary>
        /// 版本
        /// </summary>
        string Version { get; set; }
        /// <summary>
        /// 释放 销毁通知
        /// </summary>
        void Dispose();
    }
    /// <summary>
    /// 组态状态
    /// </summary>
    public enum Status
    {
        /// <summary>
        /// 空状态
        /// </summary>
        NULL = 0,
        /// <summary>
        /// 运行中
        /// </summary>
        Running = 1,
        /// <summary>
        /// 已完成
        /// </summary>
        Finish= 2,
        /// <summary>
        /// 已停止
        /// </summary>
        Stop = 3,
        /// <summary>
        /// 已异常停止
        /// </summary>
        Abort = 4,
        /// <summary>
        /// 系统发现错误
        /// </summary>
        Exception=5
    }
    /// <summary>
    /// 模块组态设计界面
    /// </summary>
    public enum AddModuleCategory
    {
        /// <summary>
        /// 工位
        /// </summary>
        Station,
        /// <summary>
        /// 工具包
        /// </summary>
        Toolkit        
    }
    /// <summary>
    /// 模块归类
    /// </summary>
    public enum ModuleCategory
    {
        /// <summary>
        /// 基础库
        /// </summary>
        Librarys,
        /// <summary>
        /// 服务
        /// </summary>
        Service,
        /// <summary>
        /// 工位
        /// </summary>
        Station,
        /// <summary>
        /// 工具包
        /// </summary>
        Toolkit,
        /// <summary>
        /// 空白模块
        /// </summary>
        NULL,
    }
    /// <summary>
    /// 模块引用关系枚举
    /// </summary>
    public enum ReferenceCategory
    {
        /// <summary>
        /// 构造函数中引用
        /// </summary>
        构造,
        /// <summary>
        /// 属性引用
        /// </summary>
        引用
    }
    /// <summary>
    /// 设备模式
    /// </summary>
    public enum DeviceMode
    {
        /// <summary>
        /// 给模块提供的未知选项
        /// </summary>
        空,
        /// <summary>
        /// 开发设备
        /// </summary>
        开发,
        /// <summary>
        /// 调试设备
        /// </summary>
        调试,
        /// <summary>
        /// 生产设备
        /// </summary>
        生产,
        /// <summary>
        /// GRR模式
        /// </summary>
        GRR,
        /// <summary>
        /// 清料模式
        /// </summary>
        清料,
        /// <summary>
        /// 空闲
        /// </summary>
        空闲,
        /// <summary>
        /// 点检模式
        /// </summary>
        点检,
    }
    /// <summary>
    /// 工位类型分类
    /// </summary>
    public enum StationCategory
    {
        /// <summary>
        /// 无规定
        /// </summary>
        空,
        /// <summary>
        /// 杂项
        /// </summary>
        扫码,
        /// <summary>
        /// 定位
        /// </summary>
        定位,
        /// <summary>
        /// 仪表
        /// </summary>
        仪表,
        /// <summary>
        /// 检测
        /// </summary>
        检测
    }
    /// <summary>
    /// 项目改变类型
    /// </summary>
    public enum ItemChangeCategory
    {
        /// <summary>
        /// 这个值没有
        /// </summary>
        Null,
        /// <summary>
        /// 增加类型
        /// </summary>
        AddType,
        /// <summary>
        /// Create has no explicit value, so it takes 2 from its place after AddType. Every member
        /// of this enum is numbered by position, so inserting or reordering a member shifts all the
        /// values after it: Add is 3, Update 4 and Delete 5. Any stored or compared numeric value
        /// would then point at a different member.
        /// </summary>
        Create,
        /// <summary>
        /// 两个都有就相同去重
        /// </summary>
        Add, 
        /// <summary>
        /// 两个都有不相同就是更新
        /// </summary>
        Update,
        /// <summary>
        /// Delete is the last member and takes 5. New members are only safe to append after it,
        /// where they leave the existing numbers unchanged.
        /// </summary>
        Delete,
    }
}
