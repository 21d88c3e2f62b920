/*
 * Tests ScriptBase through a ScriptStation instance. MonitorVariables raises the static
 * VariablesChangeEvent with the script name and each field's name and value. CompareProperties
 * compares property values and collection contents, and a property that cannot be compared gives
 * false plus an error line. The notify helpers and Stop go through the TestHost shell services,
 * read back from TestHost.LastLine and TestHost.Project.Stopped.
 */
using AT.Librarys.Container.Service;
using AT.Tests;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace AT.Script.Tests
{
    /// <summary>
    /// 脚本基类: 经由工作区脚本 ScriptStation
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
            // The event is static and shared by every script, so the handler is removed in finally
            // to keep it from leaking into other tests.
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
            // The names are sorted ordinally before comparing, so adding or removing any field of
            // ScriptStation makes this fail.
            Assert.Equal(new[] { "commPLC", "positionResult", "positionStation", "receiveAdress", "resultAdress", "tCPClient", "u_Adress", "x_Adress", "y_Adress" },
                args.Values.Select(p => p.Name).OrderBy(p => p, StringComparer.Ordinal));
            Assert.Equal("D9004", args.Values.Single(p => p.Name == "receiveAdress").Value);
            // commPLC is expected to be unset on a new script, so its reported value is null.
            Assert.Null(args.Values.Single(p => p.Name == "commPLC").Value);
        }

        public interface IPart { int Size { get; } }

        public class Part : IPart { public int Size { get; set; } }

        private class Para
        {
            public int Count { get; set; }
            public string Text { get; set; }
            public List<int> Items { get; set; }
            public double[] Values { get; set; }
            public ConcurrentDictionary<string, int> Named { get; set; }
            /// <summary>
            /// Part is declared as the interface, so changing Size on the Part behind it checks
            /// that nested objects are compared by their own properties.
            /// </summary>
            public IPart Part { get; set; }
            /// <summary>
            /// NewPara leaves Empty null, so setting it to an empty list checks null against a
            /// non-null value.
            /// </summary>
            public List<int> Empty { get; set; }
        }

        private class Indexed
        {
            public Dictionary<string, int> Table { get; set; }
        }

        /// <summary>
        /// The capacity is not part of the contents: NewPara(2) and NewPara(8) hold the same items
        /// and must compare equal.
        /// </summary>
        private static Para NewPara(int capacity) =>
            new Para { Count = 1, Text = "a", Items = new List<int>(capacity) { 1, 2 }, Values = new[] { 0.5, 1.5 },
                Named = new ConcurrentDictionary<string, int> { ["x"] = 1, ["y"] = 2 }, Part = new Part { Size = 1 } };

        [Fact]
        public void CompareProperties_is_true_only_for_equal_values_and_contents()
        {
            Assert.True(ScriptBase.CompareProperties(NewPara(2), NewPara(8)));

            // Each action changes exactly one value on a fresh copy, so every case is compared
            // alone against an unchanged NewPara(2).
            foreach (var change in new Action<Para>[] { p => p.Count = 2, p => p.Text = "b", p => p.Items[1] = 3, p => p.Items.Add(3), p => p.Values[0] = 2,
                p => p.Named["y"] = 3, p => ((Part)p.Part).Size = 2, p => p.Empty = new List<int>() })
            {
                var other = NewPara(2);
                change(other);
                Assert.False(ScriptBase.CompareProperties(NewPara(2), other));
            }

            // 比较出错(字典的索引器属性): 报告并视为不同
            Assert.False(ScriptBase.CompareProperties(new Indexed { Table = new Dictionary<string, int> { ["x"] = 1 } }, new Indexed { Table = new Dictionary<string, int> { ["x"] = 2 } }));
            // Error lines from the shell start with the "错误|" prefix.
            Assert.StartsWith("错误|", TestHost.LastLine);
        }

        [Fact]
        public void Notify_helpers_and_Stop_go_through_the_shell_services()
        {
            var script = new ScriptStation { Name = "通知脚本" };

            script.NotifyGAdd("普通");
            // The three helpers format differently: a plain line is "name|text", an error is
            // "错误|name:text", an alarm is "报警|name text".
            Assert.Equal("通知脚本|普通", TestHost.LastLine);
            script.NotifyGError("异常");
            Assert.Equal("错误|通知脚本:异常", TestHost.LastLine);
            script.NotifyGAlarm("报警");
            Assert.Equal("报警|通知脚本 报警", TestHost.LastLine);

            // Stop reports success and the script name is recorded last in the project's stopped
            // list.
            Assert.True(script.Stop());
            Assert.Equal("通知脚本", TestHost.Project.Stopped.Last());
        }
    }
}
