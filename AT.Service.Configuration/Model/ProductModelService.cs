/*
 * Stores the product model list, the current model and the standard model in a ProductModelConfig
 * kept in a LiteDB file under the working directory's Config folder. Init builds the connection
 * string and loads or creates the config through Read, so it must run before any member that
 * touches config. ConfigSave writes the config back through Save. On updates, Save diffs the
 * stored copy against the new one by reflection in TypeValueChange and sends each changed leaf
 * value to LogValueChange. Setting the current model raises CurrentProductModelChangle, and Delete
 * also removes the model's project folder and its data in the config service.
 */
namespace AT.Service.Configuration.Model
{
    using AT.Librarys.Container;
    using AT.Librarys.Container.Service;
    using AT.Service.Configuration.Config;
    using AT.Service.Configuration.View;
    using LiteDB;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    public class ProductModelService : ServiceBase<ProductModelConfig>, IProductModelService
    {
        #region 公共成员
        /// <summary>
        /// 当前产品类型改变triggle
        /// </summary>
        public event EventHandler CurrentProductModelChangle;

        /// <summary>
        /// 当前产品类型
        /// </summary>
        public string CurrentProductModel
        {
            // Reads config directly, so this getter needs Init to have loaded a config first.
            get { return config.CurrentProductType; }
            set
            {
                try
                {

                    // There is no equality check, so the event fires even when the same name is
                    // set again. A failing handler is caught and reported, and the new value stays
                    // stored.
                    config.CurrentProductType = value;
                    OnCurrentProductModelChangle();
                }
                catch (Exception exc)
                {
                    DS.NotifyG?.Error(exc.ToString());
                }
            }
        }

        /// <summary>
        /// 系统标准型号名称
        /// </summary>
        public string StandardModel
        {
            get
            {
                // A null or empty StandardType reads as the default model name, which is the same
                // name Delete refuses to remove and falls back to.
                if (string.IsNullOrEmpty(config.StandardType))
                {
                    return "默认产品型号";
                }

                return config.StandardType;
            }
            set
            {
                try
                {
                    config.StandardType = value;
                }
                catch (Exception exc)
                {
                    DS.NotifyG?.Error(exc.ToString());
                }
            }
        }

        /// <summary>
        /// 产品类型
        /// </summary>
        public List<string> ProductModels
        {
            get
            {
                // Returns null when no config is loaded. Otherwise it returns the config's own
                // list, so edits made through it reach config and are written on the next
                // ConfigSave.
                return config?.ProductTypes;
            }
        }

        public ProductModelService()
        {
        }

        /// <summary>
        /// 创建一个新的实例
        /// </summary>
        /// <param name="instanceName"></param>
        public ProductModelService(string instanceName)
        {
            // InstanceName later names the database file and the key of the stored record.
            base.InstanceName = instanceName;
            base.FollowProductModel = false;
        }



        /// <summary>
        /// Opened lazily by Read or Save on first use, then reused by every later call.
        /// </summary>
        private LiteDatabase db { get; set; }
        /// <summary>
        /// Set by Init; Read and Save open db with it, so Init must run before either of them.
        /// </summary>
        private string connectString;
        /// <summary>
        /// Looked up on first need in TypeValueChange and cached there.
        /// </summary>
        private IUserService userService;


        /// <summary>
        /// 初始化服务
        /// </summary>
        /// <returns></returns>
        public override bool Init()
        {
            try
            {
                FollowProductModel = false;// 不使用型号切换时读取默认型号
                // 获取默认存储位置
                string path = Environment.CurrentDirectory + "\\Config";

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                // For example, InstanceName "ProductModel" gives Filename=<working
                // dir>\Config\ProductModel.db. The string also carries a password option.
                connectString = "Filename=" + path + "\\" + InstanceName + ".db;Password=DB_PASSWORD_PLACEHOLDER";
                // Read catches its own errors and returns null, so Init can return true while
                // config is still null. The null checks in SetProductModel, Add and Delete cover
                // that case.
                config = Read<ProductModelConfig>(InstanceName);
            }
            catch (Exception exc)
            {
                // Only errors thrown outside Read reach here, such as a failure to create the
                // folder. They make Init return false.
                MessageBox.Show(exc.ToString());
                return false;

            }
            return true;
        }

        /// <summary>
        /// 设置产品类型
        /// </summary>
        /// <param name="curProductModel">产品类型名称</param>
        /// <returns></returns>
        public bool SetProductModel(string curProductModel)
        {
            try
            {
                // Without this check, the setter's NullReferenceException would be caught inside
                // the setter and this method would still return true.
                if (config == null)
                {
                    DS.NotifyG?.Error("设置产品类型失败,产品类型服务配置为空");
                    return false;
                }

                //属性设置时已触发改变事件
                CurrentProductModel = curProductModel;
            }
            catch (Exception exc)
            {
                DS.NotifyG.Error(exc.ToString());

                return false;
            }
            return true;
        }

        public bool Add(string productModel)
        {
            try
            {
                if (config == null)
                {
                    DS.NotifyG?.Error("添加产品类型失败,产品类型服务配置为空");
                    return false;
                }

                // Uses ordinal, case-sensitive equality. Adding "A" twice logs an error for the
                // second call but still returns true, and the list holds one "A". Nothing is
                // persisted until ConfigSave.
                if (!config.ProductTypes.Exists(p => p == productModel))
                    config.ProductTypes.Add(productModel);
                else
                {
                    DS.NotifyG?.Error($"添加产品型号 {productModel},已存在");
                }
            }
            catch (Exception exc)
            {
                DS.NotifyG?.Error(exc.ToString());

                return false;
            }
            return true;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="productModel"></param>
        /// <returns></returns>
        public bool Delete(string productModel)
        {
            try
            {
                if (config == null)
                {
                    DS.NotifyG?.Error("添加产品类型失败,产品类型服务配置为空");
                    return false;
                }

                // The project service supplies DeviceName, which is part of the folder path of
                // each model's project content.
                IProjectService projectService = ContainerManage.Instance?.GetLast<IProjectService>();

                if (projectService == null)
                {
                    DS.NotifyG?.Error($"删除产品型号失败,获取工程服务为空");
                    return false;
                }

                //删除产品型号同时,将对应的工程内容删除
                string filePath = Environment.CurrentDirectory + $"\\Config\\Project\\{projectService.DeviceName}\\{productModel}\\";

                if (Directory.Exists(filePath))
                {
                    Directory.Delete(filePath, true);
                }

                // This check comes after the folder deletion. Deleting the default model therefore
                // clears its project folder, keeps it in the list and in the config service, and
                // returns false.
                if (productModel == "默认产品型号")
                {
                    MessageBox.Show("默认产品型号不可删除,相关配置内容已经删除", "提示");
                    return false;
                }


                // The config service drops its stored data for the model before the name leaves
                // the list.
                DS.ConfigService.DeleteProduceModel(productModel);

                // Find returns null for an unknown name, and Remove(null) just returns false.
                // Deleting a name that is not in the list still returns true.
                config.ProductTypes.Remove(config.ProductTypes.Find(p => p == productModel));

                if (CurrentProductModel == productModel)
                {
                    // Going through the property makes listeners receive the change event.
                    CurrentProductModel = "默认产品型号";
                }
            }
            catch (Exception exc)
            {
                DS.NotifyG?.Error(exc.ToString());

                return false;
            }
            return true;
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        /// <returns></returns>
        public override bool ConfigSave()
        {
            try
            {
                // Value-change logging is on, so an update to an existing record writes one log
                // entry per changed leaf value.
                return Save(InstanceName, config, true);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());
                return false;
            }
        }

        /// <summary>
        /// 读取config
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name"></param>
        /// <returns></returns>
        public T ReadConfig<T>(string name) where T : ConfigBase, new()
        {
            return default(T);
        }

        public void ShowEditView()
        {
            try
            {
                // Shown modally, so the call blocks until the dialog closes.
                ProductModelEditView productModelEditView = new ProductModelEditView();

                productModelEditView.ShowDialog();
            }
            catch (Exception exc)
            {
                DS.NotifyG?.Error(exc.ToString());
            }
        }

        private void OnCurrentProductModelChangle()
        {
            // Handlers receive null instead of EventArgs.Empty and must not read e.
            CurrentProductModelChangle?.Invoke(this, null);
        }

        #endregion 公共成员

        #region 私有操作

        /// <summary>
        ///读取指定配置实例化名称
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="instanceName"></param>
        /// <returns></returns>
        private T Read<T>(string instanceName) where T : ConfigBase, new()
        {
            try
            {
                // An empty name shows a message and yields null rather than reaching the database.
                if (string.IsNullOrEmpty(instanceName))
                {
                    MessageBox.Show($"读取配置实例名称为空");
                    return default(T);
                }

                T result = default(T);

                if (db == null)
                    db = new LiteDatabase(connectString);

                // The collection name is the type's full name with dots turned into underscores,
                // for example AT_Service_Configuration_Config_ProductModelConfig. Save uses the
                // same formula, so the two must stay identical.
                var col = db.GetCollection<T>(typeof(T).FullName.Replace('.', '_'), BsonAutoId.ObjectId);

                // Returns the record whose InstanceName matches, or null when none exists.
                var stored = col.FindOne(x => x.InstanceName == instanceName);

                if (stored != null)
                {
                    return stored;
                }

                if (result == null)
                {
                    // With no stored record, a fresh T stamped with the name and the current time
                    // is saved and returned. If saving fails, the error goes to the notifier, or
                    // to a message box when there is no notifier, and null is returned.
                    T t = new T() { InstanceName = instanceName, LastModifyTime = DateTime.Now.ToString() };

                    if (!Save(instanceName, t))
                    {
                        if (DS.NotifyG != null)
                            DS.NotifyG.Error($"读取配置为空系统自动创建一个默认配置失败:" + instanceName);
                        else
                            MessageBox.Show($"读取配置为空系统自动创建一个默认配置失败:" + instanceName);

                        return default(T);
                    }

                    return t;
                }
                else
                {
                    return result;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(instanceName + ":" + exc.ToString());
                return default(T);
            }
        }

        /// <summary>
        /// Overwrites InstanceName and LastModifyTime on the object passed in, so the caller's
        /// instance is changed too.
        /// </summary>
        private bool Save<T>(string instanceName, T config, bool EnableValueChangeLog = true) where T : ConfigBase, new()
        {
            try
            {
                if (db == null)
                    db = new LiteDatabase(connectString);

                var col = db.GetCollection<T>(typeof(T).FullName.Replace('.', '_'), BsonAutoId.ObjectId);
                config.InstanceName = instanceName;

                config.LastModifyTime = DateTime.Now.ToString();

                // The stored copy decides between insert and update, and on update it gives the
                // old values for the diff.
                T stored = col.FindOne(x => x.InstanceName == instanceName);

                if (stored == null) //没有则创建
                {
                    // CreateTime is only set when the record is first inserted.
                    config.CreateTime = DateTime.Now.ToString("yyyMMdd HH:mm:ss");
                    return col.Insert(config).IsGuid;
                }
                else//有则更新
                {
                    // The change log below is written whatever result Update returns.
                    var result = col.Update(config);

                    if (EnableValueChangeLog)
                    {
                        // stored was read before Update, so it still holds the pre-save values
                        // that are compared with config.
                        LogValueChange(config, TypeValueChange(stored, config));
                    }

                    return result;
                }


            }
            catch (Exception exc)
            {
                MessageBox.Show(instanceName + ":" + exc.ToString());
                return false;
            }
        }

        /// <summary>
        /// 记录值更改记录
        /// </summary>
        internal static void LogValueChange(ConfigBase config, List<PropertyValue> messages)
        {
            #region 记录值更改记录 

            // Skips a change from an empty string to null and from null to an empty string. It
            // also skips LastModifyTime, which changes on every save.
            foreach (var item in messages)
            {
                if ((item.OldValue is string) && string.IsNullOrEmpty(item.OldValue as string) && item.NewValue == null)
                    continue;
                if (item.OldValue == null && (item.NewValue is string) && string.IsNullOrEmpty(item.NewValue as string))
                    continue;
                if (item.Name == "LastModifyTime")
                    continue;
                // An entry reads, for example, "user(ID) ProductModel Current
                // type(CurrentProductType)  A -> B".
                DS.NotifyG.Add("配置修改", string.Format("{0} {1} {2}({3})  {4} -> {5}", item.Operation, config.InstanceName, item.DisplayName, item.Name, item.OldValue, item.NewValue));
            }

            #endregion 记录值更改记录  
        }

        /// <summary>
        /// Walks the public properties of both objects in parallel and recurses into nested
        /// objects, dictionaries, lists and arrays. It returns one PropertyValue per differing
        /// value-type or string property.
        /// </summary>
        internal List<PropertyValue> TypeValueChange(object oldInstance, object newInstance)
        {
            var result = new List<PropertyValue>();
            try
            {
                // Ends the recursion when either side is null, for example a nested object that
                // exists on only one side.
                if (oldInstance == null || newInstance == null)
                {
                    return result;
                }

                // Old values are read by property name through the old object's type, so the two
                // objects only need matching property names.
                Type type = oldInstance.GetType();

                foreach (PropertyInfo propInfo in newInstance.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy))
                {
                    // Dictionary values are paired by their Name member, not by key or position.
                    // Old values with no same-named new value are ignored.
                    if (propInfo.PropertyType.Name == "ConcurrentDictionary`2")
                    {

                        dynamic oldDic = propInfo.GetValue(oldInstance);

                        dynamic oldValues = oldDic.Values;

                        dynamic newDic = propInfo.GetValue(newInstance);

                        dynamic newValues = newDic.Values;

                        for (int i = 0; i < oldValues.Count; i++)
                        {
                            for (int j = 0; j < newValues.Count; j++)
                            {
                                if (oldValues[i].Name == newValues[j].Name)
                                {
                                    result.AddRange(TypeValueChange(oldValues[i], newValues[j]));
                                    break;
                                }
                            }
                        }
                    }
                    else if (propInfo.PropertyType.Name == "List`1")
                    {
                        dynamic newList = propInfo.GetValue(newInstance);

                        dynamic oldList = propInfo.GetValue(oldInstance);

                        if (newList != null && oldList != null)
                        {
                            if (newList.Count == oldList.Count)
                            {
                                for (int i = 0; i < oldList.Count; i++)
                                {
                                    result.AddRange(TypeValueChange(oldList[i], newList[i]));
                                }
                            }
                        }
                    }
                    else if (propInfo.PropertyType.BaseType.Name == "Array") //一维数组循环比较
                    {
                        dynamic newArray = propInfo.GetValue(newInstance);

                        dynamic oldArray = propInfo.GetValue(oldInstance);
                        if (newArray != null && oldArray != null) // 数组不为空.
                        {
                            if (newArray.Length == oldArray.Length)
                            {
                                for (int i = 0; i < oldArray.Length; i++)
                                {
                                    result.AddRange(TypeValueChange(oldArray[i], newArray[i]));
                                }
                            }
                        }
                    }
                    else if (propInfo.GetIndexParameters().Length == 0)
                    {
                        var v = propInfo.GetValue(newInstance);
                        // A null new value is not compared, so setting a property to null produces
                        // no entry.
                        if (v != null)
                        {
                            var ov = type.GetProperty(propInfo.Name)?.GetValue(oldInstance);
                            // Non-string reference values are compared property by property
                            // instead of by reference.
                            if (!v.GetType().IsValueType && !(v is string))
                            {

                                result.AddRange(TypeValueChange(ov, v));
                            }
                            else if (!v.Equals(ov))
                            {
                                // If no user service can be found, changed values are not recorded
                                // at all.
                                if (userService == null)
                                {
                                    userService = DS.Container.GetLast<IUserService>();
                                }
                                if (userService != null)
                                {
                                    // The operation text is "UserName(EmployeeID)". The display
                                    // name comes from DisplayNameAttribute, or is null when the
                                    // property has none.
                                    result.Add(new PropertyValue(userService?.CurrentUser?.UserName + "(" + userService?.CurrentUser?.EmployeeID + ")", propInfo.Name, ov, v, propInfo.GetCustomAttribute<DisplayNameAttribute>()?.DisplayName));
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception exc)
            {
                // The error is reported and the entries collected before the exception are still
                // returned.
                DS.NotifyG.Error("配置修改检测记录异常:" + exc.ToString());
            }
            return result;
        }
        #endregion 私有操作

        #region IModuleBase
        /// <summary>
        /// These explicit interface members only forward to the same-named members of the base
        /// class.
        /// </summary>
        string IModuleBase.StationName { get => base.StationName; set => base.StationName = value; }
        string IModuleBase.InstanceName { get => base.InstanceName; set => base.InstanceName = value; }
        string IModuleBase.ModuleName { get => base.ModuleName; set => base.ModuleName = value; }
        ModuleCategory IModuleBase.Category { get => base.Category; set => base.Category = value; }
        bool IModuleBase.FollowProductModel { get => base.FollowProductModel; set => base.FollowProductModel = value; }
        ConfigBase IModuleBase.Config { get => base.Config; set => base.Config = value; }
        string IModuleBase.Version { get => base.Version; set => base.Version = value; }
        #endregion IModuleBase
    }
}
