using System;

namespace AT.Librarys.Container.Service
{
    /// <summary>
    /// 登录扩展接口
    /// </summary>
    public interface ILoginExtend:IModuleBase
    {
        /// <summary>
        /// 登录方式
        /// </summary>
        LoginExtendCategory LoginCategory { get; }
        /// <summary>
        /// 设备连接性
        /// </summary>
        bool Connected { get; }
        /// <summary>
        /// 连接设备
        /// </summary>
        /// <returns></returns>
        bool Connect();
        /// <summary>
        /// 断开设备
        /// </summary>
        /// <returns></returns>
        bool Disconnect();
        /// <summary>
        /// 开始辨识
        /// </summary>
        void StartIdentify();
        /// <summary>
        /// 结束辨识
        /// </summary>
        void EndIdentify();
        /// <summary>
        /// 通知设备进行录入
        /// </summary>
        /// <param name="userID"></param>
        void Register(int userID);
        /// <summary>
        /// 辨识事件
        /// </summary>
        event EventHandler<LoginArgs> EventIdentify;
        /// <summary>
        /// 录入事件
        /// </summary>
        event EventHandler<LoginArgs> EventRegister;
    }
}
