/*
 * Stores configuration objects in a LiteDB file, one collection per configuration type, each
 * document found by instance name and product model. Init must run first to open the file, and the
 * other members go through that database. Read returns the stored document or creates and saves a
 * default. Save inserts or updates, keeping identity fields from the stored copy, then raises
 * ConfigChanged. Configurations that follow the product model are keyed by the current product
 * model; others are keyed by a null product model, so one copy serves all models.
 */
namespace AT.Service.Configuration.Model
{
    using AT.Librarys.Container;
    using AT.Librarys.Container.Service;
    using LiteDB;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// 模块配置保存服务(LiteDB, 每种配置类型一个集合, 按实例名称保存; 跟随产品型号的配置按当前产品型号分别保存)
    /// </summary>
    public class ConfigService : ServiceBase<ConfigBase>, IConfigService
    {
        /// <summary>
        /// 配置发生修改
        /// </summary>
        public event EventHandler<ConfigChangeEventArgs> ConfigChanged;

        /// <summary>
        /// Opened by Init and released by Dispose; null before Init and after Dispose.
        /// </summary>
        private LiteDatabase db;

        public ConfigService()
        {
        }

        /// <summary>
        /// 创建一个新的实例
        /// </summary>
        /// <param name="instanceName"></param>
        public ConfigService(string instanceName)
        {
            base.InstanceName = instanceName;
            base.FollowProductModel = false;
        }

        /// <summary>
        /// 初始化服务
        /// </summary>
        /// <returns></returns>
        public override bool Init()
        {
            try
            {
                // 获取默认存储位置
                string path = Environment.CurrentDirectory + "\\Config";

                // Files live in a Config folder under the current working directory, created if
                // missing; for example, instance 配置服务 gives Config\配置服务.db.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                db = new LiteDatabase("Filename=" + path + "\\" + InstanceName + ".db;Password=DB_PASSWORD_PLACEHOLDER");
            }
            catch (Exception exc)
            {
                // A failure to create the folder or open the database is shown in a message box
                // and makes Init return false, so the activator skips registration.
                MessageBox.Show(exc.ToString());
                return false;
            }
            return true;
        }

        /// <inheritdoc/>
        public T Read<T>(string instanceName, bool followProductModel) where T : ConfigBase, new()
        {
            try
            {
                // An empty name yields default(T), which is null for these class types.
                if (string.IsNullOrEmpty(instanceName))
                {
                    DS.NotifyG?.Error("读取配置实例名称为空");
                    return default(T);
                }

                string productModel = GetProductModel(followProductModel);
                // The lookup matches both instance name and product model, so one name can hold
                // one document per product model.
                var stored = Collection<T>().FindOne(x => x.InstanceName == instanceName && x.ProductModel == productModel);
                if (stored != null)
                {
                    return stored;
                }

                //没有则创建默认配置
                T t = new T() { InstanceName = instanceName, LastModifyTime = DateTime.Now.ToString() };
                // A missing document becomes a new T carrying only the name and time. It is saved
                // at once without value-change logging, so later reads find it.
                if (!Save(instanceName, t, followProductModel, false))
                {
                    DS.NotifyG?.Error("读取配置为空系统自动创建一个默认配置失败:" + instanceName);
                    return default(T);
                }
                return t;
            }
            catch (Exception exc)
            {
                DS.NotifyG?.Error(instanceName + ":" + exc.ToString());
                return default(T);
            }
        }

