/*
 * Runs code that blocks on modal forms: a WinForms timer polls every 200 ms while the action runs,
 * records each modal form's title, passes the form to the optional callback and closes it if still
 * visible. The timer ticks only while a message loop runs, which the modal dialog itself supplies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AT.Tests
{
    /// <summary>
    /// 运行会弹出模态对话框(如 MessageBox)的代码: 对话框出现后自动关闭, 并记下其标题
    /// </summary>
    static class Dialogs
    {
        public static List<string> Run(Action action, Action<Form> onShown = null)
        {
            var titles = new List<string>();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    titles.Add(form.Text);
                    onShown?.Invoke(form);
                    if (!form.IsDisposed && form.Visible)
                        form.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return titles;
        }
    }
}
