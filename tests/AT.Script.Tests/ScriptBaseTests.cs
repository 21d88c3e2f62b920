using AT.Librarys.Container.Service;
using AT.Tests;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace AT.Script.Tests
{
    /// <summary>
    /// J5 脚本基类: 经由工作区脚本 ScriptStation
    /// </summary>
    public class ScriptBaseTests
    {
        public ScriptBaseTests() => TestHost.Init();

        [Fact]
        public void MonitorVariables_raises_every_field_with_its_value()
        {
            var script = new ScriptStation { Name = "监视脚本" };
            MonitorVariablesEventArgs args = null;
            EventHandler<MonitorVariablesEventArgs> handler = (s, e) => args = e;
            ScriptBase.VariablesChangeEvent += handler;
            try
            {
                script.MonitorVariables();
            }
            finally
            {
                ScriptBase.VariablesChangeEvent -= handler;
            }

            Assert.Equal("监视脚本", args.Name);
            Assert.Equal(new[] { "commPLC", "positionResult", "positionStation", "receiveAdress", "resultAdress", "tCPClient", "u_Adress", "x_Adress", "y_Adress" },
                args.Values.Select(p => p.Name).OrderBy(p => p, StringComparer.Ordinal));
            Assert.Equal("D9004", args.Values.Single(p => p.Name == "receiveAdress").Value);
            Assert.Null(args.Values.Single(p => p.Name == "commPLC").Value);
        }

        private class Para
        {
            public int Count { get; set; }
            public string Text { get; set; }
            public List<int> Items { get; set; }
            public double[] Values { get; set; }
        }

        private static Para NewPara(int capacity) =>
            new Para { Count = 1, Text = "a", Items = new List<int>(capacity) { 1, 2 }, Values = new[] { 0.5, 1.5 } };

        [Fact]
        public void CompareProperties_is_true_only_for_equal_values_and_contents()
        {
            Assert.True(ScriptBase.CompareProperties(NewPara(2), NewPara(8)));

            foreach (var change in new Action<Para>[] { p => p.Count = 2, p => p.Text = "b", p => p.Items[1] = 3, p => p.Items.Add(3), p => p.Values[0] = 2 })
            {
                var other = NewPara(2);
                change(other);
                Assert.False(ScriptBase.CompareProperties(NewPara(2), other));
            }
        }

        [Fact]
        public void Notify_helpers_and_Stop_go_through_the_shell_services()
        {
            var script = new ScriptStation { Name = "通知脚本" };

            script.NotifyGAdd("普通");
            Assert.Equal("通知脚本|普通", TestHost.LastLine);
            script.NotifyGError("异常");
            Assert.Equal("错误|通知脚本:异常", TestHost.LastLine);
            script.NotifyGAlarm("报警");
            Assert.Equal("报警|通知脚本 报警", TestHost.LastLine);

            Assert.True(script.Stop());
            Assert.Equal("通知脚本", TestHost.Project.Stopped.Last());
        }
    }
}
