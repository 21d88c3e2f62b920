/*
 * Exercises the configuration plugin through the product model and config services that DS exposes
 * after TestHost.Init. It covers plugin activation, adding, switching, saving and deleting product
 * models, and reading, saving, finding and deleting stored configs. It also checks a station whose
 * config swaps when the current product model changes. xUnit builds a new instance for each test,
 * so the constructor sets the current model back to 默认产品型号 every time, and each test that adds a
 * model deletes it before ending. Reported text is checked through TestHost.Notify and
 * TestHost.LastLine.
 */
using AT.Librarys.Container;
using AT.Librarys.Container.Service;
using AT.Librarys.Container.Station;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace AT.Tests
{
    /// <summary>
    /// Minimal config with one int that defaults to 10. Its DisplayName 速度 is the label that change
    /// events and the change log carry, as the save test checks.
    /// </summary>
    public class DemoConfig : ConfigBase
    {
        [System.ComponentModel.DisplayName("速度")]
        public int Speed { get; set; } = 10;
    }

    /// <summary>
    /// Station whose config is DemoConfig, used to watch a module reload its config when the
    /// product model switches.
    /// </summary>
    public class DemoConfigStation : StationBase<DemoConfig>, IStationBase { }

    /// <summary>
    /// 配置插件启动, 产品型号, 模块配置保存, 模块基类的配置部分
    /// </summary>
    public class ConfigurationTests
    {
        readonly IProductModelService models;
        readonly IConfigService configs;

        public ConfigurationTests()
        {
            TestHost.Init();
            models = DS.ProductModelService;
            configs = DS.ConfigService;
            // Resets the current model so a test does not start on whatever model an earlier test
            // switched to.
            models.SetProductModel("默认产品型号");
        }

        [Fact]
        public void PluginStartRegistersBothServices()
        {
            Assert.Equal("Active", DS.Container.GetBundleInfo().Single(p => p.SymbolicName == "AT.Service.Configuration").State);
            Assert.Equal("产品型号服务", models.InstanceName);
            Assert.Equal("配置服务", configs.InstanceName);
            // Starting the services leaves the product model database file in the work folder's
            // Config directory.
            Assert.True(File.Exists(Path.Combine(TestHost.WorkDir, "Config", "产品型号服务.db")));
        }

        [Fact]
        public void ProductModelsAddSetSaveDelete()
        {
            int changes = 0;
            // Counts raises of CurrentProductModelChangle. Only changes > 0 is checked, so the
            // number of raises per switch is not pinned.
            EventHandler handler = (s, e) => changes++;
            models.CurrentProductModelChangle += handler;
            Assert.True(models.Add("测试型号"));
            Assert.True(models.SetProductModel("测试型号"));
            models.CurrentProductModelChangle -= handler;
            Assert.True(changes > 0);
            Assert.Equal("测试型号", models.CurrentProductModel);
            models.StandardModel = "测试型号";

            Assert.True(models.ConfigSave());
            // ConfigSave logs the current type change as old -> new, here 默认产品型号 -> 测试型号, after
            // the 测试员 user.
            Assert.Contains("配置修改|测试员() 产品型号服务 (CurrentProductType)  默认产品型号 -> 测试型号", TestHost.Notify.Lines);

            // A per-model folder and a config saved while 测试型号 is current, so the delete below can
            // be seen removing both.
            var folder = Path.Combine(TestHost.WorkDir, "Config", "Project", "测试设备", "测试型号");
            Directory.CreateDirectory(folder);
            configs.Save("型号模块", new DemoConfig { Speed = 5 }, true);
            // Deleting the current model removes its folder and its configs and falls back to
            // 默认产品型号.
            Assert.True(models.Delete("测试型号"));
            Assert.False(Directory.Exists(folder));
            Assert.DoesNotContain("测试型号", models.ProductModels);
            Assert.Equal("默认产品型号", models.CurrentProductModel);
            Assert.DoesNotContain(configs.FindAll<DemoConfig>(), p => p.ProductModel == "测试型号");
            // An empty StandardModel reads back as 默认产品型号. The final ConfigSave stores this reset
            // state.
            models.StandardModel = "";
            Assert.Equal("默认产品型号", models.StandardModel);
            models.ConfigSave();
        }

        [Fact]
        public void ProductModelRefusals()
        {
            // Adding an existing name still returns true, but it logs an error and the list keeps
            // a single entry.
            Assert.True(models.Add("默认产品型号"));
            Assert.Equal("错误|添加产品型号 默认产品型号,已存在", TestHost.LastLine);
            Assert.Single(models.ProductModels, "默认产品型号");

            // Deleting 默认产品型号 returns false after a modal dialog titled 提示, which Dialogs.Run
            // closes and records.
            var titles = Dialogs.Run(() => Assert.False(models.Delete("默认产品型号")));
            Assert.Equal(new List<string> { "提示" }, titles);
            Assert.Contains("默认产品型号", models.ProductModels);

            // With the project service removed, delete fails and logs that the project service is
            // empty. The finally block puts the same instance back so later tests still find it.
            var project = DS.Container.GetLast<IProjectService>();
            DS.Container.Delete("工程服务");
            try
            {
                Assert.False(models.Delete("默认产品型号"));
                Assert.Equal("错误|删除产品型号失败,获取工程服务为空", TestHost.LastLine);
            }
            finally
            {
                DS.Container.AddOrUpdate<IProjectService>(null, "工程服务", "工程服务", project);
            }
        }

        [Fact]
        public void ConfigReadSaveFindDelete()
        {
            var changed = new List<ConfigChangeEventArgs>();
            EventHandler<ConfigChangeEventArgs> handler = (s, e) => changed.Add(e);
            configs.ConfigChanged += handler;
            try
            {
                // Reading a name not yet stored gives a config with the default Speed 10 and the
                // instance name filled in.
                var config = configs.Read<DemoConfig>("保存模块", false);
                Assert.Equal((10, "保存模块"), (config.Speed, config.InstanceName));
                config.Speed = 20;
                Assert.True(configs.Save("保存模块", config, false));
                // ConfigChanged carries one ValueChange per changed property, with old value, new
                // value and DisplayName: here Speed 10 -> 20, labelled 速度.
                var change = changed.Last().ValueChange.Single(p => p.Name == "Speed");
                Assert.Equal((10, 20, "速度"), ((int)change.OldValue, (int)change.NewValue, change.DisplayName));
                Assert.Contains("配置修改|测试员() 保存模块 速度(Speed)  10 -> 20", TestHost.Notify.Lines);
                Assert.Equal(20, configs.Read<DemoConfig>("保存模块", false).Speed);

                // 另存一个新对象: 按实例名称更新同一条配置
                Assert.True(configs.Save("保存模块", new DemoConfig { Speed = 30 }, false, false));
                // FindAll still holds a single 保存模块 entry, so the second save replaced it instead
                // of adding one.
                Assert.Single(configs.FindAll<DemoConfig>(), p => p.InstanceName == "保存模块");

                // Deletes by ID, reads again to recreate the entry, then deletes by name plus
                // CreateTime, so both delete overloads are covered.
                var other = configs.Read<DemoConfig>("保存其他", false);
                Assert.True(configs.Delete<DemoConfig>(other.ID));
                configs.Read<DemoConfig>("保存其他", false);
                var again = configs.FindAll<DemoConfig>().Single(p => p.InstanceName == "保存其他");
                Assert.True(configs.Delete<DemoConfig>("保存其他", again.CreateTime));
                Assert.True(configs.Delete<DemoConfig>("保存模块"));
                Assert.Empty(configs.FindAll<DemoConfig>().Where(p => p.InstanceName.StartsWith("保存")));
                // A second delete by name finds nothing and returns false.
                Assert.False(configs.Delete<DemoConfig>("保存模块"));
            }
            finally
            {
                // Detached in finally so the handler does not keep collecting events after a
                // failed assertion.
                configs.ConfigChanged -= handler;
            }
        }

        [Fact]
        public void ModuleConfigFollowsTheProductModel()
        {
            models.Add("跟随型号");
            // With FollowProductModel, 40 is saved under 默认产品型号, switching to 跟随型号 yields a fresh
            // default 10, and switching back restores 40.
            var station = new DemoConfigStation { InstanceName = "跟随工位", FollowProductModel = true };
            Assert.True(station.Init());
            Assert.Equal(ModuleCategory.Station, station.Category);
            station.config.Speed = 40;
            Assert.True(station.ConfigSave());

            models.SetProductModel("跟随型号");
            Assert.Equal(10, station.config.Speed);
            Assert.Equal("跟随型号", station.config.ProductModel);
            station.config.Speed = 50;
            station.ConfigSave();

            models.SetProductModel("默认产品型号");
            Assert.Equal(40, station.config.Speed);

            // ConfigDelete leaves no 跟随工位 entry for either model, as FindAll shows.
            Assert.True(station.ConfigDelete());
            Assert.Empty(configs.FindAll<DemoConfig>().Where(p => p.InstanceName == "跟随工位"));
            models.Delete("跟随型号");
        }
    }
}
