using System;
using System.Threading;
using System.Windows.Forms;

namespace AT.Service.StoreClient.Control
{
    /// <summary>
    /// 等待, 期间界面照常响应
    /// </summary>
    public class Sleep
    {
        /// <summary>
        /// 等待 ms 毫秒, 期间处理界面消息
        /// </summary>
        public void Wait(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(1);
            }
        }
    }
}
