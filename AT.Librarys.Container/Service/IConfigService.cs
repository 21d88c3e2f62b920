using System;
using System.Collections.Generic;

namespace AT.Librarys.Container.Service
{
    /// <summary>
    /// 配置服务管理模块接口
    /// </summary>
    public interface IConfigService : IServiceBase, IModuleBase
    {
        /// <summary>
        /// 读取配置（配置默认不实时回写文件）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="instanceName">实例化名称</param>
        /// <param name="followProductModel">是否跟随产品型号</param>
        /// <returns></returns>
        T Read<T>(string instanceName, bool followProductModel) where T : ConfigBase, new();
        /// <summary>
        /// 保存(配置默认不实时回写文件：调用保存使得配置写入文件缓存中)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="instanceName"></param>
        /// <param name="config"></param>
        /// <param name="followProductModel">是否跟随产品型号</param>
        /// <param name="EnableValueChangeLog">变更值记录日志</param>
        /// <returns></returns>
        bool Save<T>(string instanceName, T config, bool followProductModel, bool EnableValueChangeLog = true) where T : ConfigBase, new();
        /// <summary>
        /// 获取所有配置
        /// </summary>
        /// <typeparam name="T">泛型</typeparam>
        /// <returns></returns>
        List<T> FindAll<T>() where T : ConfigBase, new();
        /// <summary>
        /// 删除配置
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="instanceName"></param>
        /// <returns></returns>
        bool Delete<T>(string instanceName) where T : ConfigBase, new();
        /// <summary>
        /// 删除配置按ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        bool Delete<T>(Guid id) where T : ConfigBase, new();
        /// <summary>
        /// 删除配置
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="instanceName"></param>
        /// <param name="createTime"></param>
        /// <returns></returns>
        bool Delete<T>(string instanceName, string createTime) where T : ConfigBase, new();
        /// <summary>
        /// 删除产品机型下的产品参数
        /// </summary>
        /// <returns></returns>
        bool DeleteProduceModel(string produceModelName);
        /// <summary>
        /// 配置发生修改
        /// </summary>
        event EventHandler<ConfigChangeEventArgs> ConfigChanged;
    }
}
