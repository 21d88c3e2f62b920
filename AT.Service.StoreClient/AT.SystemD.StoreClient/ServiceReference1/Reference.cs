namespace AT.SystemD.StoreClient.ServiceReference1 {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FileNamePara", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class FileNamePara {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string FileName;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string OperationID;
        
        public FileNamePara() {
        }
        
        public FileNamePara(string FileName, string OperationID) {
            this.FileName = FileName;
            this.OperationID = OperationID;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="DownFileResult", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class DownFileResult {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public long FileSize;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public bool IsOutTime;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public bool IsSuccess;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string Message;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.IO.Stream FileStream;
        
        public DownFileResult() {
        }
        
        public DownFileResult(long FileSize, bool IsOutTime, bool IsSuccess, string Message, System.IO.Stream FileStream) {
            this.FileSize = FileSize;
            this.IsOutTime = IsOutTime;
            this.IsSuccess = IsSuccess;
            this.Message = Message;
            this.FileStream = FileStream;
        }
    }
}

namespace AT.SystemD.StoreClient.ServiceReference1 {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class StoreServiceClient : System.ServiceModel.ClientBase<IStoreService>, IStoreService {
        
        public StoreServiceClient() {
            // 端点取自程序配置; 环境变量 AT_STORE_PORT 给出时换用它的端口
            string port = System.Environment.GetEnvironmentVariable("AT_STORE_PORT");
            if (!string.IsNullOrEmpty(port))
                this.Endpoint.Address = new System.ServiceModel.EndpointAddress(new System.UriBuilder(this.Endpoint.Address.Uri) { Port = int.Parse(port) }.Uri);
            this.Endpoint.Behaviors.Add(new SyncContextFreeBehavior());
        }
        
        protected override IStoreService CreateChannel() {
            return SyncContextFreeBehavior.Wrap(base.CreateChannel());
        }
        
        public StoreServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public StoreServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public StoreServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public StoreServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LoginResult IStoreService.Login(LoginPara request) {
            return base.Channel.Login(request);
        }
        
        public bool Login(string UserName, string UserPassword, out bool IsSuccess, out string Message, out string OperationID) {
            LoginPara inValue = new LoginPara();
            inValue.UserName = UserName;
            inValue.UserPassword = UserPassword;
            LoginResult retVal = ((IStoreService)(this)).Login(inValue);
            IsSuccess = retVal.IsSuccess;
            Message = retVal.Message;
            OperationID = retVal.OperationID;
            return retVal.IsOutTime;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<LoginResult> IStoreService.LoginAsync(LoginPara request) {
            return base.Channel.LoginAsync(request);
        }
        
        public System.Threading.Tasks.Task<LoginResult> LoginAsync(string UserName, string UserPassword) {
            LoginPara inValue = new LoginPara();
            inValue.UserName = UserName;
            inValue.UserPassword = UserPassword;
            return ((IStoreService)(this)).LoginAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ResultBase IStoreService.LoginOut(ParaBase request) {
            return base.Channel.LoginOut(request);
        }
        
        public bool LoginOut(string OperationID, out bool IsSuccess, out string Message) {
            ParaBase inValue = new ParaBase();
            inValue.OperationID = OperationID;
            ResultBase retVal = ((IStoreService)(this)).LoginOut(inValue);
            IsSuccess = retVal.IsSuccess;
            Message = retVal.Message;
            return retVal.IsOutTime;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ResultBase> IStoreService.LoginOutAsync(ParaBase request) {
            return base.Channel.LoginOutAsync(request);
        }
        
        public System.Threading.Tasks.Task<ResultBase> LoginOutAsync(string OperationID) {
            ParaBase inValue = new ParaBase();
            inValue.OperationID = OperationID;
            return ((IStoreService)(this)).LoginOutAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ResultBase IStoreService.RegisterUser(UserPara request) {
            return base.Channel.RegisterUser(request);
        }
        
        public bool RegisterUser(string OperationID, User User, out bool IsSuccess, out string Message) {
            UserPara inValue = new UserPara();
            inValue.OperationID = OperationID;
            inValue.User = User;
            ResultBase retVal = ((IStoreService)(this)).RegisterUser(inValue);
            IsSuccess = retVal.IsSuccess;
            Message = retVal.Message;
            return retVal.IsOutTime;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ResultBase> IStoreService.RegisterUserAsync(UserPara request) {
            return base.Channel.RegisterUserAsync(request);
        }
        
        public System.Threading.Tasks.Task<ResultBase> RegisterUserAsync(string OperationID, User User) {
            UserPara inValue = new UserPara();
            inValue.OperationID = OperationID;
            inValue.User = User;
            return ((IStoreService)(this)).RegisterUserAsync(inValue);
        }
        
        public System.Nullable<bool> RegisterFrequencyOut() {
            return base.Channel.RegisterFrequencyOut();
        }
        
        public System.Threading.Tasks.Task<System.Nullable<bool>> RegisterFrequencyOutAsync() {
            return base.Channel.RegisterFrequencyOutAsync();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UserResult IStoreService.GetCurrentUser(ParaBase request) {
            return base.Channel.GetCurrentUser(request);
        }
        
        public bool GetCurrentUser(string OperationID, out bool IsSuccess, out string Message, out User UserInfo) {
            ParaBase inValue = new ParaBase();
            inValue.OperationID = OperationID;
            UserResult retVal = ((IStoreService)(this)).GetCurrentUser(inValue);
            IsSuccess = retVal.IsSuccess;
            Message = retVal.Message;
            UserInfo = retVal.UserInfo;
            return retVal.IsOutTime;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UserResult> IStoreService.GetCurrentUserAsync(ParaBase request) {
            return base.Channel.GetCurrentUserAsync(request);
        }
        
        public System.Threading.Tasks.Task<UserResult> GetCurrentUserAsync(string OperationID) {
            ParaBase inValue = new ParaBase();
            inValue.OperationID = OperationID;
            return ((IStoreService)(this)).GetCurrentUserAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ResultBase IStoreService.UpdateUser(UserPara request) {
            return base.Channel.UpdateUser(request);
        }
        
        public bool UpdateUser(string OperationID, User User, out bool IsSuccess, out string Message) {
            UserPara inValue = new UserPara();
            inValue.OperationID = OperationID;
            inValue.User = User;
            ResultBase retVal = ((IStoreService)(this)).UpdateUser(inValue);
            IsSuccess = retVal.IsSuccess;
            Message = retVal.Message;
            return retVal.IsOutTime;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ResultBase> IStoreService.UpdateUserAsync(UserPara request) {
            return base.Channel.UpdateUserAsync(request);
        }
        
        public System.Threading.Tasks.Task<ResultBase> UpdateUserAsync(string OperationID, User User) {
            UserPara inValue = new UserPara();
            inValue.OperationID = OperationID;
            inValue.User = User;
            return ((IStoreService)(this)).UpdateUserAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ResultBase IStoreService.DelUser(UserIDPara request) {
            return base.Channel.DelUser(request);
        }
        
        public bool DelUser(string OperationID, string UserID, out bool IsSuccess, out string Message) {
            UserIDPara inValue = new UserIDPara();
            inValue.OperationID = OperationID;
            inValue.UserID = UserID;
            ResultBase retVal = ((IStoreService)(this)).DelUser(inValue);
            IsSuccess = retVal.IsSuccess;
            Message = retVal.Message;
            return retVal.IsOutTime;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ResultBase> IStoreService.DelUserAsync(UserIDPara request) {
            return base.Channel.DelUserAsync(request);
        }
        
        public System.Threading.Tasks.Task<ResultBase> DelUserAsync(string OperationID, string UserID) {
            UserIDPara inValue = new UserIDPara();
            inValue.OperationID = OperationID;
            inValue.UserID = UserID;
            return ((IStoreService)(this)).DelUserAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ModelResult IStoreService.GetModule(ModuleIDPara request)
        {
            return base.Channel.GetModule(request);
        }

        public bool GetModule(string ModuleID, string OperationID, out bool IsSuccess, out string Message, out Module Module)
        {
            ModuleIDPara inValue = new ModuleIDPara();
            inValue.ModuleID = ModuleID;
            inValue.OperationID = OperationID;
            ModelResult retVal = ((IStoreService)(this)).GetModule(inValue);
            IsSuccess = retVal.IsSuccess;
            Message = retVal.Message;
            Module = retVal.Module;
            return retVal.IsOutTime;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ModelResult> IStoreService.GetModuleAsync(ModuleIDPara request)
        {
            return base.Channel.GetModuleAsync(request);
        }

        public System.Threading.Tasks.Task<ModelResult> GetModuleAsync(string ModuleID, string OperationID)
        {
            ModuleIDPara inValue = new ModuleIDPara();
            inValue.ModuleID = ModuleID;
            inValue.OperationID = OperationID;
            return ((IStoreService)(this)).GetModuleAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ModelsResult IStoreService.GetModules(ParaBase request)
        {
            return base.Channel.GetModules(request);
        }

        public bool GetModules(string OperationID, out bool IsSuccess, out string Message, out Module[] Modules)
        {
            ParaBase inValue = new ParaBase();
            inValue.OperationID = OperationID;
            ModelsResult retVal = ((IStoreService)(this)).GetModules(inValue);
            IsSuccess = retVal.IsSuccess;
            Message = retVal.Message;
            Modules = retVal.Modules;
            return retVal.IsOutTime;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ModelsResult> IStoreService.GetModulesAsync(ParaBase request)
        {
            return base.Channel.GetModulesAsync(request);
        }

        public System.Threading.Tasks.Task<ModelsResult> GetModulesAsync(string OperationID)
        {
            ParaBase inValue = new ParaBase();
            inValue.OperationID = OperationID;
            return ((IStoreService)(this)).GetModulesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ModelsResult IStoreService.GetModuleAll(ParaBase request)
        {
            return base.Channel.GetModuleAll(request);
        }

        public bool GetModuleAll(string OperationID, out bool IsSuccess, out string Message, out Module[] Modules)
        {
            ParaBase inValue = new ParaBase();
            inValue.OperationID = OperationID;
            ModelsResult retVal = ((IStoreService)(this)).GetModuleAll(inValue);
            IsSuccess = retVal.IsSuccess;
            Message = retVal.Message;
            Modules = retVal.Modules;
            return retVal.IsOutTime;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ModelsResult> IStoreService.GetModuleAllAsync(ParaBase request)
        {
            return base.Channel.GetModuleAllAsync(request);
        }

        public System.Threading.Tasks.Task<ModelsResult> GetModuleAllAsync(string OperationID)
        {
            ParaBase inValue = new ParaBase();
            inValue.OperationID = OperationID;
            return ((IStoreService)(this)).GetModuleAllAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ResultBase IStoreService.AddModule(ModulePara request)
        {
            return base.Channel.AddModule(request);
        }

        public bool AddModule(Module Module, string OperationID, out bool IsSuccess, out string Message)
        {
            ModulePara inValue = new ModulePara();
            inValue.Module = Module;
            inValue.OperationID = OperationID;
            ResultBase retVal = ((IStoreService)(this)).AddModule(inValue);
            IsSuccess = retVal.IsSuccess;
            Message = retVal.Message;
            return retVal.IsOutTime;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ResultBase> IStoreService.AddModuleAsync(ModulePara request)
        {
            return base.Channel.AddModuleAsync(request);
        }

        public System.Threading.Tasks.Task<ResultBase> AddModuleAsync(Module Module, string OperationID)
        {
            ModulePara inValue = new ModulePara();
            inValue.Module = Module;
            inValue.OperationID = OperationID;
            return ((IStoreService)(this)).AddModuleAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ResultBase IStoreService.UpdateModule(ModulePara request)
        {
            return base.Channel.UpdateModule(request);
        }

        public bool UpdateModule(Module Module, string OperationID, out bool IsSuccess, out string Message)
        {
            ModulePara inValue = new ModulePara();
            inValue.Module = Module;
            inValue.OperationID = OperationID;
            ResultBase retVal = ((IStoreService)(this)).UpdateModule(inValue);
            IsSuccess = retVal.IsSuccess;
            Message = retVal.Message;
            return retVal.IsOutTime;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ResultBase> IStoreService.UpdateModuleAsync(ModulePara request)
        {
            return base.Channel.UpdateModuleAsync(request);
        }

        public System.Threading.Tasks.Task<ResultBase> UpdateModuleAsync(Module Module, string OperationID)
        {
            ModulePara inValue = new ModulePara();
            inValue.Module = Module;
            inValue.OperationID = OperationID;
            return ((IStoreService)(this)).UpdateModuleAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ResultBase IStoreService.DelModule(ModuleIDPara request)
        {
            return base.Channel.DelModule(request);
        }

        public bool DelModule(string ModuleID, string OperationID, out bool IsSuccess, out string Message)
        {
            ModuleIDPara inValue = new ModuleIDPara();
            inValue.ModuleID = ModuleID;
            inValue.OperationID = OperationID;
            ResultBase retVal = ((IStoreService)(this)).DelModule(inValue);
            IsSuccess = retVal.IsSuccess;
            Message = retVal.Message;
            return retVal.IsOutTime;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ResultBase> IStoreService.DelModuleAsync(ModuleIDPara request)
        {
            return base.Channel.DelModuleAsync(request);
        }

        public System.Threading.Tasks.Task<ResultBase> DelModuleAsync(string ModuleID, string OperationID)
        {
            ModuleIDPara inValue = new ModuleIDPara();
            inValue.ModuleID = ModuleID;
            inValue.OperationID = OperationID;
            return ((IStoreService)(this)).DelModuleAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ResultBase IStoreService.AddVersion(VersionPara request)
        {
            return base.Channel.AddVersion(request);
        }

        public bool AddVersion(string ModuleID, string OperationID, Version Version, out bool IsSuccess, out string Message)
        {
            VersionPara inValue = new VersionPara();
            inValue.ModuleID = ModuleID;
            inValue.OperationID = OperationID;
            inValue.Version = Version;
            ResultBase retVal = ((IStoreService)(this)).AddVersion(inValue);
            IsSuccess = retVal.IsSuccess;
            Message = retVal.Message;
            return retVal.IsOutTime;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ResultBase> IStoreService.AddVersionAsync(VersionPara request)
        {
            return base.Channel.AddVersionAsync(request);
        }

        public System.Threading.Tasks.Task<ResultBase> AddVersionAsync(string ModuleID, string OperationID, Version Version)
        {
            VersionPara inValue = new VersionPara();
            inValue.ModuleID = ModuleID;
            inValue.OperationID = OperationID;
            inValue.Version = Version;
            return ((IStoreService)(this)).AddVersionAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VersionResult IStoreService.GetVersion(VersionIDPara request)
        {
            return base.Channel.GetVersion(request);
        }

        public bool GetVersion(string OperationID, string VersionID, out bool IsSuccess, out string Message, out Version Version)
        {
            VersionIDPara inValue = new VersionIDPara();
            inValue.OperationID = OperationID;
            inValue.VersionID = VersionID;
            VersionResult retVal = ((IStoreService)(this)).GetVersion(inValue);
            IsSuccess = retVal.IsSuccess;
            Message = retVal.Message;
            Version = retVal.Version;
            return retVal.IsOutTime;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<VersionResult> IStoreService.GetVersionAsync(VersionIDPara request)
        {
            return base.Channel.GetVersionAsync(request);
        }

        public System.Threading.Tasks.Task<VersionResult> GetVersionAsync(string OperationID, string VersionID)
        {
            VersionIDPara inValue = new VersionIDPara();
            inValue.OperationID = OperationID;
            inValue.VersionID = VersionID;
            return ((IStoreService)(this)).GetVersionAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        VersionsResult IStoreService.GetVersions(ModuleIDPara request)
        {
            return base.Channel.GetVersions(request);
        }

        public bool GetVersions(string ModuleID, string OperationID, out bool IsSuccess, out string Message, out Version[] Versions)
        {
            ModuleIDPara inValue = new ModuleIDPara();
            inValue.ModuleID = ModuleID;
            inValue.OperationID = OperationID;
            VersionsResult retVal = ((IStoreService)(this)).GetVersions(inValue);
            IsSuccess = retVal.IsSuccess;
            Message = retVal.Message;
            Versions = retVal.Versions;
            return retVal.IsOutTime;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<VersionsResult> IStoreService.GetVersionsAsync(ModuleIDPara request)
        {
            return base.Channel.GetVersionsAsync(request);
        }

        public System.Threading.Tasks.Task<VersionsResult> GetVersionsAsync(string ModuleID, string OperationID)
        {
            ModuleIDPara inValue = new ModuleIDPara();
            inValue.ModuleID = ModuleID;
            inValue.OperationID = OperationID;
            return ((IStoreService)(this)).GetVersionsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ResultBase IStoreService.UpdateVersion(VersionPara request)
        {
            return base.Channel.UpdateVersion(request);
        }

        public bool UpdateVersion(string ModuleID, string OperationID, Version Version, out bool IsSuccess, out string Message)
        {
            VersionPara inValue = new VersionPara();
            inValue.ModuleID = ModuleID;
            inValue.OperationID = OperationID;
            inValue.Version = Version;
            ResultBase retVal = ((IStoreService)(this)).UpdateVersion(inValue);
            IsSuccess = retVal.IsSuccess;
            Message = retVal.Message;
            return retVal.IsOutTime;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ResultBase> IStoreService.UpdateVersionAsync(VersionPara request)
        {
            return base.Channel.UpdateVersionAsync(request);
        }

        public System.Threading.Tasks.Task<ResultBase> UpdateVersionAsync(string ModuleID, string OperationID, Version Version)
        {
            VersionPara inValue = new VersionPara();
            inValue.ModuleID = ModuleID;
            inValue.OperationID = OperationID;
            inValue.Version = Version;
            return ((IStoreService)(this)).UpdateVersionAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ResultBase IStoreService.DelVersion(VersionIDPara request)
        {
            return base.Channel.DelVersion(request);
        }

        public bool DelVersion(string OperationID, string VersionID, out bool IsSuccess, out string Message)
        {
            VersionIDPara inValue = new VersionIDPara();
            inValue.OperationID = OperationID;
            inValue.VersionID = VersionID;
            ResultBase retVal = ((IStoreService)(this)).DelVersion(inValue);
            IsSuccess = retVal.IsSuccess;
            Message = retVal.Message;
            return retVal.IsOutTime;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ResultBase> IStoreService.DelVersionAsync(VersionIDPara request)
        {
            return base.Channel.DelVersionAsync(request);
        }

        public System.Threading.Tasks.Task<ResultBase> DelVersionAsync(string OperationID, string VersionID)
        {
            VersionIDPara inValue = new VersionIDPara();
            inValue.OperationID = OperationID;
            inValue.VersionID = VersionID;
            return ((IStoreService)(this)).DelVersionAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ResultBase IStoreService.UpLoadFile(UpFilePara request)
        {
            return base.Channel.UpLoadFile(request);
        }

        public bool UpLoadFile(string FileName, long FileSize, string OperationID, System.IO.Stream FileStream, out bool IsSuccess, out string Message)
        {
            UpFilePara inValue = new UpFilePara();
            inValue.FileName = FileName;
            inValue.FileSize = FileSize;
            inValue.OperationID = OperationID;
            inValue.FileStream = FileStream;
            ResultBase retVal = ((IStoreService)(this)).UpLoadFile(inValue);
            IsSuccess = retVal.IsSuccess;
            Message = retVal.Message;
            return retVal.IsOutTime;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ResultBase> IStoreService.UpLoadFileAsync(UpFilePara request)
        {
            return base.Channel.UpLoadFileAsync(request);
        }

        public System.Threading.Tasks.Task<ResultBase> UpLoadFileAsync(string FileName, long FileSize, string OperationID, System.IO.Stream FileStream)
        {
            UpFilePara inValue = new UpFilePara();
            inValue.FileName = FileName;
            inValue.FileSize = FileSize;
            inValue.OperationID = OperationID;
            inValue.FileStream = FileStream;
            return ((IStoreService)(this)).UpLoadFileAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DownFileResult IStoreService.DownLoadFile(FileNamePara request)
        {
            return base.Channel.DownLoadFile(request);
        }

        public long DownLoadFile(string FileName, string OperationID, out bool IsOutTime, out bool IsSuccess, out string Message, out System.IO.Stream FileStream)
        {
            FileNamePara inValue = new FileNamePara();
            inValue.FileName = FileName;
            inValue.OperationID = OperationID;
            DownFileResult retVal = ((IStoreService)(this)).DownLoadFile(inValue);
            IsOutTime = retVal.IsOutTime;
            IsSuccess = retVal.IsSuccess;
            Message = retVal.Message;
            FileStream = retVal.FileStream;
            return retVal.FileSize;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DownFileResult> IStoreService.DownLoadFileAsync(FileNamePara request)
        {
            return base.Channel.DownLoadFileAsync(request);
        }

        public System.Threading.Tasks.Task<DownFileResult> DownLoadFileAsync(string FileName, string OperationID)
        {
            FileNamePara inValue = new FileNamePara();
            inValue.FileName = FileName;
            inValue.OperationID = OperationID;
            return ((IStoreService)(this)).DownLoadFileAsync(inValue);
        }
    }
}
