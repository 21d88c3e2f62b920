// 替代 "撕膜区机器人" 的 TCP 客户端 (ITCPClient; 真实的经 TCP 与机器人收发指令) 连同对端的机器人:
// 机器人收到 "X;Y;Z;U" 四个数的坐标指令回复 OK, 其他回复 NG。不连接任何网络地址。
using AT.Librarys.Container.Service;
using AT.Librarys.Container.Toolkit;
using AT.Librarys.Container.Toolkit.Communication;
using System;
using System.Linq;

namespace AT.Devices
{
    /// <summary>
    /// 机器人TCP客户端(替身)
    /// </summary>
    public class RobotClient : ToolkitBase<ConfigBase>, ITCPClient
    {
        public string SendWait(string message)
        {
            try
            {
                var fields = (message ?? "").TrimEnd('\r', '\n').Split(';');
                return fields.Length == 4 && fields.All(p => double.TryParse(p, out _)) ? "OK" : "NG";
            }
            catch (Exception ex)
            {
                NotifyGError(ex.Message);
                return null;
            }
        }
    }
}