        /// <inheritdoc/>
        public bool Save<T>(string instanceName, T config, bool followProductModel, bool EnableValueChangeLog = true) where T : ConfigBase, new()
        {
            try
            {
                if (config == null)
                {
                    DS.NotifyG?.Error("保存配置为空:" + instanceName);
                    return false;
                }

                var col = Collection<T>();
                // The key fields are overwritten from the arguments, so the stored document
                // matches the name and model used to look it up.
                config.InstanceName = instanceName;
                config.ProductModel = GetProductModel(followProductModel);
                config.LastModifyTime = DateTime.Now.ToString();

                T stored = col.FindOne(x => x.InstanceName == instanceName && x.ProductModel == config.ProductModel);
                var args = new ConfigChangeEventArgs { InstanceName = instanceName };

                if (stored == null) //没有则创建
                {
                    // A first save stamps CreateTime and inserts the document.
                    config.CreateTime = DateTime.Now.ToString("yyyMMdd HH:mm:ss");
                    col.Insert(config);
                }
                else//有则更新
                {
                    // An update reuses the stored ID and CreateTime, so it replaces the same
                    // document and keeps its creation time.
                    config.ID = stored.ID;
                    config.CreateTime = stored.CreateTime;
                    if (!col.Update(config))
                    {
                        return false;
                    }

                    // The change description comes from the product model service when it is a
                    // ProductModelService; otherwise the event's default is kept.
                    args.ValueChange = (DS.ProductModelService as ProductModelService)?.TypeValueChange(stored, config) ?? args.ValueChange;
                    if (EnableValueChangeLog)
                    {
                        ProductModelService.LogValueChange(config, args.ValueChange);
                    }
                }

                // Raised for both inserts and updates; on insert ValueChange stays at its default.
                ConfigChanged?.Invoke(this, args);
                return true;
            }
            catch (Exception exc)
            {
                DS.NotifyG?.Error(instanceName + ":" + exc.ToString());
                return false;
            }
        }

        /// <inheritdoc/>
        public List<T> FindAll<T>() where T : ConfigBase, new()
        {
            try
            {
                // Returns every document of that type across all product models, or null on
                // failure.
                return new List<T>(Collection<T>().FindAll());
            }
            catch (Exception exc)
            {
                DS.NotifyG?.Error(exc.ToString());
                return null;
            }
        }

        /// <inheritdoc/>
        public bool Delete<T>(string instanceName) where T : ConfigBase, new()
        {
            try
            {
                // Removes the name's documents for every product model; true when at least one was
                // deleted.
                return Collection<T>().DeleteMany(x => x.InstanceName == instanceName) > 0;
            }
            catch (Exception exc)
            {
                DS.NotifyG?.Error(exc.ToString());
                return false;
            }
        }

        /// <inheritdoc/>
        public bool Delete<T>(Guid id) where T : ConfigBase, new()
        {
            try
            {
                return Collection<T>().Delete(id);
            }
            catch (Exception exc)
            {
                DS.NotifyG?.Error(exc.ToString());
                return false;
            }
        }

        /// <inheritdoc/>
        public bool Delete<T>(string instanceName, string createTime) where T : ConfigBase, new()
        {
            try
            {
                return Collection<T>().DeleteMany(x => x.InstanceName == instanceName && x.CreateTime == createTime) > 0;
            }
            catch (Exception exc)
            {
                DS.NotifyG?.Error(exc.ToString());
                return false;
            }
        }

        /// <inheritdoc/>
        public bool DeleteProduceModel(string produceModelName)
        {
            try
            {
                // Walks every collection in the file, so a product model's documents of any
                // configuration type are removed; returns true even when nothing matched.
                foreach (var name in db.GetCollectionNames())
                {
                    db.GetCollection(name).DeleteMany(Query.EQ("ProductModel", produceModelName));
                }
            }
            catch (Exception exc)
            {
                DS.NotifyG?.Error(exc.ToString());
                return false;
            }
            return true;
        }

        /// <inheritdoc/>
        public override void Dispose()
        {
            db?.Dispose();
            db = null;
        }

        private ILiteCollection<T> Collection<T>() where T : ConfigBase, new()
        {
            // The collection name is the type's full name with dots replaced, e.g.
            // AT.Librarys.Container.Config.StationDebugCtlConfig becomes
            // AT_Librarys_Container_Config_StationDebugCtlConfig.
            return db.GetCollection<T>(typeof(T).FullName.Replace('.', '_'), BsonAutoId.ObjectId);
        }

        /// <summary>
        /// 跟随产品型号的配置按当前产品型号保存, 其余不分产品型号
        /// </summary>
        private static string GetProductModel(bool followProductModel)
        {
            // With no product model service, a following configuration also gets a null model and
            // shares the non-following key.
            return followProductModel ? DS.ProductModelService?.CurrentProductModel : null;
        }
    }
}
