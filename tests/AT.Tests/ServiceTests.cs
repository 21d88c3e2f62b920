/*
 * xUnit tests that check service lookups through DS, device-mode change events and ServicePreview
 * de-duplication against the instances TestHost registers once for the whole run. The tests read
 * and change static state shared by the process, such as DS.Mode and the notification lines, which
 * is why TestHost turns off parallel test runs.
 */
using AT.Librarys.Container;
using AT.Librarys.Container.ServiceManager;
using System.Collections.Generic;
using System.Linq;
using UIShell.OSGi;
using Xunit;

namespace AT.Tests
{
    /// <summary>
    /// 服务查找与设备模式, 服务预览
    /// </summary>
    public class ServiceTests
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so this runs before each one; calling the
        /// empty Init only forces TestHost's static constructor, which does the registration once.
        /// </summary>
        public ServiceTests() { TestHost.Init(); }

        [Fact]
        public void LookUpsFindTheRegisteredShellServices()
        {
            Assert.Same(TestHost.Notify, DS.NotifyG);
            Assert.Same(TestHost.User, DS.UserService);
            Assert.Same(TestHost.Project, DS.ProjectService);
            Assert.IsType<AT.Shell.MainWindowService>(DS.MainWindow);
            // 语言、权限服务可选: 没有时为空且不报错
            int lines = TestHost.Notify.Lines.Count;
            // The test expects null for both optional lookups, and compares the line count before
            // and after to show that the missing services added no notification.
            Assert.Null(DS.LanguageService);
            Assert.Null(DS.PermissionService);
            Assert.Equal(lines, TestHost.Notify.Lines.Count);
        }

        [Fact]
        public void ModeChangeRaisesEvent()
        {
            var seen = new List<DeviceMode>();
            System.EventHandler<ModeChangeEventArgs> handler = (s, e) => seen.Add(e.Mode);
            DS.ModeChangeEvent += handler;
            DS.Mode = DeviceMode.生产;
            DS.Mode = DeviceMode.调试;
            // Detaching the handler stops later mode changes from adding to this list.
            DS.ModeChangeEvent -= handler;
            Assert.Equal(new List<DeviceMode> { DeviceMode.生产, DeviceMode.调试 }, seen);
            Assert.Equal(DeviceMode.调试, DS.Mode);
        }

        [Fact]
        public void ServicePreviewKeepsOneEntryPerName()
        {
            IServicePreview preview = new ServicePreview();
            Assert.True(preview.Add(new ServiceInfo { Name = "配置服务" }));
            // Adding the same name again is not asserted; only the final list shows that it was
            // not stored twice.
            preview.Add(new ServiceInfo { Name = "配置服务" });
            preview.OnServiceChange(this, new ServiceEventArgs("商店服务", ServiceEventType.Registered));
            // The test expects a Registered event to add its name and a Modified event to add
            // nothing, leaving two entries in insertion order.
            preview.OnServiceChange(this, new ServiceEventArgs("其他服务", ServiceEventType.Modified));
            Assert.Equal(new[] { "配置服务", "商店服务" }, preview.Services.Select(p => p.Name));
            // The test expects each object to become an entry named by its string form, so the int
            // 1 gives "1".
            Assert.Equal(new[] { "1", "二" }, preview.ToServiceInstance(new List<object> { 1, "二" }).Select(p => p.Name));
        }
    }
}
