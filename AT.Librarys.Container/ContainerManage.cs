/*
 * Keeps one shared registry of plug-in module types and named module instances on top of the
 * UIShell.OSGi bundle runtime, plus helpers that install, uninstall and describe bundles. Bundles
 * register implementation types with AddType, keyed by module name and interface full name.
 * CreateInstance builds an object from a registered type, and AddOrUpdate stores it under an
 * instance name, interface name and station name. The Get, Gets and GetXxxInstance lookups scan
 * the stored instances by name, station and runtime type, while most Delete methods remove
 * entries, dispose IModuleBase objects and raise ItemsChange. Callers reach everything through the
 * lazily created Instance singleton, and most methods catch exceptions, pass the text to
 * DS.NotifyG and return false, null or default instead of throwing.
 */
using AT.Librarys.Container.Utility;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using UIShell.OSGi;
using UIShell.OSGi.Configuration.BundleManifest;
using UIShell.OSGi.Core;
using UIShell.OSGi.Core.Service;

namespace AT.Librarys.Container
{
    /// <summary>
    /// 容器管理
    /// </summary>
    public class ContainerManage
    {
        /// <summary>
        /// Backing field for the singleton; it stays null until Instance is first read.
        /// </summary>
        private static ContainerManage containerManag;

        /// <summary>
        /// Private, so the only way to obtain a manager is through the Instance property.
        /// </summary>
        private ContainerManage()
        {

        }

        /// <summary>
        /// 单例
        /// </summary>
        public static ContainerManage Instance
        {
            // The first read constructs the manager and later reads return the stored object. If
            // construction throws, the exception text goes to DS.NotifyG and null is returned, so
            // a caller can receive null here.
            get
            {
                try
                {
                    if (containerManag == null)
                    {
                        containerManag = new ContainerManage();
                    }

                    return containerManag;
                }
                catch (Exception ex)
                {
                    DS.NotifyG?.Error(ex.ToString());
                    return null;
                }
            }
        }

        #region 字段

        private string name = string.Empty;
        /// <summary>
        /// Registered implementation types. After each AddType call, exactly one entry exists for
        /// that pair of module name and interface full name.
        /// </summary>
        private List<ModuleTypeInfo> itemsType = new List<ModuleTypeInfo>();
        /// <summary>
        /// Stored instances. AddOrUpdate treats instance name, interface full name and station name
        /// together as the key, so one instance name can appear several times under different
        /// stations or interfaces.
        /// </summary>
        private ConcurrentList<ModuleInstanceInfo> itemsInstance = new ConcurrentList<ModuleInstanceInfo>();

        #endregion


        #region 属性

        /// <summary>
        /// 模块类型集合
        /// </summary>
        public  List<ModuleTypeInfo> ItemsType { get => itemsType; }

        /// <summary>
        /// 模块实例集合
        /// </summary>
        public ConcurrentList<ModuleInstanceInfo> ItemsInstance { get => itemsInstance; }

        /// <summary>
        /// 模块名称
        /// </summary>
        public string Name => name;

        #endregion

        #region 操作 模块类型

        /// <summary>
        /// 添加或更新类型信息
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="context"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool AddType<T>(IBundleContext context, Type type) where T : class
        {
            // Derives the registration from the bundle. Bundle.Name becomes the module name,
            // SymbolicName is passed as the namespace, and the version is read from the bundle's
            // DLL file; the version is an empty string when that file cannot be read.
            return AddType<T>(context.Bundle.Name,context.Bundle.SymbolicName, Instance.GetBundleVersion(context), type);
        }

