using System;

namespace AT.Librarys.Container.Station
{
    /// <summary>
    /// 工站引用类
    /// </summary>
    public class StationBase<T> : ModuleBase<T> where T : Service.ConfigBase, new()
    {
        /// <summary>
        /// Base version returns null; derived stations override it.
        /// </summary>
        public virtual object Execute(object para)
        {
            return null;
        }

        /// <summary>
        /// 信息框显示本地日志
        /// </summary>
        /// <param name="content"></param>
        public void NotifyGAdd(string content)
        {
            // Does nothing when DS.NotifyG is not set.
            DS.NotifyG?.Add(this.InstanceName, content);
        }

        /// <summary>
        /// 信息框显示本地日志
        /// </summary>
        /// <param name="content"></param>
        public void NotifyGError(string content)
        {
            // The instance name is prefixed with a colon, e.g. InstanceName "A" and content "x"
            // give "A:x". Does nothing when DS.NotifyG is not set.
            DS.NotifyG?.Error(this.InstanceName + ":" + content);
        }
    }

    /// <summary>
    /// 返回结果
    /// </summary>
    public class ReturnValueBase
    {
        public ReturnValueBase()
        {
            // Stamps local construction time, not completion time. Property initializers run
            // before this body, so this overrides the "" default. The fixed-width, zero-padded
            // format makes string order match time order.
            this.DateTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
        }

        /// <summary>
        /// SN
        /// </summary>
        public string SN { get; set; } = "";

        /// <summary>
        /// 模块名称
        /// </summary>
        public string StationName { get; set; } = "";

        /// <summary>
        /// 排序顺序
        /// </summary>
        public int SortID { get; set; }

        /// <summary>
        /// 执行状态
        /// </summary>
        public bool IsSucceed { get; set; }

        /// <summary>
        /// 返回值的名称
        /// </summary>
        public string ValueName { get; set; } = string.Empty;

        /// <summary>
        /// 返回的值
        /// 大于等于0，表示返回的项目数量
        /// 小于0，表示整个项目的错误信息
        /// </summary>
        public string Value { get; set; } = string.Empty;

        /// <summary>
        /// 其他信息
        /// </summary>
        public object ValueEx1 { get; set; }

        /// <summary>
        /// 其他信息
        /// </summary>
        public object ValueEx3 { get; set; }

        /// <summary>
        /// 其他信息
        /// </summary>
        public object ValueEx2 { get; set; }

        /// <summary>
        /// 说明
        /// </summary>
        public string Message { get; set; } = string.Empty;

        /// <summary>
        /// 执行时间
        /// </summary>
        public string DateTime { get; set; } = "";
    }

    /// <summary>
    /// 查询对应的列名
    /// </summary>
    public class QueryColumnNamePara
    {
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public int MaxLength { get; set; } = 100;
        public int SortID { get; set; }

        /// <summary>
        /// 别名
        /// </summary>
        public string Alias { get; set; }

        /// <summary>
        /// An alias that is null or "" falls back to itemName, e.g. Alias "" and itemName "Code"
        /// give "Code".
        /// </summary>
        public static string AsAlias(string itemName, QueryColumnNamePara itemNamePara)
        {
            if (!string.IsNullOrEmpty(itemNamePara.Alias))
                return itemNamePara.Alias;

            return itemName;
        }
    }
}
