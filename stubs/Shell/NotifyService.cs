// 主程序外壳的通知服务替身: 通知写入控制台与内存列表, GetUICtl 给出显示通知的面板。
using AT.Librarys.Container.Service;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AT.Shell
{
    /// <summary>
    /// 通知服务(外壳替身)
    /// </summary>
    public class NotifyService : ServiceBase<ConfigBase>, INotifyService
    {
        private ListBox listBox = new ListBox { Dock = DockStyle.Fill, HorizontalScrollbar = true };
        private UserControl panel;

        /// <summary>
        /// 收到的通知, 每条为 "分类|内容"
        /// </summary>
        public List<string> Lines { get; } = new List<string>();

        public event EventHandler<NotifyWindowTopEventArgs> EventWindowTop;

        public void Error(string content) { Write("错误", content); EventWindowTop?.Invoke(this, new NotifyWindowTopEventArgs("错误")); }

        public void Info(string content) => Write("信息", content);

        public void Alarm(string content) { Write("报警", content); EventWindowTop?.Invoke(this, new NotifyWindowTopEventArgs("报警")); }

        public void Add(string name, string content) => Write(name, content);

        public override UserControl GetUICtl()
        {
            if (panel == null || panel.IsDisposed)
            {
                // 面板随关闭的窗体释放后, 重建列表并带上已有的通知
                if (listBox.IsDisposed)
                {
                    listBox = new ListBox { Dock = DockStyle.Fill, HorizontalScrollbar = true };
                    lock (Lines) { listBox.Items.AddRange(Lines.ToArray()); }
                }
                panel = new UserControl { Dock = DockStyle.Fill };
                panel.Controls.Add(listBox);
            }
            return panel;
        }

        private void Write(string category, string content)
        {
            var line = category + "|" + content;
            lock (Lines) { Lines.Add(line); }
            Console.WriteLine($"[{DateTime.Now:HH:mm:ss}] {category}: {content}");
            if (listBox.IsHandleCreated)
                listBox.BeginInvoke(new Action(() => listBox.Items.Add(line)));
            else
                listBox.Items.Add(line);
        }
    }
}
