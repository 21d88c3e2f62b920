/*
 * Drives ContainerManage from DS.Container through the life of types and instances. It registers a
 * type, creates instances and adds them keyed by station and instance name, then reaches them
 * through every lookup form. It also replaces instances, which disposes the old one, and deletes
 * by instance, station or module. The constructor subscribes to ItemsChange so each test can check
 * the category of the last change raised. Refused input is checked through return values and
 * TestHost.LastLine.
 */
using AT.Librarys.Container;
using AT.Librarys.Container.Service;
using AT.Librarys.Container.Station;
using AT.Librarys.Container.Toolkit;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace AT.Tests
{
    public interface IDemoTool : IToolkitBase { }

    /// <summary>
    /// Toolkit whose Dispose only sets a flag, so tests can see when the container releases an
    /// instance.
    /// </summary>
    public class DemoTool : ToolkitBase<ConfigBase>, IDemoTool
    {
        public bool Disposed;
        public override void Dispose() { Disposed = true; }
    }

    public class DemoStation : StationBase<ConfigBase>, IStationBase { }

    /// <summary>
    /// 模块容器
    /// </summary>
    public class ContainerTests
    {
        readonly ContainerManage c = DS.Container;
        /// <summary>
        /// Every ItemsChange event in order of arrival. A new list is made per test instance.
        /// </summary>
        readonly List<ItemChangeEventArgs> changes = new List<ItemChangeEventArgs>();

        public ContainerTests()
        {
            TestHost.Init();
            c.ItemsChange += (s, e) => changes.Add(e);
        }

        [Fact]
        public void TypeCreateAddUpdateQueryDelete()
        {
            // AddType stores the interface full name and version against DemoTool. CreateInstance
            // then copies the module name and version onto the new object and raises Create.
            Assert.True(c.AddType<IDemoTool>("演示工具", "AT.Demo", "1.0.1", typeof(DemoTool)));
            var type = c.GetType("演示工具");
            Assert.Equal(typeof(IDemoTool).FullName, type.InterfaceName);
            Assert.Contains(type, c.GetTypes<IToolkitBase>());
            Assert.Contains(type, c.GetTypes(typeof(IDemoTool).FullName));

            var tool = (DemoTool)c.CreateInstance("容器工具", type);
            tool.StationName = "容器工位";
            Assert.Equal(("演示工具", "容器工具", "1.0.1"), (tool.ModuleName, tool.InstanceName, tool.Version));
            Assert.Equal(ItemChangeCategory.Create, changes.Last().Category);

            // Adding raises Add. The station itself is added with a null station name.
            Assert.True(c.AddOrUpdate<IDemoTool>("容器工位", "容器工具", "演示工具", tool));
            Assert.Equal(ItemChangeCategory.Add, changes.Last().Category);
            var station = new DemoStation();
            Assert.True(c.AddOrUpdate<IStationBase>(null, "容器工位", "演示工位", station));

            // Each lookup form returns the same object: by name alone, by station plus name,
            // through the toolkit and station helpers, and through DS.UpdateToolkit/UpdateStation
            // with null.
            Assert.Same(tool, c.Get<IDemoTool>("容器工具"));
            Assert.Same(tool, c.Get<IDemoTool>("容器工位", "容器工具"));
            Assert.Same(tool, c.GetToolkit("容器工位", "容器工具"));
            Assert.Same(tool, c.GetToolkitInstance("容器工位", "容器工具"));
            Assert.Same(station, c.GetStation("容器工位"));
            Assert.Same(station, c.GetStationInstance("容器工位"));
            Assert.Contains(tool, c.GetModule(typeof(IDemoTool).FullName));
            Assert.Contains("容器工具", c.GetInstanceNames<IDemoTool>());
            Assert.Contains("容器工位", c.GetInstanceNamesAll());
            Assert.Same(tool, DS.UpdateToolkit<IDemoTool>("容器工具", null));
            Assert.Same(station, DS.UpdateStation<IStationBase>("容器工位", null));

            // 同一键(实例名+接口+工位)再次加入: 更新, 旧实例被释放
            var tool2 = new DemoTool();
            // The single remaining entry and GetFirst returning tool2 show the replace kept one
            // instance under the key.
            Assert.True(c.AddOrUpdate<IDemoTool>("容器工位", "容器工具", "演示工具", tool2));
            Assert.Equal(ItemChangeCategory.Update, changes.Last().Category);
            Assert.True(tool.Disposed);
            Assert.Single(c.Gets<IDemoTool>("容器工具"));
            Assert.Same(tool2, c.GetFirst<IDemoTool>());

            // Deleting disposes the instance and raises Delete. Station and type are then removed
            // and no longer found.
            Assert.True(c.DeleteToolkit("容器工位", "容器工具"));
            Assert.Equal(ItemChangeCategory.Delete, changes.Last().Category);
            Assert.True(tool2.Disposed);
            Assert.Null(c.Get<IDemoTool>("容器工具"));
            Assert.True(c.DeleteStation("容器工位"));
            Assert.Null(c.GetStation("容器工位"));
            Assert.True(c.DeleteType<IDemoTool>("演示工具"));
            Assert.Null(c.GetType("演示工具"));
        }

        [Fact]
        public void DeleteByModuleAndNameAndStation()
        {
            c.AddOrUpdate<IDemoTool>("容器工位B", "工具B1", "模块B", new DemoTool());
            c.AddOrUpdate<IDemoTool>("容器工位B", "工具B2", "模块B", new DemoTool());
            c.AddOrUpdate<IDemoTool>("容器工位C", "工具C1", "模块C", new DemoTool());
            c.AddOrUpdate<IDemoTool>("容器工位C", "工具C2", "模块C", new DemoTool());

            // DeleteModule removes every instance with that module name across stations.
            // DeleteToolkit with only a station removes all of that station's toolkits.
            Assert.True(c.DeleteModule("模块B"));
            Assert.Empty(c.Gets<IDemoTool>().Where(p => p.ModuleName == "模块B" || p.InstanceName.StartsWith("工具B")));
            Assert.True(c.DeleteToolkit("容器工位C"));
            Assert.Null(c.Get<IDemoTool>("容器工位C", "工具C1"));
            Assert.Null(c.Get<IDemoTool>("容器工位C", "工具C2"));

            // An instance added without a station can be removed by name alone.
            c.AddOrUpdate<IDemoTool>(null, "工具D", "模块D", new DemoTool());
            Assert.True(c.Delete("工具D"));
            Assert.Null(c.Get("工具D"));
        }

        [Fact]
        public void RefusedInputsAreReported()
        {
            // Refusals return false or null instead of throwing. An empty instance name and a null
            // instance are rejected, and DeleteStation checks both that the name exists and that
            // the entry is a station.
            Assert.False(c.AddOrUpdate<IDemoTool>(null, "", "模块", new DemoTool()));
            Assert.Equal("错误|添加或更新实例至容器失败,实例名称为空", TestHost.LastLine);
            Assert.False(c.AddOrUpdate<IDemoTool>(null, "工具", "模块", null));
            Assert.Null(c.CreateInstance("", new ModuleTypeInfo("x")));
            Assert.False(c.AddType<IDemoTool>("空类型", "", "", null));
            Assert.False(c.DeleteStation("不存在的工位"));
            Assert.Equal("错误|删除工位,不存在不存在的工位工位", TestHost.LastLine);
            c.AddOrUpdate<IDemoTool>(null, "不是工位", "模块", new DemoTool());
            Assert.False(c.DeleteStation("不是工位"));
            Assert.Equal("错误|删除工位,不是工位 不是工位类型", TestHost.LastLine);
            // Removes the non-station entry again so it does not show up in later tests.
            c.Delete("不是工位");
        }
    }
}
