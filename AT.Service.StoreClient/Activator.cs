/*
 * On bundle start, builds a Store and registers it in the shared container as IStoreService under
 * the bundle's name; any failure is reported through NotifyG rather than thrown, and Stop does
 * nothing.
 */
using AT.Service.StoreClient.Model;
using UIShell.OSGi;
using AT.Librarys.Container;
using AT.Librarys.Container.Service;
using static AT.Librarys.Container.DS;


namespace AT.Service.StoreClient {
    public class Activator : IBundleActivator {

        //插件启动时执行
        public void Start(IBundleContext context) {
            try
            {
                Store store = new Store();
                ContainerManage.Instance.AddOrUpdate<IStoreService>(null, context.Bundle.Name, context.Bundle.Name, store);
            }
            catch (System.Exception ex)
            {
                // Not rethrown, so Start returns normally even when the service was never
                // registered.
                NotifyG.Error(ex.ToString());
            }
        }

        //插件停止时执行
        public void Stop(IBundleContext context) {
        }
    }
}
