/*
 * Runs ScriptStation.Execute the way the program does, against test doubles registered in
 * DS.Container under the names the script looks up: a PLC, a robot TCP client and a positioning
 * station with its camera and window. Each run writes the trigger to D9004, then clears the PLC's
 * write log so the asserts see only the script's own writes. A trigger of 1 resets D9004 and
 * writes a result code to D9005, plus the machine point when positioning succeeds. A trigger of 0
 * returns null, and a missing tool returns false before any write.
 */
using AT.Devices;
using AT.Librarys.Container;
using AT.Librarys.Container.Device;
using AT.Librarys.Container.Service;
using AT.Librarys.Container.Station;
using AT.Librarys.Container.Toolkit.Communication;
using AT.Librarys.Container.Toolkit.Vision;
using AT.Tests;
using System.Linq;
using Xunit;

namespace AT.Script.Tests
{
    /// <summary>
    /// 工作区脚本: 设备替身按脚本查找的名称注册在容器中, 像程序一样运行 ScriptStation.Execute
    /// </summary>
    public class ScriptTests
    {
        private readonly CommPLC plc = new CommPLC { InstanceName = "前段PLC" };
        /// <summary>
        /// The camera reports the part at pixel (100, 200) with angle -30; the window's
        /// PixelEquivalent of 0.1 turns that into 10 and 20, the values checked in D9500 and D9510.
        /// </summary>
        private readonly GrabImage camera = new GrabImage { InstanceName = "相机", Part = new CPointAngle(100, 200, -30) };
        private readonly ScriptStation script = new ScriptStation();
        private readonly PositionStation station;

        public ScriptTests()
        {
            TestHost.Init();
            var window = new WindowImage { InstanceName = "窗体", PixelEquivalent = 0.1 };
            station = new PositionStation { InstanceName = "01撕膜区入料定位", GrabImage = camera, WindowImage = window };
            // Each double is registered under its interface type and the instance name the script
            // asks for.
            DS.Container.AddOrUpdate<ICommPLC>(null, plc.InstanceName, nameof(CommPLC), plc);
            DS.Container.AddOrUpdate<ITCPClient>(null, "撕膜区机器人", nameof(RobotClient), new RobotClient { InstanceName = "撕膜区机器人" });
            DS.Container.AddOrUpdate<IPositionStation>(null, station.InstanceName, nameof(PositionStation), station);
            // The PLC is connected before the first Write in Execute.
            plc.Connect();
        }

        private bool? Execute(string trigger)
        {
            plc.Write(CommDataType.Int16, "D9004", trigger);
            plc.Written.Clear();
            return script.Execute();
        }

        /// <summary>
        /// Read returns the value boxed as object, so it is unboxed as float before widening to
        /// double for InRange.
        /// </summary>
        private double Float(string address) => (float)plc.Read(CommDataType.Float, address);

        [Fact]
        public void Trigger_resets_D9004_and_writes_machine_point_and_OK()
        {
            Assert.True(Execute("1"));

            // Split('(')[0] keeps only the address from log entries such as "D9004(Int16)=0".
            Assert.Equal(new[] { "D9004", "D9500", "D9510", "D9520", "D9005" }, plc.Written.Select(p => p.Split('(')[0]));
            Assert.Equal((short)0, plc.Read(CommDataType.Int16, "D9004"));
            // The ranges allow for float rounding: 100 × 0.1 is checked as 10 within 0.01.
            Assert.InRange(Float("D9500"), 9.99, 10.01);
            Assert.InRange(Float("D9510"), 19.99, 20.01);
            // The angle passes through unscaled.
            Assert.InRange(Float("D9520"), -30.05, -29.95);
            Assert.Equal((short)1, plc.Read(CommDataType.Int16, "D9005"));
        }

        [Fact]
        public void No_trigger_returns_null_and_writes_nothing()
        {
            Assert.Null(Execute("0"));
            Assert.Empty(plc.Written);
        }

        [Fact]
        public void Failed_positioning_writes_2_to_D9005()
        {
            // No part found: the run still succeeds, but only the reset and result code 2 are
            // written.
            camera.Part = null;

            Assert.True(Execute("1"));

            Assert.Equal(new[] { "D9004(Int16)=0", "D9005(Int16)=2" }, plc.Written);
        }

        [Fact]
        public void Grab_that_throws_after_the_reset_writes_2_to_D9005()
        {
            // With no camera the grab throws after D9004 is reset, so Execute returns false yet
            // still writes 2 to D9005.
            station.GrabImage = null;

            Assert.False(Execute("1"));

            Assert.Equal(new[] { "D9004(Int16)=0", "D9005(Int16)=2" }, plc.Written);
        }

        [Fact]
        public void Missing_tool_is_reported_and_returns_false()
        {
            // The robot lookup fails before anything is written to the PLC.
            DS.Container.Delete("撕膜区机器人");

            Assert.False(Execute("1"));

            Assert.Equal("错误|" + script.Name + ":获取工具失败:撕膜区机器人", TestHost.LastLine);
            Assert.Empty(plc.Written);
        }
    }
}
