/*
 * Generic base for services, toolkits and stations, holding a typed configuration object T that is
 * read from and saved to DS.ConfigService under the module's InstanceName. Init reads the config,
 * sets Category from the interface the module implements and subscribes to product-model changes;
 * after that, each change reloads the config. Referenced modules are public properties marked with
 * ModuleAttribute, which GetReference, InstallOrUpdateRef and UninstallRef find and set by
 * reflection. The remaining virtual members give defaults that report "not implemented" or return
 * null, for subclasses to override.
 */
using LiteDB;
using MongoDB.Bson;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace AT.Librarys.Container
{
    /// <summary>
    /// 模块基类
    /// </summary>
    public class ModuleBase<T> : IModuleBase where T : Service.ConfigBase,new()
    {
        /// <summary>
        /// 和configManage连接
        /// </summary>
        public T config;

        public string StationName { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string InstanceName { get; set; } = string.Empty;

        public string ModuleName { get; set; } = string.Empty;

        public ModuleCategory Category { get; set; }

        /// <summary>
        /// 是否跟随产品型号
        /// </summary>
        public bool FollowProductModel {  get; set; }


        /// <summary>
        /// Serialises config reloads triggered by product-model change events.
        /// </summary>
        private object lockObje=new object();
        /// <summary>
        /// 读取配置
        /// </summary>
        /// <returns></returns>
        private bool ReadConfig()
        {
            try
            {
                // The first matching interface wins, checked in the order service, toolkit,
                // station. A module implementing none of them gets ModuleCategory.NULL.
                if (this is Service.IServiceBase)
                {
                    this.Category = ModuleCategory.Service;
                }
                else if (this is Toolkit.IToolkitBase)
                {
                    this.Category = ModuleCategory.Toolkit;
                }
                else if (this is Station.IStationBase)
                {
                    this.Category = ModuleCategory.Station;
                }
                else
                {
                    this.Category = ModuleCategory.NULL;
                }

                // InstanceName and FollowProductModel must be set before Init, since ConfigRead
                // uses them as the key and the read mode. A config that is not a T becomes null
                // through the as cast.
                this.config = ConfigRead() as T;

                if (this.Config == null)
                {
                    // The error goes to NotifyG when a notify service is installed, and to a
                    // message box otherwise.
                    if (DS.NotifyG != null)
                        DS.NotifyG?.Error("初始化 " + typeof(T).Name + "." + this.Version + "." + InstanceName + " 读取配置失败");
                    else
                        MessageBox.Show("初始化 " + typeof(T).Name + "." + this.Version + "." + InstanceName + " 读取配置失败");
                    return false;
                }

                // Removing the handler before adding it keeps exactly one subscription, because
                // ReadConfig runs again on every product-model change. This step needs a
                // product-model service; any exception in ReadConfig is shown in a message box and
                // gives false.
                DS.ProductModelService.CurrentProductModelChangle -= ProductModelService_CurrentProductModelChangle;
                DS.ProductModelService.CurrentProductModelChangle += ProductModelService_CurrentProductModelChangle;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                return false;
            }
            return true;
        }

        private void ProductModelService_CurrentProductModelChangle(object sender, EventArgs e)
        {
            // Reloads under lockObje so that concurrent change events do not run ReadConfig at the
            // same time. The reload's result is ignored.
            lock(lockObje)
            {
                ReadConfig();
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <returns></returns>
        public virtual bool Init()
        {
            return ReadConfig();
        }

        /// <inheritdoc/>
        public virtual object ConfigRead()
        {
            // Returns null when no config service is installed, which ReadConfig treats as a
            // failed read.
            return DS.ConfigService?.Read<T>(this.InstanceName, this.FollowProductModel);
        }

        /// <inheritdoc/>
        public virtual bool ConfigSave()
        {
            // Saves the current config under InstanceName; returns false when no config service is
            // installed.
            return DS.ConfigService?.Save<T>(this.InstanceName, this.config, this.FollowProductModel, true) ?? false;
        }

        /// <inheritdoc/>
        public virtual bool ConfigDelete()
        {
            return DS.ConfigService?.Delete<T>(this.InstanceName) ?? false;
        }

        /// <inheritdoc/>
        public virtual object ExecuteCommand(string cmd, object para)
        {
            // Default for modules without commands: it reports an error and returns null. The
            // parameter accessors below work the same way.
            DS.NotifyG.Error("未实现函数ExecuteCommand");
            return null;
        }

        #region 参数获取和设置

        /// <inheritdoc/>
        public virtual bool SetPara(string name, object value)
        {
            DS.NotifyG.Error("未实现函数SetPara");
            return false;
        }

        /// <inheritdoc/>
        public virtual bool SetPara(string itemName, string valueName, object value)
        {
            DS.NotifyG.Error("未实现函数SetPara");
            return false;
        }

        /// <inheritdoc/>
        public virtual object GetPara(string name)
        {
            DS.NotifyG.Error("未实现函数GetPara");
            return null;
        }

        /// <inheritdoc/>
        public virtual object GetPara(string itemName, string valueName)
        {
            DS.NotifyG.Error("未实现函数GetPara");
            return null;
        }
        #endregion


        #region 引用模块

        /// <summary>
        /// 获取当前模块需要引用的其他模块信息
        /// </summary>
        /// <returns></returns>
        public virtual List<RefModuleInfo> GetReference()
        {
            List<RefModuleInfo> refModuleInfos = new List<RefModuleInfo>();
            try
            {
                // Attributes are matched by simple type name, not by type identity.
                string attributeName = typeof(ModuleAttribute).Name;
                //获取所有属性
                //遍历属性名称列表
                foreach (var property in this.GetType().GetProperties())
                {
                    if (property?.CustomAttributes != null)
                    {
                        foreach (var att in property?.CustomAttributes)
                        {
                            if (att.AttributeType.Name == attributeName)
                            {
                                // One entry per marked property. StationName carries this module's
                                // InstanceName and InterfaceName the property's declared type.
                                // InstanceName is filled only when the property currently holds an
                                // IModuleBase, so an unset reference yields an entry without it.
                                RefModuleInfo refModuleInfo = new RefModuleInfo()
                                {
                                    PropertyName = property.Name,
                                    StationName = this.InstanceName,
                                    InterfaceName = property.PropertyType.FullName,
                                };
                                var module = property.GetValue(this) as IModuleBase;
                                if (module != null)
                                    refModuleInfo.InstanceName = module.InstanceName;

                                refModuleInfos.Add(refModuleInfo);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DS.NotifyG.Error(ex.ToString());
            }
            // On error the problem is reported and the entries collected so far are returned.
            return refModuleInfos;
        }

        /// <inheritdoc/>
        public virtual bool InstallOrUpdateRef(string propertyName, IModuleBase module)
        {
            try
            {
                // Requires a project service; the ProjectService getter itself also reports when
                // one is missing.
                if (DS.ProjectService == null)
                {
                    DS.NotifyG.Error("安装或更新模块失败,工程服务为空");
                    return false;
                }
                string attributeName = typeof(ModuleAttribute).Name;
                //获取所有属性
                //遍历属性名称列表
                foreach (var property in this.GetType().GetProperties())
                {
                    if (property.Name == propertyName)
                    {
                        foreach (var att in property.CustomAttributes)
                        {
                            if (att.AttributeType.Name == attributeName)
                            {
                                // The module is assigned only if one of its interfaces has the
                                // same full name as the property's type, so the property must be
                                // typed as an interface. If nothing matches, the property is left
                                // as is and the method still returns true. A null module throws on
                                // GetType, which is reported and returns false.
                                var interfaces = module.GetType().GetInterfaces();
                                foreach (var @interface in interfaces)
                                {
                                    if (@interface.FullName == property.PropertyType.FullName)
                                    {
                                        property.SetValue(this, module);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DS.NotifyG.Error(ex.ToString());
                return false;
            }
            return true;
        }

        /// <inheritdoc/>
        public virtual bool UninstallRef(string propertyName, IModuleBase module)
        {
            try
            {
                if (DS.ProjectService == null)
                {
                    DS.NotifyG.Error("安装或更新模块失败,工程服务为空");
                    return false;
                }
                string attributeName = typeof(ModuleAttribute).Name;
                //获取所有属性
                //遍历属性名称列表
                foreach (var property in this.GetType().GetProperties())
                {
                    if (property.Name == propertyName)
                    {
                        foreach (var att in property.CustomAttributes)
                        {
                            if (att.AttributeType.Name != attributeName)
                                continue;
                            var value = property.GetValue(this);
                            // Compares references, so only the exact instance held by this
                            // property is cleared; a different module in that property is left
                            // alone.
                            if (value == module)
                            {
                                property.SetValue(this, null);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DS.NotifyG.Error(ex.ToString());
                return false;
            }
            return true;
        }

        /// <inheritdoc/>
        public virtual bool UninstallRef(IModuleBase module)
        {
            try
            {
                if (DS.ProjectService == null)
                {
                    DS.NotifyG.Error("安装或更新模块失败,工程服务为空");
                    return false;
                }
                string attributeName = typeof(ModuleAttribute).Name;
                //获取所有属性
                //遍历属性名称列表
                foreach (var property in this.GetType().GetProperties())
                {
                    // Unlike the overload above, this clears every marked property that holds
                    // module, whatever its name.
                    foreach (var att in property.CustomAttributes)
                    {
                        if (att.AttributeType.Name != attributeName)
                            continue;
                        var value = property.GetValue(this);
                        if (value == module)
                        {
                            property.SetValue(this, null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DS.NotifyG.Error(ex.ToString());
                return false;
            }
            return true;
        }
        #endregion


        /// <inheritdoc/>
        public virtual UserControl GetUDCtl()
        {
            // All the GetUD*, GetUI*, GetUQ* and GetUS* control getters return null by default;
            // subclasses override the ones they provide.
            return null;
        }

        /// <inheritdoc/>
        public virtual UserControl GetUDEx1Ctl()
        {
            return null;
        }

        /// <inheritdoc/>
        public virtual UserControl GetUDEx2Ctl()
        {
            return null;
        }

        /// <inheritdoc/>
        public virtual UserControl GetUDEx3Ctl()
        {
            return null;
        }

        /// <inheritdoc/>
        public virtual UserControl GetUDCtl(object para)
        {
            return null;
        }

        /// <inheritdoc/>
        public virtual UserControl GetUDCtl(object para1, object para2)
        {
            return null;
        }

        /// <inheritdoc/>
        public virtual event EventHandler<UDEventArgs> LoadUD;


        /// <inheritdoc/>
        public virtual void OnLoadUD(UDEventArgs args)
        {
            // Raised with a null sender, so handlers read the module from args.Module when the
            // caller filled it.
            LoadUD?.Invoke(null, args);
        }

        /// <inheritdoc/>
        public virtual UserControl GetUICtl()
        {
            return null;
        }

        /// <inheritdoc/>
        public virtual UserControl GetUIEx1Ctl()
        {
            return null;
        }
        /// <inheritdoc/>
        public virtual UserControl GetUIEx2Ctl()
        {
            return null;
        }

        /// <inheritdoc/>
        public virtual UserControl GetUICtl(object para)
        {
            return null;
        }

        /// <inheritdoc/>
        public virtual UserControl GetUQCtl()
        {
            return null;
        }

        /// <inheritdoc/>
        public virtual UserControl GetUQEx1Ctl()
        {
            return null;
        }
        /// <inheritdoc/>
        public virtual UserControl GetUQEx2Ctl()
        {
            return null;
        }

        /// <inheritdoc/>
        public virtual UserControl GetUQCtl(object para)
        {
            return null;
        }

        /// <inheritdoc/>
        public virtual UserControl GetUSCtl()
        {
            return null;
        }

        /// <inheritdoc/>
        public virtual UserControl GetUSExtend1Ctl()
        {
            return null;
        }

        /// <inheritdoc/>
        public virtual UserControl GetUSExtend2Ctl()
        {
            return null;
        }

        /// <inheritdoc/>
        public virtual UserControl GetUSCtl(object para)
        {
            return null;
        }

        /// <inheritdoc/>
        public virtual DevExpress.Utils.Svg.SvgImage GetICO()
        {
            try
            {
                // Casts the library's Default resource to an SvgImage; a failed cast is reported
                // and yields null.
                return (DevExpress.Utils.Svg.SvgImage)Properties.Resources.Default;
            }
            catch (Exception ex)
            {
                DS.NotifyG.Error(ex.ToString());
                return null;
            }
        }

        /// <inheritdoc/>
        public virtual string OpenHelp()
        {
            return "暂无帮助文档";
        }

        /// <inheritdoc/>
        public virtual void Dispose()
        {
            // Looks the service up directly rather than through DS.ProductModelService, so no
            // error is reported when none is installed.
            var productModelService = ContainerManage.Instance.GetLast<Service.IProductModelService>();
            if (productModelService != null)
                productModelService.CurrentProductModelChangle -= ProductModelService_CurrentProductModelChangle;
        }

        /// <inheritdoc/>
        public string Version { get; set; }

        /// <inheritdoc/>
        public Service.ConfigBase Config
        {
            set
            {
                // Values that are not a T are ignored, leaving the current config unchanged.
                if (value is T)
                {
                    this.config = value as T;
                }
            }
            get
            {
                return this.config;
            }
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // InstanceName serves as the display text.
            return this.InstanceName;
        }
    }

    /// <summary>
    /// 模块基类特征
    /// </summary>
    public class ModuleAttribute : Attribute
    {
        public ModuleAttribute() { }

        public ModuleAttribute(string interfaceFullName)
        {
            this.InterfaceFullName = interfaceFullName;
        }
        /// <summary>
        /// 接口的命名空间
        /// </summary>
        public string InterfaceFullName { get; set; }
    }
}