        /// <summary>
        /// 添加或更新类型信息
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="moduleName"></param>
        /// <param name="_namespace"></param>
        /// <param name="version"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool AddType<T>(string moduleName, string _namespace, string version, Type type) where T : class
        {
            try
            {
                // A null type is rejected before anything is removed, so an existing registration
                // survives a bad call.
                if (type == null)
                {
                    DS.NotifyG.Error("添加或更新类型失败,类型为空");
                    return false;
                }

                // Removing and then adding makes this an add-or-replace. Registering interface T
                // again for the same module swaps in the new type and places it at the end of the
                // list instead of creating a duplicate.
                itemsType.RemoveAll(p => p.ModuleName == moduleName && p.InterfaceName == typeof(T).FullName);
                // The interface is stored as typeof(T).FullName. This is the string that
                // DeleteType, CreateInstance and GetTypes(string) later compare against.
                itemsType.Add(new ModuleTypeInfo(moduleName, _namespace, version, typeof(T).FullName, type));
                return true;
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 删除类型信息
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="moduleName"></param>
        /// <returns></returns>
        public bool DeleteType<T>(string moduleName)
        {
            try
            {
                // Only an empty module name is reported as an error. A name that matches nothing
                // just leads to a false result below.
                if (string.IsNullOrEmpty(moduleName))
                {
                    DS.NotifyG.Error("删除类型失败,模块名称为空");
                    return false;
                }

                // Find returns null when no registration matches. Remove then finds nothing and
                // the method returns false.
                var typeStruct = itemsType.Find(p => p.ModuleName == moduleName && p.InterfaceName == typeof(T).FullName);

                return  itemsType.Remove(typeStruct);
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 获取类型
        /// </summary>
        /// <param name="moduleName"></param>
        /// <returns></returns>
        public ModuleTypeInfo GetType(string moduleName)
        {
            // Matches on module name only. When a module registered several interfaces, this
            // returns the earliest remaining entry in list order, and null when the module is
            // unknown.
            return itemsType?.Find(p => p.ModuleName == moduleName);
        }


        /// <summary>
        /// 获取具有继承关系的类型
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public List<ModuleTypeInfo> GetTypes<T>()
        {
            // Tests assignability against the stored implementation type, not the interface name.
            // A type registered under one interface is therefore also returned for any base class
            // or other interface it implements.
            return itemsType?.FindAll(p => typeof(T).IsAssignableFrom(p.InstanceType));
        }

        /// <summary>
        /// 获取指定接口类型
        /// </summary>
        /// <param name="interfaceName"></param>
        /// <returns></returns>
        public List<ModuleTypeInfo> GetTypes(string interfaceName)
        {
            // Exact, case-sensitive comparison with the interface full name stored by AddType.
            // Returns an empty list when nothing matches.
            return itemsType?.FindAll(p => p.InterfaceName == interfaceName);
        }

        #endregion

        #region 操作 模块实例

        /// <summary>
        /// 创建实例
        /// </summary>
        /// <param name="instanceName"></param>
        /// <param name="typeStruct"></param>
        /// <returns></returns>
        public object CreateInstance(string instanceName, ModuleTypeInfo typeStruct)
        {
            try
            {
                if (string.IsNullOrEmpty(instanceName))
                {
                    DS.NotifyG.Error("实例创建失败,实例名称为空");
                    return null;
                }

                if (typeStruct == null)
                {
                    DS.NotifyG.Error($"{instanceName}实例创建失败,{typeStruct}类型为空");
                    return null;
                }

                // The registry is searched again by module and interface name, so the object is
                // built from the type registered now, not from the InstanceType carried by the
                // passed typeStruct. A type replaced through AddType after typeStruct was obtained
                // is the one created.
                var type = ItemsType.Find(p => p.ModuleName == typeStruct.ModuleName && p.InterfaceName == typeStruct.InterfaceName);

                if (type == null || type?.InstanceType == null)
                {
                    DS.NotifyG.Error($"创建工具实例失败,类型名称不存在类型");
                    return null;
                }

                // Activator.CreateInstance needs a public parameterless constructor. A missing
                // constructor, or one that throws, ends in the catch block with a null result.
                var ins = Activator.CreateInstance(type.InstanceType);

                // Module objects are stamped with the module name and version from typeStruct and
                // with the requested instance name before any subscriber sees them.
                if (ins is IModuleBase module)
                {
                    module.ModuleName = typeStruct.ModuleName;
                    module.InstanceName = instanceName;
                    module.Version = typeStruct.Version;
                }

                if (ins == null)
                {
                    DS.NotifyG.Error($"创建工具实例失败,类型不是工具类型");
                    return null;
                }

                // Create is raised here, but the object is not stored in the container. Callers
                // must pass it to AddOrUpdate, which raises Add or Update in turn.
                OnItemsChange(instanceName, ItemChangeCategory.Create, ins);

                return ins;
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 添加或更新实例
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="stationName"></param>
        /// <param name="instanceName"></param>
        /// <param name="moduleName"></param>
        /// <param name="instance"></param>
        /// <returns></returns>
        public bool AddOrUpdate<T>(string stationName, string instanceName, string moduleName, object instance) where T : class
        {
            // Uses typeof(T).FullName as the interface key, the same form AddType stores.
            return AddOrUpdate(stationName, instanceName, typeof(T).FullName, moduleName, instance);
        }

        /// <summary>
        /// 添加或更新实例
        /// </summary>
        /// <param name="stationName"></param>
        /// <param name="instanceName"></param>
        /// <param name="interfaceFullName"></param>
        /// <param name="moduleName"></param>
        /// <param name="instance"></param>
        /// <returns></returns>
        public bool AddOrUpdate(string stationName, string instanceName, string interfaceFullName, string moduleName, object instance)
        {
            try
            {
                // A null station is stored as an empty string, so lookups that turn a null station
                // into empty can still find the entry.
                if (stationName == null)
                {
                    stationName = string.Empty;
                }

                // A null instance is refused without any error message.
                if (instance == null)
                {
                    return false;
                }

                // An empty instance name is refused with an error, because the name is part of the
                // key.
                if (string.IsNullOrEmpty(instanceName))
                {
                    DS.NotifyG.Error("添加或更新实例至容器失败,实例名称为空");
                    return false;
                }

                // All three of instance name, interface full name and station name must match.
                // Example: storing Cam1 on station S1 and then on S2 gives two entries; storing
                // Cam1 on S1 again with the same interface updates the first entry.
                var instanceInfo = itemsInstance.Find(p => p.InstanceName == instanceName && p.InterfaceFullName == interfaceFullName && p.StationName == stationName);

                // On a match, the previous object is disposed if it implements IModuleBase and is
                // then replaced. Holders of the old reference must stop using it. CreateTime keeps
                // its original value.
                if (instanceInfo != null)
                {
                    (instanceInfo.Instance as IModuleBase)?.Dispose();
                    instanceInfo.Instance = null;

                    instanceInfo.Instance       = instance;
                    // The key fields are rewritten with values equal to those that matched; only
                    // the instance and the module name can actually change.
                    instanceInfo.InterfaceFullName = interfaceFullName;
                    instanceInfo.ModuleName     = moduleName;
                    instanceInfo.StationName    = stationName;

                    // Subscribers receive the new object with category Update.
                    OnItemsChange(instanceName, ItemChangeCategory.Update, instance);
                }
                else
                {
                    // A new entry records its creation time as local time with milliseconds, then
                    // Add is raised.
                    itemsInstance.Add(new ModuleInstanceInfo
                    {
                        InstanceName        = instanceName,
                        Instance            = instance,
                        InterfaceFullName   = interfaceFullName,
                        ModuleName          = moduleName,
                        StationName         = stationName,
                        CreateTime          = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")
                    });

                    OnItemsChange(instanceName, ItemChangeCategory.Add, instance);
                }

                return true;
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 删除工位
        /// </summary>
        /// <param name="stationName"></param>
        /// <returns></returns>
        public bool DeleteStation(string stationName)
        {
            try
            {
                // Prefers an entry that both has this name and holds a station. Only when none
                // exists does it fall back to any entry with that name, which lets the checks
                // below tell a missing name apart from a name held by something that is not a
                // station.
                var instanceInfo = itemsInstance.Find(p => p.InstanceName == stationName && p.Instance is Station.IStationBase)
                    ?? itemsInstance.Find(p => p.InstanceName == stationName);

                if (instanceInfo == null)
                {
                    DS.NotifyG.Error($"删除工位,不存在{stationName}工位");
                    return false;
                }

                // Reaching this point with a non-station means no station of that name exists, but
                // another kind of entry does.
                if (!(instanceInfo.Instance is Station.IStationBase))
                {
                    DS.NotifyG.Error($"删除工位,{stationName} 不是工位类型");
                    return false;
                }

                // Disposal and the Delete event happen only after a successful removal. The event
                // carries the already disposed object, and the entry's reference is cleared
                // afterwards.
                if (ItemsInstance.Remove(instanceInfo))
                {
                    (instanceInfo.Instance as IModuleBase)?.Dispose();
                    OnItemsChange(stationName, ItemChangeCategory.Delete, instanceInfo.Instance);
                    instanceInfo.Instance = null;
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 删除工具
        /// </summary>
        /// <param name="stationName"></param>
        /// <returns></returns>
        public bool DeleteToolkit(string stationName)
        {
            try
            {
                // Gathers every entry stored under this station name, whatever its type, and
                // deletes each through the two-argument overload, which disposes the object and
                // raises Delete.
                var instanceInfos =  itemsInstance.FindAll(p => p.StationName == stationName);

                if (instanceInfos == null)
                {
                    DS.NotifyG.Error($"删除工具,{stationName}不存在工具");
                    return false;
                }

                // The results of the individual deletions are ignored. True is returned once the
                // loop ends, also when nothing matched.
                foreach (var item in instanceInfos)
                {
                    DeleteToolkit(stationName, item.InstanceName);
                }
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// 删除实例
        /// </summary>
        /// <param name="instanceName"></param>
        /// <returns></returns>
        public bool Delete(string instanceName)
        {
            try
            {
                // Removes every entry with this instance name across all stations and interfaces.
                // Unlike the other delete methods, it neither disposes the objects nor raises
                // ItemsChange.
                itemsInstance.RemoveAll(p => p.InstanceName == instanceName);
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// 删除工具
        /// </summary>
        /// <param name="stationName"></param>
        /// <param name="instanceName"></param>
        /// <returns></returns>
        public bool DeleteToolkit(string stationName, string instanceName)
        {
            try
            {
                // Removes only the first entry matching station and instance name, whatever
                // interface it was stored under. Further entries with the same pair stay in the
                // container.
                var instanceInfo = itemsInstance.Find(p => p.StationName == stationName && p.InstanceName == instanceName);

                if (instanceInfo == null)
                {
                    DS.NotifyG.Error($"删除工具,不存在{stationName}.{instanceName}");
                    return false;
                }

                // Same order as DeleteStation: remove, dispose, notify, then clear the reference.
                if (ItemsInstance.Remove(instanceInfo))
                {
                    (instanceInfo.Instance as IModuleBase)?.Dispose();
                    OnItemsChange(instanceName, ItemChangeCategory.Delete, instanceInfo.Instance);
                    instanceInfo.Instance = null;
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 删除模块模型
        /// </summary>
        /// <param name="modelueName"></param>
        /// <returns></returns>
        public bool DeleteModule(string modelueName)
        {
            try
            {
                // Every instance recorded for the module is removed, stations and toolkits
                // included. When nothing matches, the container is left unchanged and true is
                // still returned.
                var instanceInfos = itemsInstance.FindAll(p => p.ModuleName == modelueName);

                if (instanceInfos == null)
                {
                    return true;
                }

                foreach (var item in instanceInfos)
                {
                    // Each entry is disposed and announced only if this call actually removed it.
                    if (ItemsInstance.Remove(item))
                    {
                        (item.Instance as IModuleBase)?.Dispose();
                        OnItemsChange(item.InstanceName, ItemChangeCategory.Delete, item.Instance);
                        item.Instance = null;
                    }
                }
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获取反射具体类
        /// </summary> 
        /// <returns></returns>
        public T GetFirst<T>() where T : class
        {
            try
            {
                // Returns the first object assignable to T in the container's enumeration order,
                // or null when there is none.
                foreach (var item in itemsInstance)
                {
                    if (item.Instance != null && item.Instance is T)
                    {
                        return item.Instance as T;
                    }
                }
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                return default;
            }
            return default;
        }

        /// <summary>
        /// 获取反射具体类最后一个类
        /// </summary> 
        /// <returns></returns>
        public T GetLast<T>() where T : class
        {
            try
            {
                // Collects all matches and returns the last one, so the result is the final object
                // of type T in enumeration order. An empty match returns null.
                List<T> lstModule = new List<T>();
                foreach (var item in itemsInstance)
                {
                    if (item.Instance != null && item.Instance is T)
                    {
                        lstModule.Add(item.Instance as T);
                    }
                }

                if (lstModule.Count == 0)
                {
                    return default;
                }
                return lstModule.Last();
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                return default;
            }
        }

        /// <summary>
        /// 获取反射具体类
        /// </summary>
        /// <param name="instanceName"></param>
        /// <returns></returns>
        public T Get<T>(string instanceName) where T : class
        {
            try
            {
                // A null name is treated as empty, so it matches only entries whose instance name
                // is the empty string.
                if (string.IsNullOrEmpty(instanceName))
                {
                    instanceName = string.Empty;
                }

                foreach (var item in itemsInstance)
                {
                    // The station is not considered. When one instance name exists on several
                    // stations, the first entry of type T wins.
                    if (item.Instance != null && item.InstanceName == instanceName && item.Instance is T)
                    {
                        return item.Instance as T;
                    }
                }
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
            }
            return default;
        }

        /// <summary>
        /// 获取反射具体类
        /// </summary>
        /// <param name="stationName"></param>
        /// <param name="instanceName"></param>
        /// <returns></returns>
        public T Get<T>(string stationName, string instanceName) where T : class
        {
            try
            {
                // Only the instance name is changed from null to empty here. A null stationName
                // matches only entries whose station is null, and AddOrUpdate never stores null
                // there.
                if (string.IsNullOrEmpty(instanceName))
                {
                    instanceName = string.Empty;
                }

                foreach (var item in itemsInstance)
                {
                    if (item.Instance != null && item.StationName == stationName && item.InstanceName == instanceName && item.Instance is T)
                    {
                        return item.Instance as T;
                    }
                }
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
            }
            return default;
        }

        /// <summary>
        /// 获取反射具体类
        /// </summary>
        /// <returns></returns>
        public List<T> Get<T>() where T : class
        {
            List<T> lstModule = new List<T>();
            try
            {
                // Besides collecting every object of type T, this loop rewrites null station and
                // instance names in the stored entries to empty strings, so reading also changes
                // entries.
                foreach (var item in itemsInstance)
                {
                    if (string.IsNullOrEmpty(item.StationName))
                    {
                        item.StationName = string.Empty;
                    }

                    if (string.IsNullOrEmpty(item.InstanceName))
                    {
                        item.InstanceName = string.Empty;
                    }

                    if (item.Instance != null && item.Instance is T)
                    {
                        lstModule.Add(item.Instance as T);
                    }
                }
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
            }
            return lstModule;
        }

        /// <summary>
        /// 获取反射具体类
        /// </summary>
        /// <param name="instanceName"></param>
        /// <returns></returns>
        public List<T> Gets<T>(string instanceName) where T : class
        {
            List<T> lstModule = new List<T>();
            try
            {
                if (string.IsNullOrEmpty(instanceName))
                {
                    instanceName = string.Empty;
                }
                foreach (var item in itemsInstance)
                {
                    // Unlike Get<T>(instanceName), every match is returned, one per station or
                    // interface under which the name was stored.
                    if (item.Instance != null && item.InstanceName == instanceName && item.Instance is T)
                    {
                        lstModule.Add(item.Instance as T);
                    }
                }
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
            }
            return lstModule;
        }

        /// <summary>
        /// 获取反射具体类
        /// </summary>
        /// <returns></returns>
        public List<T> Gets<T>() where T : class
        {
            List<T> lstModule = new List<T>();
            try
            {
                // Gives the same list as Get<T>(), but leaves null names in the entries as they
                // are.
                foreach (var item in itemsInstance)
                {
                    if (item.Instance != null && item.Instance is T)
                    {
                        lstModule.Add(item.Instance as T);
                    }
                }
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
            }
            return lstModule;
        }

        /// <summary>
        /// 获取反射具体类
        /// </summary>
        /// <param name="stationName"></param>
        /// <param name="toolkitName"></param>
        /// <param name="instanceName"></param>
        /// <returns></returns>
        public T Get<T>(string stationName, string toolkitName, string instanceName) where T : class
        {
            try
            {
                // A null or empty station is treated as empty, which matches entries that
                // AddOrUpdate stored for a null station.
                if (string.IsNullOrEmpty(stationName))
                {
                    stationName = string.Empty;
                }

                if (string.IsNullOrEmpty(toolkitName))
                {
                    toolkitName = string.Empty;
                }

                foreach (var item in itemsInstance)
                {
                    // Matching uses instance name, station name and type T together; the first hit
                    // in enumeration order is returned.
                    if (item.Instance != null && item.InstanceName == instanceName && item.StationName == stationName && item.Instance is T)
                    {
                        return item.Instance as T;
                    }
                }
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
            }
            return default;
        }

        /// <summary>
        /// 获取符合当前接口的类实例
        /// </summary>
        /// <param name="interfaceName"></param>
        /// <returns></returns>
        public List<IModuleBase> GetModule(string interfaceName)
        {
            List<IModuleBase> lstModule = new List<IModuleBase>();
            try
            {
                foreach (var item in itemsInstance)
                {
                    // Null interface names in the stored entries are rewritten to empty strings
                    // during the scan.
                    if (string.IsNullOrEmpty(item.InterfaceFullName))
                    {
                        item.InterfaceFullName = string.Empty;
                    }

                    if (item.InterfaceFullName == interfaceName)
                    {
                        // An entry whose object is not an IModuleBase still matches by interface
                        // name and is added as a null element, so callers can find nulls in this
                        // list.
                        lstModule.Add(item.Instance as IModuleBase);
                    }
                }
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
            }
            return lstModule;
        }

        /// <summary>
        /// 获取反射工位具体
        /// </summary>
        /// <param name="stationName"></param>
        /// <returns></returns>
        public Station.IStationBase GetStation(string stationName)
        {
            try
            {
                if (string.IsNullOrEmpty(stationName))
                {
                    stationName = string.Empty;
                }

                foreach (var item in itemsInstance)
                {
                    // A station is found by its own instance name; the station name recorded on
                    // the entry plays no part.
                    if (item.Instance != null && item.InstanceName == stationName && item.Instance is Station.IStationBase)
                    {
                        return item.Instance as Station.IStationBase;
                    }
                }
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// 获取反射工具具体
        /// </summary>
        /// <param name="stationName"></param>
        /// <param name="toolkitName"></param>
        /// <returns></returns>
        public Toolkit.IToolkitBase GetToolkit(string stationName, string toolkitName)
        {
            try
            {
                if (string.IsNullOrEmpty(stationName))
                {
                    stationName = string.Empty;
                }

                if (string.IsNullOrEmpty(toolkitName))
                {
                    toolkitName = string.Empty;
                }

                foreach (var item in itemsInstance)
                {
                    // A toolkit is identified by its instance name together with the station it
                    // was stored under, with null arguments treated as empty.
                    if (item.Instance != null && item.InstanceName == toolkitName && item.StationName == stationName && item.Instance is Toolkit.IToolkitBase)
                    {
                        return item.Instance as Toolkit.IToolkitBase;
                    }
                }
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// 获取反射具体类
        /// </summary>
        /// <param name="instanceName"></param>
        /// <returns></returns>
        public IModuleBase Get(string instanceName)
        {
            try
            {
                if (string.IsNullOrEmpty(instanceName))
                {
                    instanceName = string.Empty;
                }
                // Returns the first IModuleBase with this name on any station, or null when none
                // exists.
                return  itemsInstance.Find(p=>p.Instance is IModuleBase && p.InstanceName == instanceName)?.Instance as IModuleBase;
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 获取反射具体类
        /// </summary>
        /// <param name="stationName"></param>
        /// <param name="instanceName"></param>
        /// <returns></returns>
        public IModuleBase Get(string stationName, string instanceName)
        {
            try
            {
                if (string.IsNullOrEmpty(stationName))
                {
                    stationName = string.Empty;
                }

                if (string.IsNullOrEmpty(instanceName))
                {
                    instanceName = string.Empty;
                }

                // Both names are changed from null to empty before matching, so null and empty
                // arguments behave the same.
                return itemsInstance.Find(p => p.Instance is IModuleBase && p.InstanceName == instanceName && p.StationName == stationName)?.Instance as IModuleBase;
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 获取反射所有工具集
        /// </summary>
        /// <returns></returns>
        public List<Toolkit.IToolkitBase> GetToolkitInstance()
        {
            try
            {
                // Yields one element per stored toolkit entry, in container order. A toolkit
                // object stored under several keys therefore appears several times.
                return itemsInstance.FindAll(p => p.Instance is Toolkit.IToolkitBase)?.Select(p => p.Instance as Toolkit.IToolkitBase).ToList();
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 获取反射工具具体类
        /// </summary>
        /// <param name="toolkitName"></param>
        /// <returns></returns>
        public Toolkit.IToolkitBase GetToolkitInstance(string toolkitName)
        {
            try
            {
                // Returns the first toolkit with this instance name on any station, or null.
                return itemsInstance.Find(p => p.Instance is Toolkit.IToolkitBase && p.InstanceName == toolkitName)?.Instance as Toolkit.IToolkitBase;
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 获取反射工具具体类
        /// </summary>
        /// <param name="stationName"></param>
        /// <param name="toolkitName"></param>
        /// <returns></returns>
        public Toolkit.IToolkitBase GetToolkitInstance(string stationName, string toolkitName)
        {
            try
            {
                // Filters by name in the container, then picks by the StationName property of the
                // toolkit object itself, not by the station name recorded on the entry. Both must
                // agree for a result.
                return itemsInstance.FindAll(p => p.Instance is Toolkit.IToolkitBase && p.InstanceName == toolkitName)?.Select(p => p.Instance as Toolkit.IToolkitBase).ToList().Find(p => p.StationName == stationName);
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 获取反射同名工具具体类
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public List<T> GetToolkitInstance<T>(string name) where T : class
        {
            try
            {
                // Returns all objects of type T with this name across stations and interfaces, or
                // an empty list when none match.
                return itemsInstance.FindAll(p => p.Instance is T && p.InstanceName == name)?.Select(p => p.Instance as T).ToList();
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 获取反射所有工具集
        /// </summary>
        /// <returns></returns>
        public List<Toolkit.IToolkitBase> GetToolkitInstanceSingle()
        {
            try
            {
                // Distinct with ToolkitBaseCompare drops toolkits that this comparer reports as
                // equal and keeps the first occurrence of each in container order.
                return itemsInstance.FindAll(p => p.Instance is Toolkit.IToolkitBase)?.Select(p => p.Instance as Toolkit.IToolkitBase).Distinct(new ToolkitBaseCompare()).ToList();
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 获取反射工位
        /// </summary>
        /// <param name="stationName"></param>
        /// <returns></returns>
        public Station.IStationBase GetStationInstance(string stationName)
        {
            try
            {
                // Same matching as GetStation, except that a null name is not changed to empty
                // first.
                return itemsInstance.Find(p => p.InstanceName == stationName && p.Instance is Station.IStationBase)?.Instance as Station.IStationBase;
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 获取反射所有工位集
        /// </summary>
        /// <returns></returns>
        public List<Station.IStationBase> GetStationInstance()
        {
            try
            {
                // Returns one element per stored station entry, in container order, with
                // duplicates kept.
                return itemsInstance.FindAll(p => p.Instance is Station.IStationBase)?.Select(p => p.Instance as Station.IStationBase).ToList();
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 获取唯一反射工位集
        /// </summary>
        /// <returns></returns>
        public List<Station.IStationBase> GetStationInstanceSingle()
        {
            try
            {
                // Duplicates as judged by StationBaseCompare are removed, keeping the first
                // occurrence in container order.
                return itemsInstance.FindAll(p => p.Instance is Station.IStationBase)?.Select(p => p.Instance as Station.IStationBase).Distinct(new StationBaseCompare()).ToList();
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 获取反射工具集名称
        /// </summary>
        /// <returns></returns>
        public List<string> GetInstanceNames<T>() where T : class
        {
            try
            {
                // Returns the names of the entries that hold a T, ordered by SortID. OrderBy is
                // stable, so equal SortIDs keep container order. Example: A, B and C with SortIDs
                // 2, 1 and 2 give B, A, C.
                return itemsInstance.FindAll(p => p.Instance is T)?.ToList()?.ToArray().OrderBy(_items => _items.SortID).Select(p => p.InstanceName).ToList();
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 获取反射工具集名称
        /// </summary>
        /// <returns></returns>
        public List<string> GetInstanceNamesAll()
        {
            try
            {
                // Sorts an array copy of all entries by SortID and returns their instance names.
                // Entries of every type are included, and a name stored under several keys
                // repeats.
                return itemsInstance.ToArray().OrderBy(_items => _items.SortID).Select(p => p.InstanceName).ToList();
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                return null;
            }
        }

        #endregion


        #region 操作 模块

        /// <summary>
        /// 安装模块
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        public bool InstallPlugin(string folderPath)
        {
            try
            {
                // The bundle manager is fetched from the running OSGi runtime on every call;
                // without it nothing can be installed.
                var bundleManager = BundleRuntime.Instance?.GetFirstOrDefaultService<IBundleManager>();
                if (bundleManager == null)
                {
                    DS.NotifyG?.Error("获取模块管理服务失败:IBundleManager");
                    return false;
                }
              
                // InstallBundle receives the plug-in folder path. A null result is reported as a
                // failed installation.
                var bundle = bundleManager.InstallBundle(folderPath);

                if(bundle == null)
                {
                    DS.NotifyG.Error("安装失败:" + folderPath);
                    return false;
                }

                // The new bundle is started right away by its symbolic name. True is returned once
                // Start returns without throwing.
                bundleManager.Start(bundle.SymbolicName);
            }
            catch (Exception ex)
            {
                DS.NotifyG.Error(ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// 卸载模块
        /// </summary>
        /// <param name="symbolicName"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool UninstallPluin(string symbolicName,string path)
        {
            try
            {
                // If the manager or a bundle with this symbolic name is absent, the exception
                // raised on access is caught below and false is returned.
                var bundleManager = BundleRuntime.Instance.GetFirstOrDefaultService<IBundleManager>();

                var bundle = bundleManager.GetAllBundles().Find(p => p.BundleData.SymbolicName == symbolicName);

                // The state is compared by the text of the enum value. A bundle that is already
                // uninstalled is reported and refused.
                if (bundle.BundleState.ToString()== "Uninstalled")
                {
                    DS.NotifyG.Error("已卸载,软件启动时删除");
                    return false;
                }

                // Stop runs before Uninstall, so the bundle is no longer active when it is
                // removed.
                bundleManager.Stop(symbolicName);
                bundleManager.Uninstall(symbolicName);

                // Deleting the folder's Manifest.xml has its own handler. A failed delete is only
                // reported and the method still returns true, and File.Delete does not throw when
                // the file is absent.
                try
                {
                    File.Delete(path + "\\Manifest.xml");
                }
                catch (Exception ex)
                {
                    DS.NotifyG.Error(ex.Message);
                }

                DS.NotifyG.Info("目前为止,软件启动前卸载插件");

            }
            catch (Exception ex)
            {
                DS.NotifyG.Error(ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取模块信息
        /// </summary>
        /// <returns></returns>
        public List<BundleInfoView> GetBundleInfo()
        {
            try
            {
                // Returns null, not an empty list, when the service is missing, the bundle list is
                // null or the list is empty.
                var bundleManager = BundleRuntime.Instance?.GetFirstOrDefaultService<IBundleManager>();

                if (bundleManager == null)
                {
                    DS.NotifyG?.Error("获取模块管理服务失败:IBundleManager");
                    return null;
                }

                var bundles = bundleManager.GetAllBundles();
                if(bundles == null)
                {
                    DS.NotifyG?.Error("获取所有模块信息失败:IBundleManager");
                }

                if(bundles == null)
                {
                    return null;
                }

                if(bundles.Count == 0)
                {
                    return null;
                }


                List<BundleInfoView> BundleInfos = new List<BundleInfoView>();


                foreach (var item in bundles)
                {
                    // Flattens each bundle into a view. Lazy activation and the Installed
                    // initialized state each map to one label and every other value to the other
                    // label; the version is read from the bundle's DLL.
                    BundleInfos.Add(new BundleInfoView
                    {
                        ActivatorFullName = item.BundleData.Activator.Type,
                        ActivatorPolicy = item.BundleData.Activator.Policy == UIShell.OSGi.Configuration.BundleManifest.ActivatorPolicy.Lazy ? "晚激活" : "立即激活",
                        Extensions = GetExtensionView(item.BundleData.Extensions),
                        ExtensionPoints = GetExtensionPoints(item.BundleData.ExtensionPoints),
                        HostBundleSymbolicName = item.BundleData.HostBundleSymbolicName,
                        InitializedState = item.BundleData.InitializedState == UIShell.OSGi.BundleInitializedState.Installed ? "安装" : "激活",
                        Name = item.BundleData.Name,
                        State    = item.BundleState.ToString(),
                        Path = item.BundleData.Path,
                        Services = item.BundleData.Services,
                        StartLevel = item.BundleData.StartLevel,
                        SymbolicName = item.BundleData.SymbolicName,
                        Version = GetBundleVersion(item)
                    }); ;
                }

                // Sorts by StartLevel with Nullable.Compare, which places bundles without a start
                // level first. Example: levels 3, null, 1 become null, 1, 3.
                BundleInfos?.Sort((a, b) =>
                {
                    return Nullable.Compare(a.StartLevel, b.StartLevel);
                });

                return BundleInfos;
            }
            catch (Exception ex)
            {
                DS.NotifyG.Error(ex.ToString());
                return null;
            }
        }


        /// <summary>
        /// Reads the file version of the DLL named after the bundle folder. Example: for a Path of
        /// Plugins\Foo, the name is Foo and Plugins\Foo\Foo.dll is read.
        /// </summary>
        public string GetBundleVersion(BundleInfo bundleInfo)
        {
            try
            {
                var name = Path.GetFileName(bundleInfo.BundleData.Path);
                // When Path ends with a directory separator, GetFileName returns an empty string,
                // so the name of that directory is taken from GetDirectoryName instead.
                if (string.IsNullOrEmpty(name))
                {
                    name = Path.GetFileName(Path.GetDirectoryName(bundleInfo.BundleData.Path));
                }

                // A missing DLL makes GetVersionInfo throw. The catch block then reports it and
                // returns an empty string as the version.
                return FileVersionInfo.GetVersionInfo(bundleInfo.BundleData.Path + "\\" + name + ".dll").FileVersion;
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// Derives the version the same way as the BundleInfo overload, but from the bundle's
        /// Location. The context form of AddType uses this to stamp registrations.
        /// </summary>
        public string GetBundleVersion(IBundleContext context)
        {
            try
            {
                var name = Path.GetFileName(context.Bundle.Location);

                if (string.IsNullOrEmpty(name))
                {
                    name = Path.GetFileName(Path.GetDirectoryName(context.Bundle.Location));
                }

                return FileVersionInfo.GetVersionInfo(context.Bundle.Location + "\\" + name + ".dll").FileVersion;
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// Creates one view item per extension point, carrying only its Point name, in the
        /// manifest's order.
        /// </summary>
        private List<ExtensionPointMode> GetExtensionPoints(List<ExtensionPointData> extensionPoints)
        {
            List<ExtensionPointMode> lstEpm = new List<ExtensionPointMode>();


            foreach (var item in extensionPoints)
            {
                lstEpm.Add(new ExtensionPointMode { Name = item.Point });
            }

            return lstEpm;
        }

        /// <summary>
        /// Produces one item per child XML node of each extension, all sharing the extension's
        /// Point name. An extension with three child nodes yields three items, and one with no
        /// children yields none.
        /// </summary>
        private List<ExtensionMode> GetExtensionView(List<ExtensionData> extensions)
        {
            List<ExtensionMode> lstEm = new List<ExtensionMode>();

            foreach (var item in extensions)
            {
                foreach (XmlNode node in item.ChildNodes)
                {
                lstEm.Add(new ExtensionMode { Name = item.Point, InerXML = node.InnerXml });
                }
            }
            return lstEm;
        }

        #endregion

        /// <summary>
        /// Raised for Create, Add, Update and Delete, carrying the instance name, the category and
        /// the affected object.
        /// </summary>
        public event EventHandler<ItemChangeEventArgs> ItemsChange;

        /// <summary>
        /// Invokes handlers synchronously on the calling thread, and does nothing when there are no
        /// subscribers. For Delete, the object passed has already been disposed when it implements
        /// IModuleBase.
        /// </summary>
        public void OnItemsChange(string name, ItemChangeCategory category, object instances)
        {
            ItemsChange?.Invoke(this, new ItemChangeEventArgs(name, category, instances));
        }

    }
}
