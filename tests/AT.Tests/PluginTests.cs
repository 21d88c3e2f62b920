/*
 * Installs a plugin folder through DS.Container and checks that the plugin starts, appears in the
 * bundle list and uninstalls. TestBundleActivator is the plugin's entry point: Start writes a
 * container string and Stop deletes it, which is how the tests observe activation and shutdown.
 * The install test copies the test assembly into a folder with the same name and writes a manifest
 * naming that assembly and the activator. It then reads back the bundle info, uninstalls the
 * plugin and checks that a second uninstall is refused.
 */
using AT.Librarys.Container;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UIShell.OSGi;
using Xunit;

namespace AT.Tests
{
    /// <summary>
    /// 测试插件的激活器: 启动时在容器中登记, 停止时删除
    /// </summary>
    public class TestBundleActivator : IBundleActivator
    {
        public void Start(IBundleContext context)
        {
            // Stores the bundle location under a fixed key; the test expects the value to equal
            // the full path of the plugin folder.
            ContainerManage.Instance.AddOrUpdate<string>(null, "测试插件已启动", context.Bundle.Name, context.Bundle.Location);
        }

        public void Stop(IBundleContext context)
        {
            // Deleting the key lets the test see that Stop ran, since Get then returns null.
            ContainerManage.Instance.Delete("测试插件已启动");
        }
    }

    /// <summary>
    /// 插件安装、列表、卸载(经 UIShell.OSGi 替身)
    /// </summary>
    public class PluginTests
    {
        [Fact]
        public void InstallListUninstall()
        {
            TestHost.Init();
            // 插件文件夹名与其程序集同名(版本从 文件夹\文件夹名.dll 读取)
            var dll = typeof(TestBundleActivator).Assembly.Location;
            var folder = Path.Combine(TestHost.WorkDir, "Bundles", "AT.Tests");
            Directory.CreateDirectory(folder);
            // The overwrite flag lets reruns replace a copy left by an earlier run.
            File.Copy(dll, Path.Combine(folder, "AT.Tests.dll"), true);
            File.WriteAllText(Path.Combine(folder, "Manifest.xml"),
                "<Bundle Name=\"测试插件\" SymbolicName=\"AT.Tests\" StartLevel=\"3\" InitializedState=\"Active\">" +
                "<Activator Type=\"AT.Tests.TestBundleActivator\" Policy=\"Immediate\" />" +
                "<Runtime><Assembly Path=\"AT.Tests.dll\" /></Runtime>" +
                "<Services><Service Interface=\"IDemo\" Type=\"Demo\" /></Services>" +
                "<Extension Point=\"Menu\"><Item>测试菜单</Item></Extension></Bundle>");

            Assert.True(DS.Container.InstallPlugin(folder));
            Assert.Equal(Path.GetFullPath(folder), DS.Container.Get<string>("测试插件已启动"));

            var info = DS.Container.GetBundleInfo().Single(p => p.SymbolicName == "AT.Tests");
            Assert.Equal("测试插件", info.Name);
            Assert.Equal(3, info.StartLevel);
            Assert.Equal("AT.Tests.TestBundleActivator", info.ActivatorFullName);
            // The manifest's Policy and InitializedState come back as display text, while State
            // keeps the raw "Active".
            Assert.Equal("立即激活", info.ActivatorPolicy);
            Assert.Equal("激活", info.InitializedState);
            Assert.Equal("Active", info.State);
            Assert.Equal(FileVersionInfo.GetVersionInfo(dll).FileVersion, info.Version);
            // The copied assembly's file version must match both the version reported for the
            // bundle and this literal.
            Assert.Equal("1.2.3.4", info.Version);
            Assert.Equal("IDemo", info.Services.Single().Interface);
            Assert.Equal(("Menu", "测试菜单"), (info.Extensions.Single().Name, info.Extensions.Single().InerXML));

            // Uninstalling stops the bundle, which removes the key, and deletes the manifest; the
            // bundle stays listed with state Uninstalled, and a second uninstall returns false and
            // logs the message checked below.
            Assert.True(DS.Container.UninstallPluin("AT.Tests", folder));
            Assert.Null(DS.Container.Get<string>("测试插件已启动"));
            Assert.False(File.Exists(Path.Combine(folder, "Manifest.xml")));
            Assert.Equal("Uninstalled", DS.Container.GetBundleInfo().Single(p => p.SymbolicName == "AT.Tests").State);
            Assert.False(DS.Container.UninstallPluin("AT.Tests", folder));
            Assert.Equal("错误|已卸载,软件启动时删除", TestHost.LastLine);
        }

        [Fact]
        public void InstallOfMissingFolderIsReported()
        {
            TestHost.Init();
            // For a folder that does not exist, InstallPlugin returns false and logs an error
            // starting with a System.IO exception type name.
            Assert.False(DS.Container.InstallPlugin(Path.Combine(TestHost.WorkDir, "没有这个插件")));
            Assert.StartsWith("错误|System.IO.", TestHost.LastLine);
        }
    }
}
