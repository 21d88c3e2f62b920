/*
 * Defines the data exchanged with the store service: three data contracts for users, modules and
 * versions, and the wrapped message contracts that IStoreService operations send and receive.
 * Every field of a request or result is a SOAP header in the tempuri namespace, and the upload
 * stream is the only body member. Every request type except LoginPara carries an OperationID
 * header, and LoginResult is the only result that returns one. Results derive from ResultBase, so
 * each reply brings IsSuccess, IsOutTime and Message alongside its own payload.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace AT.SystemD.StoreClient.ServiceReference1
{
    /// <summary>
    /// 用户
    /// </summary>
    [DataContract]
    public class User
    {
        /// <summary>
        /// Ids are Guids in these data contracts but go out as strings in the ID request headers;
        /// ModuleCtl and UserCtl send Id.ToString(), the hyphenated 36-character form.
        /// </summary>
        [DataMember] public Guid Id { get; set; }
        [DataMember] public string Name { get; set; }
        /// <summary>
        /// 密码 (注册、修改时发送; 服务器返回的用户不带密码)
        /// </summary>
        [DataMember] public string Password { get; set; }
        [DataMember] public bool IsAdmin { get; set; }
        [DataMember] public string RegisterCPUID { get; set; }
    }

    /// <summary>
    /// 商店模块
    /// </summary>
    [DataContract]
    public class Module
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Category { get; set; }
        [DataMember] public string Namespace { get; set; }
        [DataMember] public string DeveloperID { get; set; }
        [DataMember] public bool Enable { get; set; }
    }

    /// <summary>
    /// 模块版本
    /// </summary>
    [DataContract]
    public class Version
    {
        /// <summary>
        /// Inside this namespace, Version names this class and not System.Version, because the
        /// enclosing namespace is searched before using directives; code that imports both
        /// namespaces must qualify it.
        /// </summary>
        [DataMember] public Guid Id { get; set; }
        /// <summary>
        /// ModuleID links a version to its Module.Id as a Guid, while VersionPara repeats the
        /// module id as a string header.
        /// </summary>
        [DataMember] public Guid ModuleID { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string TestPerson { get; set; }
        [DataMember] public string Modify { get; set; }
        [DataMember] public string TutorialUrl { get; set; }
        [DataMember] public bool Enable { get; set; }
        [DataMember] public string ExecuteCodeFileName { get; set; }
        [DataMember] public string SourceCodeFileName { get; set; }
        [DataMember] public string DeveloperID { get; set; }
        [DataMember] public DateTime CreatedOn { get; set; }
    }

    /// <summary>
    /// IsWrapped with WrapperName and WrapperNamespace fixes the element that encloses the body;
    /// these names must match the service's, and renaming the class does not change the wire name.
    /// </summary>
    [MessageContract(WrapperName = "ParaBase", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class ParaBase
    {
        /// <summary>
        /// Base request for operations that need only the OperationID, such as GetCurrentUser,
        /// GetModules and LoginOut.
        /// </summary>
        [MessageHeader(Namespace = "http://tempuri.org/")] public string OperationID;
    }

    [MessageContract(WrapperName = "LoginPara", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class LoginPara
    {
        /// <summary>
        /// The login credentials go as plain string headers; nothing in this type transforms them.
        /// </summary>
        [MessageHeader(Namespace = "http://tempuri.org/")] public string UserName;
        [MessageHeader(Namespace = "http://tempuri.org/")] public string UserPassword;
    }

    [MessageContract(WrapperName = "UserPara", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class UserPara
    {
        [MessageHeader(Namespace = "http://tempuri.org/")] public string OperationID;
        /// <summary>
        /// The whole User data contract goes in one header, including Password when it is set.
        /// </summary>
        [MessageHeader(Namespace = "http://tempuri.org/")] public User User;
    }

    [MessageContract(WrapperName = "UserIDPara", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class UserIDPara
    {
        [MessageHeader(Namespace = "http://tempuri.org/")] public string OperationID;
        [MessageHeader(Namespace = "http://tempuri.org/")] public string UserID;
    }

    [MessageContract(WrapperName = "ModulePara", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class ModulePara
    {
        [MessageHeader(Namespace = "http://tempuri.org/")] public Module Module;
        [MessageHeader(Namespace = "http://tempuri.org/")] public string OperationID;
    }

    [MessageContract(WrapperName = "ModuleIDPara", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class ModuleIDPara
    {
        [MessageHeader(Namespace = "http://tempuri.org/")] public string ModuleID;
        [MessageHeader(Namespace = "http://tempuri.org/")] public string OperationID;
    }

    [MessageContract(WrapperName = "VersionPara", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class VersionPara
    {
        [MessageHeader(Namespace = "http://tempuri.org/")] public string ModuleID;
        [MessageHeader(Namespace = "http://tempuri.org/")] public string OperationID;
        [MessageHeader(Namespace = "http://tempuri.org/")] public Version Version;
    }

    [MessageContract(WrapperName = "VersionIDPara", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class VersionIDPara
    {
        [MessageHeader(Namespace = "http://tempuri.org/")] public string OperationID;
        [MessageHeader(Namespace = "http://tempuri.org/")] public string VersionID;
    }

    [MessageContract(WrapperName = "UpFilePara", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class UpFilePara
    {
        [MessageHeader(Namespace = "http://tempuri.org/")] public string FileName;
        [MessageHeader(Namespace = "http://tempuri.org/")] public long FileSize;
        [MessageHeader(Namespace = "http://tempuri.org/")] public string OperationID;
        /// <summary>
        /// A message contract whose body is a Stream may have no other body member, which is why
        /// the file name, size and OperationID all travel as headers.
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)] public System.IO.Stream FileStream;
    }

    [MessageContract(WrapperName = "ResultBase", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class ResultBase
    {
        /// <summary>
        /// Every result inherits these three headers; each derived result adds one payload header.
        /// </summary>
        [MessageHeader(Namespace = "http://tempuri.org/")] public bool IsOutTime;
        [MessageHeader(Namespace = "http://tempuri.org/")] public bool IsSuccess;
        [MessageHeader(Namespace = "http://tempuri.org/")] public string Message;
    }

    [MessageContract(WrapperName = "LoginResult", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class LoginResult : ResultBase
    {
        [MessageHeader(Namespace = "http://tempuri.org/")] public string OperationID;
    }

    [MessageContract(WrapperName = "UserResult", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class UserResult : ResultBase
    {
        [MessageHeader(Namespace = "http://tempuri.org/")] public User UserInfo;
    }

    [MessageContract(WrapperName = "ModelResult", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class ModelResult : ResultBase
    {
        [MessageHeader(Namespace = "http://tempuri.org/")] public Module Module;
    }

    [MessageContract(WrapperName = "ModelsResult", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class ModelsResult : ResultBase
    {
        /// <summary>
        /// Modules arrives as an array that ModuleCtl binds straight to its grid, whose columns
        /// read Name, Category, Namespace and Enable by property name, so renaming those Module
        /// properties empties the columns.
        /// </summary>
        [MessageHeader(Namespace = "http://tempuri.org/")] public Module[] Modules;
    }

    [MessageContract(WrapperName = "VersionResult", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class VersionResult : ResultBase
    {
        [MessageHeader(Namespace = "http://tempuri.org/")] public Version Version;
    }

    [MessageContract(WrapperName = "VersionsResult", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class VersionsResult : ResultBase
    {
        [MessageHeader(Namespace = "http://tempuri.org/")] public Version[] Versions;
    }
}
