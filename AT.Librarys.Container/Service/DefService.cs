/*
 * Defines the shared data shapes for service modules. A configuration base uses component-model
 * attributes to control how its fields are shown and locked in a property editor, and change-event
 * records list the old and new values of each changed property. Login and user records, UI
 * visibility settings, and event arguments for alerts, window focus and module add/delete are
 * defined here too. ServiceBase ties a configuration type to ModuleBase and sends log text to the
 * global notifier, tagged with the instance name. ConnectedState marks its live connection flag as
 * ignored by LiteDB, so only the name and alias are persisted.
 */
using LiteDB;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AT.Librarys.Container.Service
{
    /// <summary>
    /// 配置数据基类
    /// </summary>
    public class ConfigBase
    {
        /// <summary>
        /// ID - 自动生成
        /// </summary>
        [Browsable(false)]
        public Guid ID { get; set; } = Guid.NewGuid();

        /// <summary>
        /// 实例名称
        /// </summary>
        [Category("0.基础")]
        [DisplayName("实例名称")]
        [ReadOnly(true)]
        public string InstanceName { get; set; }

        /// <summary>
        /// 产品型号
        /// </summary>
        [Category("0.基础")]
        [DisplayName("产品型号")]
        [ReadOnly(true)]
        [Browsable(false)]
        public string ProductModel { get; set; }

        /// <summary>
        /// 最后修改时间 - 自动生成
        /// </summary>
        [Category("0.基础")]
        [DisplayName("最后修改时间")]
        [ReadOnly(true)]
        public string LastModifyTime { get; set; }

        /// <summary>
        /// 创建时间 - 自动生成
        /// </summary>
        [Category("0.基础")]
        [DisplayName("创建时间")]
        [ReadOnly(true)]
        public string CreateTime { get; set; }
    }

    /// <summary>
    /// 模块数据变化事件参数
    /// </summary>
    public class ConfigChangeEventArgs : EventArgs
    {
        public string InstanceName { get; set; }

        /// <summary>
        /// Starts as an empty list, so handlers can iterate or append without a null check. Each
        /// entry describes one changed property.
        /// </summary>
        public List<PropertyValue> ValueChange { get; set; } = new List<PropertyValue>();
    }

    public class PropertyValue
    {
        /// <summary>
        /// Stores the five arguments as given, with olbValue becoming OldValue. Any exception is
        /// shown in a message box instead of being rethrown to the caller.
        /// </summary>
        public PropertyValue(string operation, string name, object olbValue, object newValue, string displayName)
        {
            try
            {
                this.Operation = operation;
                this.Name = name;
                this.DisplayName = displayName;
                this.OldValue = olbValue;
                this.NewValue = newValue;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Operation is a free-form label from the caller; nothing here restricts its values.
        /// </summary>
        public string Operation { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public object OldValue { get; set; }
        public object NewValue { get; set; }
    }

    /// <summary>
    /// 业务类引用基类
    /// </summary>
    public class ServiceBase<T> : ModuleBase<T> where T : ConfigBase, new()
    {
        /// <summary>
        /// 信息框显示本地日志
        /// </summary>
        /// <param name="content"></param>
        public void NotifyGAdd(string content = "")
        {
            // With the null-conditional call, logging does nothing when the global notifier has
            // not been set. The instance name is passed as a separate argument, not merged into
            // the text.
            DS.NotifyG?.Add(this.InstanceName, content);
        }

        /// <summary>
        /// 信息框显示本地日志
        /// </summary>
        /// <param name="content"></param>
        public void NotifyGError(string content = "")
        {
            // Errors go through the same notifier with the instance name prefixed into the text;
            // for example, instance "Cam1" with content "timeout" produces "Cam1:timeout".
            DS.NotifyG?.Error(this.InstanceName + ":" + content);
        }
    }

    public class NotifyWindowTopEventArgs : EventArgs
    {
        /// <summary>
        /// The category name is taken from the only constructor; the public setter can change it
        /// afterwards.
        /// </summary>
        public NotifyWindowTopEventArgs(string categoryName)
        {
            this.CategoryName = categoryName;
        }

        public string CategoryName { get; set; }
    }

    public class AlertDialogEventArgs : EventArgs
    {
        /// <summary>
        /// The constructor overwrites this with its autoFormDelay argument, so a newly constructed
        /// instance never holds the 5000 default.
        /// </summary>
        public int AutoFormDelay { get; set; } = 5000;

        public AlertDialogEventArgs(string category, string message, int autoFormDelay)
        {
            this.Category = category;
            this.Content = message;
            this.AutoFormDelay = autoFormDelay;
        }

        public string Category { get; set; }
        public string Content { get; set; }
    }

    public class ConnectedState
    {
        public string InstanceName { get; set; }

        public string Alias { get; set; }

        /// <summary>
        /// BsonIgnore keeps LiteDB from storing this flag. A record read back from the database
        /// therefore has Connected false until it is set from the live state.
        /// </summary>
        [BsonIgnore]
        public bool Connected { get; set; }
    }

    public class LoginArgs : EventArgs
    {
        /// <summary>
        /// Starts at -99999 until a caller assigns an ID. The string credentials start empty rather
        /// than null.
        /// </summary>
        public int UserID { get; set; } = -99999;
        public string EmployeeID { get; set; } = string.Empty;
        public string CardID { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;

        public UserLevel UserLevel { get; set; } = UserLevel.一级;

        public LoginArgs() { }

        /// <summary>
        /// Sets only the employee ID and level; the card ID, password and user ID keep their
        /// defaults.
        /// </summary>
        public LoginArgs(string employeeID, UserLevel userLevel)
        {
            this.EmployeeID = employeeID;
            this.UserLevel = userLevel;
        }

        /// <summary>
        /// 登录是否成功
        /// </summary>
        public bool Succeed { get; set; }

        /// <summary>
        /// 扩充模块类别
        /// </summary>
        public LoginExtendCategory Categroy { get; set; }

        /// <summary>
        /// 用户图片
        /// </summary>
        public Bitmap Image { get; set; }

        /// <summary>
        /// 人脸识别分数
        /// </summary>
        public int Score { get; set; }

        /// <summary>
        /// 指纹数据
        /// </summary>
        public string FingerprintData { get; set; }

        /// <summary>
        /// 说明
        /// </summary>
        public string Message { get; set; }
    }

    public class UserInfo
    {
        /// <summary>
        /// Unlike LoginArgs, a UserInfo starts with ID 1, and all of its string fields start empty
        /// rather than null.
        /// </summary>
        public int UserID { get; set; } = 1;

        public string EmployeeID { get; set; } = string.Empty;

        public string UserName { get; set; } = string.Empty;

        public string Password { get; set; } = string.Empty;

        public string FingerprintData { get; set; } = string.Empty;

        public string CardID { get; set; } = string.Empty;

        /// <summary>
        /// Backing field for UserLevel. The property adds no logic, so it behaves like an
        /// auto-property whose default is UserLevel.一级.
        /// </summary>
        private UserLevel userLevel = UserLevel.一级;

        public UserLevel UserLevel
        {
            get { return userLevel; }
            set { userLevel = value; }
        }

        public string Phone { get; set; } = string.Empty;

        public string Comment { get; set; } = string.Empty;
    }

    public class UIControlInfo
    {
        public string Alias { get; set; } = string.Empty;
        public string StationName { get; set; } = string.Empty;
        public string InstanceName { get; set; } = string.Empty;
        public ControlCategory Category { get; set; }
        public ControlTarget Target { get; set; }
        public UserLevel Level { get; set; }
        public bool Visible { get; set; }
        /// <summary>
        /// Holds a reference to the running module, so the UI entry can reach it directly.
        /// </summary>
        public IModuleBase Instance { get; set; }
        public ExtendCategory Extend { get; set; }
    }

    /// <summary>
    /// 显示使能
    /// </summary>
    public class ToolbarVisible
    {
        [DisplayName("别名")]
        [Description("显示名称,设置一个易于理解的名称。如果别名为空,则默认为实例名称显示")]
        public string Alias { get; set; } = string.Empty;

        [DisplayName("权限")]
        [Description("需要权限等级才能范围")]
        public UserLevel Level { get; set; } = UserLevel.一级;

        [DisplayName("显示")]
        [Description("显示使能,true=显示 false=不显示")]
        public bool Visible { get; set; }

        /// <summary>
        /// Returns an empty string, so any display that calls ToString on this object shows nothing
        /// instead of the type name.
        /// </summary>
        public override string ToString()
        {
            return "";
        }
    }

    /// <summary>
    /// 显示使能
    /// </summary>
    public class UIVisible
    {
        [DisplayName("别名")]
        [Description("显示名称,设置一个易于理解的名称。如果别名为空,则默认为实例名称显示")]
        public string Alias { get; set; } = string.Empty;

        [DisplayName("显示")]
        [Description("显示使能,true=显示 false=不显示")]
        public bool Visible { get; set; }

        /// <summary>
        /// Same empty ToString as ToolbarVisible, for the same reason.
        /// </summary>
        public override string ToString()
        {
            return "";
        }
    }

    /// <summary>
    /// 增加或删除模块
    /// </summary>
    public class AddOrDelteEvetArgs : EventArgs
    {
        public bool IsAdd { get; set; }
        public string StationName { get; set; }
        public string InstanceName { get; set; }

        /// <summary>
        /// The third parameter has the same name as the property, so "this." is required to assign
        /// the property rather than the parameter to itself.
        /// </summary>
        public AddOrDelteEvetArgs(bool isAdd, string stationName, string InstanceName)
        {
            IsAdd = isAdd;
            StationName = stationName;
            this.InstanceName = InstanceName;
        }
    }
}
