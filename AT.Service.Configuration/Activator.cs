/*
 * On bundle start it builds the product model service and the configuration service. Each is
 * registered in the container under this bundle's name only if its Init returned true. On stop it
 * removes every module registered under that name.
 */
using AT.Librarys.Container;
using AT.Librarys.Container.Service;
using AT.Service.Configuration.Model;
using UIShell.OSGi;

namespace AT.Service.Configuration
{
    /// <summary>
    /// 配置插件激活器: 创建产品型号服务与配置服务, 初始化后加入容器
    /// </summary>
    public class Activator : IBundleActivator
    {
        //插件启动时执行
        public void Start(IBundleContext context)
        {
            try
            {
                ProductModelService productModelService = new ProductModelService("产品型号服务");
                // Each service is checked on its own, so one failing Init does not stop the other
                // from registering.
                if (productModelService.Init())
                {
                    ContainerManage.Instance.AddOrUpdate<IProductModelService>(null, productModelService.InstanceName, context.Bundle.Name, productModelService);
                }

                ConfigService configService = new ConfigService("配置服务");
                if (configService.Init())
                {
                    ContainerManage.Instance.AddOrUpdate<IConfigService>(null, configService.InstanceName, context.Bundle.Name, configService);
                }
            }
            catch (System.Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
            }
        }

        //插件停止时执行
        public void Stop(IBundleContext context)
        {
            // Removal is by bundle name, the same name used when registering.
            ContainerManage.Instance.DeleteModule(context.Bundle.Name);
        }
    }
}
