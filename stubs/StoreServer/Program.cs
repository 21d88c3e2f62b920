// 商店服务器替身的启动程序: 按设置 (App.config; 端口可由环境变量 AT_STORE_PORT 指定) 在 127.0.0.1 上打开商店服务。
using System;
using System.Configuration;
using System.IO;
using System.Threading;

namespace AT.StoreServer
{
    static class Program
    {
        static void Main()
        {
            var settings = ConfigurationManager.AppSettings;
            var port = int.Parse(Environment.GetEnvironmentVariable("AT_STORE_PORT") ?? settings["StorePort"]);
            var service = new StoreService(settings["AdminName"], settings["AdminPassword"], Path.Combine(AppDomain.CurrentDomain.BaseDirectory, settings["DataFolder"]))
            {
                SessionTimeout = TimeSpan.FromMinutes(double.Parse(settings["SessionMinutes"])),
                RegisterInterval = TimeSpan.FromMinutes(double.Parse(settings["RegisterMinutes"])),
            };
            var host = service.Open(port);
            Console.WriteLine("商店服务已启动: " + host.BaseAddresses[0] + " (输入 approve 用户名 审核注册的用户)");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.StartsWith("approve "))
                    Console.WriteLine(service.Approve(line.Substring(8).Trim()) ? "已审核" : "没有这个用户");
            }
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
