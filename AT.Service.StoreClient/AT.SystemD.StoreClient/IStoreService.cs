/*
 * Declares the store service's operations as a WCF client contract: callers get a channel for it,
 * and each call becomes a SOAP request. Every operation comes as a synchronous method with a
 * Task-returning twin carrying the Async suffix. WCF maps each such pair to one operation on the
 * wire, so both methods must keep the same request and result types. All but one pair exchange the
 * message contracts of ServiceReference1, so request values travel as SOAP headers. The contract
 * has no Namespace, so it uses the default tempuri namespace, the same one every message contract
 * names.
 */
using AT.SystemD.StoreClient.ServiceReference1;
using System.ServiceModel;
using System.Threading.Tasks;

namespace AT.SystemD.StoreClient
{
    /// <summary>
    /// 商店服务的 WCF 契约 (Reference.cs 的客户端实现它); 端点在程序配置的 &lt;client&gt; 中按 ConfigurationName 查找
    /// </summary>
    [ServiceContract(ConfigurationName = "ServiceReference1.IStoreService")]
    public interface IStoreService
    {
        /// <summary>
        /// Login is the one call whose request has no OperationID header, and the LoginResult it
        /// returns is the only result type that carries one.
        /// </summary>
        [OperationContract] LoginResult Login(LoginPara request);
        [OperationContract] Task<LoginResult> LoginAsync(LoginPara request);
        [OperationContract] ResultBase LoginOut(ParaBase request);
        [OperationContract] Task<ResultBase> LoginOutAsync(ParaBase request);
        [OperationContract] ResultBase RegisterUser(UserPara request);
        [OperationContract] Task<ResultBase> RegisterUserAsync(UserPara request);
        /// <summary>
        /// The only pair without a message contract: it takes no argument, and its nullable bool
        /// comes back through the default wrapped body, so null is a possible answer besides true
        /// and false.
        /// </summary>
        [OperationContract] bool? RegisterFrequencyOut();
        [OperationContract] Task<bool?> RegisterFrequencyOutAsync();
        [OperationContract] UserResult GetCurrentUser(ParaBase request);
        [OperationContract] Task<UserResult> GetCurrentUserAsync(ParaBase request);
        [OperationContract] ResultBase UpdateUser(UserPara request);
        [OperationContract] Task<ResultBase> UpdateUserAsync(UserPara request);
        [OperationContract] ResultBase DelUser(UserIDPara request);
        [OperationContract] Task<ResultBase> DelUserAsync(UserIDPara request);
        [OperationContract] ModelResult GetModule(ModuleIDPara request);
        [OperationContract] Task<ModelResult> GetModuleAsync(ModuleIDPara request);
        [OperationContract] ModelsResult GetModules(ParaBase request);
        [OperationContract] Task<ModelsResult> GetModulesAsync(ParaBase request);
        [OperationContract] ModelsResult GetModuleAll(ParaBase request);
        [OperationContract] Task<ModelsResult> GetModuleAllAsync(ParaBase request);
        [OperationContract] ResultBase AddModule(ModulePara request);
        [OperationContract] Task<ResultBase> AddModuleAsync(ModulePara request);
        [OperationContract] ResultBase UpdateModule(ModulePara request);
        [OperationContract] Task<ResultBase> UpdateModuleAsync(ModulePara request);
        [OperationContract] ResultBase DelModule(ModuleIDPara request);
        [OperationContract] Task<ResultBase> DelModuleAsync(ModuleIDPara request);
        [OperationContract] ResultBase AddVersion(VersionPara request);
        [OperationContract] Task<ResultBase> AddVersionAsync(VersionPara request);
        [OperationContract] VersionResult GetVersion(VersionIDPara request);
        [OperationContract] Task<VersionResult> GetVersionAsync(VersionIDPara request);
        /// <summary>
        /// Versions are listed per module: the request is a ModuleIDPara, not a VersionIDPara.
        /// </summary>
        [OperationContract] VersionsResult GetVersions(ModuleIDPara request);
        [OperationContract] Task<VersionsResult> GetVersionsAsync(ModuleIDPara request);
        [OperationContract] ResultBase UpdateVersion(VersionPara request);
        [OperationContract] Task<ResultBase> UpdateVersionAsync(VersionPara request);
        [OperationContract] ResultBase DelVersion(VersionIDPara request);
        [OperationContract] Task<ResultBase> DelVersionAsync(VersionIDPara request);
        [OperationContract] ResultBase UpLoadFile(UpFilePara request);
        [OperationContract] Task<ResultBase> UpLoadFileAsync(UpFilePara request);
        [OperationContract] DownFileResult DownLoadFile(FileNamePara request);
        [OperationContract] Task<DownFileResult> DownLoadFileAsync(FileNamePara request);
    }
}
