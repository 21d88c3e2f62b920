/*
 * Keeps WCF client calls from running under the caller's SynchronizationContext, in two ways. As
 * an endpoint behavior, it installs itself as a message inspector that clears the context before a
 * request is sent and puts it back when a reply arrives. Wrap puts a RealProxy around a channel
 * that records the context before each call and restores it in a finally block, which also covers
 * calls that throw.
 */
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Threading;

namespace AT.SystemD.StoreClient.ServiceReference1
{
    /// <summary>
    /// 请求期间去掉调用线程的同步上下文: Mono 的 WCF 同步调用在内部等待异步的 HTTP 操作, 其后续若投递到
    /// 正被占用的界面线程 (WindowsFormsSynchronizationContext) 就互相等待直到超时。
    /// </summary>
    public class SyncContextFreeBehavior : IEndpointBehavior, IClientMessageInspector
    {
        public object BeforeSendRequest(ref Message request, System.ServiceModel.IClientChannel channel)
        {
            // The captured context is returned as WCF's correlation state, which WCF hands back to
            // AfterReceiveReply for the same call, so concurrent calls share no field.
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            return context;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            SynchronizationContext.SetSynchronizationContext((SynchronizationContext)correlationState);
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(this);
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }
        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher) { }
        public void Validate(ServiceEndpoint endpoint) { }

        /// <summary>
        /// 包装通道: 调用失败或超时时 WCF 不调用 AfterReceiveReply, 代理在每次调用结束后恢复调用线程的同步上下文
        /// </summary>
        public static IStoreService Wrap(IStoreService channel)
        {
            return (IStoreService)new ChannelProxy(channel).GetTransparentProxy();
        }

        class ChannelProxy : RealProxy, IRemotingTypeInfo
        {
            readonly object channel;
            public ChannelProxy(object channel) : base(typeof(IStoreService)) { this.channel = channel; }
            public string TypeName { get; set; }
            /// <summary>
            /// Lets the transparent proxy be cast to any type the real channel implements, such as
            /// IClientChannel, not only to IStoreService.
            /// </summary>
            public bool CanCastTo(System.Type fromType, object o) => fromType.IsInstanceOfType(channel);

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                SynchronizationContext context = SynchronizationContext.Current;
                try
                {
                    // Reflection invokes the method on the real channel; for the Async methods
                    // this returns as soon as the Task exists, so the finally block restores the
                    // context before the request has completed.
                    return new ReturnMessage(call.MethodBase.Invoke(channel, call.Args), null, 0, call.LogicalCallContext, call);
                }
                catch (TargetInvocationException ex)
                {
                    // Reflection wraps the channel's exception; unwrapping it lets the caller see
                    // the original fault or timeout type.
                    return new ReturnMessage(ex.InnerException, call);
                }
                finally
                {
                    SynchronizationContext.SetSynchronizationContext(context);
                }
            }
        }
    }
}
