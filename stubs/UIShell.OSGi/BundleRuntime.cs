// UIShell.OSGi 替身: 插件运行时与插件管理服务。
// 读取插件文件夹的 Manifest.xml, 加载插件程序集并执行其激活器; 安装、启动、停止、卸载与列表。
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UIShell.OSGi.Configuration.BundleManifest;
using UIShell.OSGi.Core.Service;

namespace UIShell.OSGi
{
    /// <summary>
    /// 插件运行时
    /// </summary>
    public class BundleRuntime
    {
        private readonly List<object> services = new List<object>();
        private readonly string pluginsPath;

        /// <param name="pluginsPath">插件文件夹的上级文件夹</param>
        public BundleRuntime(string pluginsPath)
        {
            this.pluginsPath = pluginsPath;
            services.Add(new BundleManager());
            Instance = this;
        }

        public static BundleRuntime Instance { get; private set; }

        public T GetFirstOrDefaultService<T>() where T : class
        {
            return services.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// 安装插件文件夹下所有带 Manifest.xml 的插件, 按启动级别启动初始状态为激活的插件
        /// </summary>
        public void Start()
        {
            var manager = GetFirstOrDefaultService<IBundleManager>();
            if (!Directory.Exists(pluginsPath))
                return;
            var bundles = Directory.GetDirectories(pluginsPath)
                .Where(p => File.Exists(Path.Combine(p, "Manifest.xml")))
                .Select(p => manager.InstallBundle(p))
                .ToList();
            foreach (var info in manager.GetAllBundles().OrderBy(p => p.BundleData.StartLevel ?? int.MaxValue))
            {
                if (info.BundleData.InitializedState == BundleInitializedState.Active && bundles.Any(b => b.SymbolicName == info.BundleData.SymbolicName))
                    manager.Start(info.BundleData.SymbolicName);
            }
        }

        /// <summary>
        /// 停止所有插件
        /// </summary>
        public void Stop()
        {
            var manager = GetFirstOrDefaultService<IBundleManager>();
            foreach (var info in manager.GetAllBundles())
                manager.Stop(info.BundleData.SymbolicName);
        }
    }
}

namespace UIShell.OSGi.Core.Service
{
    public enum BundleState
    {
        Installed,
        Resolved,
        Starting,
        Active,
        Stopping,
        Uninstalled,
    }

    /// <summary>
    /// 插件信息
    /// </summary>
    public class BundleInfo
    {
        public BundleData BundleData { get; set; }
        public BundleState BundleState { get; set; }
    }

    /// <summary>
    /// 插件管理服务
    /// </summary>
    public interface IBundleManager
    {
        IBundle InstallBundle(string folder);
        void Start(string symbolicName);
        void Stop(string symbolicName);
        void Uninstall(string symbolicName);
        List<BundleInfo> GetAllBundles();
    }

    class Bundle : IBundle
    {
        public BundleInfo Info;
        public IBundleActivator Activator;

        public string Name => Info.BundleData.Name;
        public string SymbolicName => Info.BundleData.SymbolicName;
        public string Location => Info.BundleData.Path;
    }

    class BundleManager : IBundleManager
    {
        private readonly List<Bundle> bundles = new List<Bundle>();

        public BundleManager()
        {
            // 插件私有的依赖程序集从各插件文件夹中查找
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                var file = new AssemblyName(e.Name).Name + ".dll";
                foreach (var bundle in bundles.ToArray())
                {
                    var path = Path.Combine(bundle.Location, file);
                    if (File.Exists(path))
                        return Assembly.LoadFrom(path);
                }
                return null;
            };
        }

        public IBundle InstallBundle(string folder)
        {
            var data = BundleData.Read(folder);
            var bundle = bundles.Find(p => p.SymbolicName == data.SymbolicName);
            if (bundle != null && bundle.Info.BundleState != BundleState.Uninstalled)
                return bundle;
            bundles.Remove(bundle);
            bundle = new Bundle { Info = new BundleInfo { BundleData = data, BundleState = BundleState.Installed } };
            bundles.Add(bundle);
            return bundle;
        }

        public void Start(string symbolicName)
        {
            var bundle = bundles.Find(p => p.SymbolicName == symbolicName);
            if (bundle == null || bundle.Info.BundleState == BundleState.Active || bundle.Info.BundleState == BundleState.Uninstalled)
                return;
            bundle.Info.BundleState = BundleState.Starting;
            try
            {
                Type type = null;
                foreach (var file in bundle.Info.BundleData.Assemblies)
                {
                    var assembly = Assembly.LoadFrom(Path.Combine(bundle.Location, file));
                    type = type ?? assembly.GetType(bundle.Info.BundleData.Activator.Type ?? string.Empty);
                }
                if (type != null)
                {
                    bundle.Activator = (IBundleActivator)System.Activator.CreateInstance(type);
                    bundle.Activator.Start(new BundleContext(bundle));
                }
                bundle.Info.BundleState = BundleState.Active;
            }
            catch
            {
                bundle.Info.BundleState = BundleState.Resolved;
                throw;
            }
        }

        public void Stop(string symbolicName)
        {
            var bundle = bundles.Find(p => p.SymbolicName == symbolicName);
            if (bundle == null || bundle.Info.BundleState != BundleState.Active)
                return;
            bundle.Info.BundleState = BundleState.Stopping;
            bundle.Activator?.Stop(new BundleContext(bundle));
            bundle.Activator = null;
            bundle.Info.BundleState = BundleState.Resolved;
        }

        public void Uninstall(string symbolicName)
        {
            var bundle = bundles.Find(p => p.SymbolicName == symbolicName);
            if (bundle == null)
                return;
            Stop(symbolicName);
            bundle.Info.BundleState = BundleState.Uninstalled;
        }

        public List<BundleInfo> GetAllBundles()
        {
            return bundles.Select(p => p.Info).ToList();
        }
    }
}

namespace UIShell.OSGi.Core
{
    /// <summary>
    /// 运行时的核心命名空间 (ContainerManage 引用它)
    /// </summary>
    static class CoreNamespace
    {
    }
}
