// UIShell.OSGi 替身: 插件清单 Manifest.xml 的内容。
// 清单格式 (本项目自定, 与 VersionInfoView 读取 Bundle/Assembly 表一致):
// <Bundle Name=".." SymbolicName=".." StartLevel="1" InitializedState="Active" HostBundleSymbolicName="..">
//   <Activator Type="命名空间.Activator" Policy="Immediate" />
//   <Runtime><Assembly Path="插件.dll" /></Runtime>
//   <Services><Service Interface=".." Type=".." /></Services>
//   <ExtensionPoint Point=".." />
//   <Extension Point="..">...</Extension>
// </Bundle>
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace UIShell.OSGi.Configuration.BundleManifest
{
    public enum ActivatorPolicy
    {
        Immediate,
        Lazy,
    }

    public class ActivatorData
    {
        public string Type { get; set; }
        public ActivatorPolicy Policy { get; set; }
    }

    public class ServiceData
    {
        public string Interface { get; set; }
        public string Type { get; set; }
    }

    public class ExtensionData
    {
        public string Point { get; set; }
        public List<XmlNode> ChildNodes { get; } = new List<XmlNode>();
    }

    public class ExtensionPointData
    {
        public string Point { get; set; }
    }

    public class BundleData
    {
        public string Name { get; set; }
        public string SymbolicName { get; set; }
        public string HostBundleSymbolicName { get; set; }
        /// <summary>
        /// 插件文件夹
        /// </summary>
        public string Path { get; set; }
        public int? StartLevel { get; set; }
        public BundleInitializedState InitializedState { get; set; }
        public ActivatorData Activator { get; set; } = new ActivatorData();
        public List<ServiceData> Services { get; } = new List<ServiceData>();
        public List<ExtensionData> Extensions { get; } = new List<ExtensionData>();
        public List<ExtensionPointData> ExtensionPoints { get; } = new List<ExtensionPointData>();
        internal List<string> Assemblies { get; } = new List<string>();

        /// <summary>
        /// 读取插件文件夹中的 Manifest.xml
        /// </summary>
        internal static BundleData Read(string folder)
        {
            var doc = new XmlDocument();
            doc.Load(System.IO.Path.Combine(folder, "Manifest.xml"));
            var root = doc.DocumentElement;
            var data = new BundleData
            {
                Name = root.GetAttribute("Name"),
                SymbolicName = root.GetAttribute("SymbolicName"),
                HostBundleSymbolicName = root.GetAttribute("HostBundleSymbolicName"),
                Path = System.IO.Path.GetFullPath(folder).TrimEnd(System.IO.Path.DirectorySeparatorChar),
                StartLevel = int.TryParse(root.GetAttribute("StartLevel"), out var level) ? level : null,
                InitializedState = root.GetAttribute("InitializedState") == "Installed" ? BundleInitializedState.Installed : BundleInitializedState.Active,
            };
            foreach (XmlElement e in root.ChildNodes.OfType())
            {
                switch (e.LocalName)
                {
                    case "Activator":
                        data.Activator.Type = e.GetAttribute("Type");
                        data.Activator.Policy = e.GetAttribute("Policy") == "Lazy" ? ActivatorPolicy.Lazy : ActivatorPolicy.Immediate;
                        break;
                    case "Runtime":
                        foreach (XmlElement a in e.GetElementsByTagName("Assembly"))
                            data.Assemblies.Add(a.GetAttribute("Path"));
                        break;
                    case "Services":
                        foreach (XmlElement s in e.GetElementsByTagName("Service"))
                            data.Services.Add(new ServiceData { Interface = s.GetAttribute("Interface"), Type = s.GetAttribute("Type") });
                        break;
                    case "ExtensionPoint":
                        data.ExtensionPoints.Add(new ExtensionPointData { Point = e.GetAttribute("Point") });
                        break;
                    case "Extension":
                        var ext = new ExtensionData { Point = e.GetAttribute("Point") };
                        ext.ChildNodes.AddRange(e.ChildNodes.OfType());
                        data.Extensions.Add(ext);
                        break;
                }
            }
            return data;
        }
    }

    static class XmlNodeListExtension
    {
        public static IEnumerable<XmlElement> OfType(this XmlNodeList nodes)
        {
            foreach (var node in nodes)
                if (node is XmlElement e) yield return e;
        }
    }
}
