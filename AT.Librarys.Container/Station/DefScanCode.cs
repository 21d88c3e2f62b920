/*
 * Defines the barcode-scanning station contract and its data. Per-item scan settings include
 * optional length and substring filters. A base station's Execute overloads return null unless
 * overridden, and the station raises ScanCodeFinish through OnScanCodeFinish; whole-run and
 * per-item result types are defined as well. Two overloads flatten saved scan records into
 * string-typed DataTables. One has only fixed serial, result, message and time columns; the other
 * takes its leading columns from a column-settings list and fills them with each item's barcode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;

namespace AT.Librarys.Container.Station
{
    /// <summary>
    /// 扫码参数
    /// </summary>
    public class ScanCodeItemPara
    {
        /// <summary>
        /// 项目名称
        /// </summary>
        public string ItemName { get; set; } = "";

        /// <summary>
        /// 项目所在分类
        /// </summary>
        public string CategoryName { get; set; } = string.Empty;

        /// <summary>
        /// 排序顺序
        /// </summary>
        public int SortID { get; set; } = 0;

        /// <summary>
        /// 已启用
        /// </summary>
        public bool Enable { get; set; } = true;

        /// <summary>
        /// 使能条码长度过滤
        /// </summary>
        public bool EnableFilterLength { get; set; } = false;

        /// <summary>
        /// 条码过滤长度
        /// </summary>
        public int FilterLength { get; set; } = 12;

        /// <summary>
        /// 使能条码规则过滤
        /// </summary>
        public bool EnableFilterContains { get; set; } = false;

        /// <summary>
        /// 条码过滤规则
        /// </summary>
        public string FilterContains { get; set; } = "";

        /// <summary>
        /// Off by default.
        /// </summary>
        public bool EnableAsync { get; set; } = false;

        /// <summary>
        /// 重写输出字符串格式
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The item name is used as the display text, so an unnamed item shows as an empty
            // string.
            return this.ItemName;
        }
    }

    /// <summary>
    /// 扫码引用类
    /// </summary>
    public class ScanCodeStationBase<T> : StationBase<T> where T : Service.ConfigBase, new()
    {
        /// <summary>
        /// 条码读取->实时采图
        /// </summary>
        /// <returns></returns>
        public virtual ScanCodeResult Execute()
        {
            // The base returns null, so callers must handle a null result unless a subclass
            // overrides this.
            return null;
        }

        /// <summary>
        /// 条码读取->实时采图
        /// </summary>
        /// <returns></returns>
        public virtual List<ScanCodeItemResult> Execute(string itemName)
        {
            // The per-item overload also returns null in the base.
            return null;
        }

        /// <summary>
        /// 事件
        /// </summary>
        public event EventHandler<ScanCodeFinishEventArgs> ScanCodeFinish;

        /// <summary>
        /// 发送执行完成事件
        /// </summary>
        public void OnScanCodeFinish(ScanCodeResult result)
        {
            // Does nothing when no handler is attached. The result is passed through unchanged,
            // null included.
            this.ScanCodeFinish?.Invoke(this, new ScanCodeFinishEventArgs(result));
        }
    }

    /// <summary>
    /// 事件参数
    /// </summary>
    [SuppressMessage("Minor Code Smell", "S3261:Namespaces should not be empty", Justification = "<挂起>")]
    public class ScanCodeFinishEventArgs : EventArgs
    {
        public ScanCodeResult Result { get; set; }

        /// <summary>
        /// Leaves Result null; the other constructor takes the result directly.
        /// </summary>
        public ScanCodeFinishEventArgs()
        {
        }

        public ScanCodeFinishEventArgs(ScanCodeResult result)
        {
            Result = result;
        }
    }

    /// <summary>
    /// 扫码整体结果
    /// </summary>
    public class ScanCodeResult : Station.ReturnValueBase
    {
        /// <summary>
        /// 每个项目的扫码结果
        /// </summary>
        public List<ScanCodeItemResult> Items { get; set; } = new List<ScanCodeItemResult>();
    }

    /// <summary>
    /// 扫码每一个项目的结果
    /// </summary>
    public class ScanCodeItemResult : Station.ReturnValueBase
    {
        /// <summary>
        /// Adds no members beyond ReturnValueBase.
        /// </summary>
        public ScanCodeItemResult()
        {
        }
    }

    /// <summary>
    /// 保存结果
    /// </summary>
    [SuppressMessage("Major Code Smell", "S4035:Classes implementing \"IEquatable<T>\" should be sealed", Justification = "<挂起>")]
    public class DataSaveScanCode : Toolkit.Data.DataSaveBase
    {
        /// <summary>
        /// 每个项目的扫码结果
        /// </summary>
        public List<DataSaveItemScanCode> Items { get; set; } = new List<DataSaveItemScanCode>();
    }

    /// <summary>
    /// 保存每个项目的结果
    /// </summary>
    public class DataSaveItemScanCode
    {
        /// <summary>
        /// 项目名称
        /// </summary>
        public string ItemName { get; set; } = "";

        /// <summary>
        /// 条码
        /// </summary>
        public string Barcode { get; set; } = "";
    }

    /// <summary>
    /// Both overloads return null for a null or empty list, and also return null after reporting
    /// any exception.
    /// </summary>
    public static class ExtensionScanCode
    {
        /// <summary>
        /// 转换为DataTable
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static DataTable ToDataTable(this List<DataSaveScanCode> value)
        {
            try
            {
                if (value == null || value.Count == 0)
                    return null;

                var table = new DataTable();
                // This overload has four fixed columns only, and the records' items are not
                // written.
                table.Columns.Add(new DataColumn() { Caption = "条码", ColumnName = "条码", DataType = typeof(string), MaxLength = 200 });
                table.Columns.Add(new DataColumn() { Caption = "OK", ColumnName = "OK", DataType = typeof(string), MaxLength = 100 });
                table.Columns.Add(new DataColumn() { Caption = "信息", ColumnName = "信息", DataType = typeof(string), MaxLength = 200 });
                table.Columns.Add(new DataColumn() { Caption = "时间", ColumnName = "时间", DataType = typeof(string), MaxLength = 200 });


                var allColumnNames = new List<string>();
                foreach (DataColumn item in table.Columns)
                {
                    allColumnNames.Add(item.ColumnName);
                }

                foreach (var line in value)
                {
                    var row = table.NewRow();
                    // SN fills the 条码 column. OK becomes 成功 or 失败, and the message and time are
                    // copied as they are.
                    row["条码"] = line.SN;

                    row["OK"] = line.IsSucceed ? "成功" : "失败";
                    row["信息"] = line.Message;
                    row["时间"] = line.DateTime;
                    table.Rows.Add(row);
                }
                return table;
            }
            catch (Exception ex)
            {
                // Errors are reported through the global notifier, and callers get null.
                DS.NotifyG.Error(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 转换为DataTable
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static DataTable ToDataTable(this List<DataSaveScanCode> value, List<QueryColumnNamePara> columnNamePara)
        {
            try
            {
                if (value == null || value.Count == 0)
                    return null;
                var table = new DataTable();

                // Unlike the first overload, this one has no 条码 column and SN is not written. Each
                // visible setting adds a column named by its alias or Name, always 300 characters
                // wide regardless of the setting's MaxLength. Duplicate names make Columns.Add
                // throw, and the method then returns null.
                foreach (var item in columnNamePara)
                {
                    if (item.Visible == false)
                        continue;
                    var alias = QueryColumnNamePara.AsAlias(item.Name, item);
                    table.Columns.Add(new DataColumn() { Caption = alias, MaxLength = 300, ColumnName = alias, DataType = typeof(string) });
                }
                table.Columns.Add(new DataColumn() { Caption = "OK", ColumnName = "OK", DataType = typeof(string), MaxLength = 100 });
                table.Columns.Add(new DataColumn() { Caption = "信息", ColumnName = "信息", DataType = typeof(string), MaxLength = 200 });
                table.Columns.Add(new DataColumn() { Caption = "时间", ColumnName = "时间", DataType = typeof(string), MaxLength = 300 });

                var allColumnNames = new List<string>();
                foreach (DataColumn item in table.Columns)
                {
                    allColumnNames.Add(item.ColumnName);
                }

                foreach (var line in value)
                {
                    var row = table.NewRow();

                    // Each item's barcode goes into the column whose setting Name equals the item
                    // name. For example, item "Front" with alias "前码" lands in column 前码. An item
                    // with no setting, or with a hidden one, gets an empty name and is dropped.
                    for (int i = 0; i < line.Items.Count; i++)
                    {
                        var itemName = line.Items[i].ItemName;
                        var colName = CreateColumnName(columnNamePara, itemName, i);
                        if (allColumnNames.Exists(c => c == colName))
                            row[colName] = line.Items[i].Barcode;
                    }

                    // The result, message and time columns are filled as in the other overload.
                    row["OK"] = line.IsSucceed ? "成功" : "失败";
                    row["信息"] = line.Message;
                    row["时间"] = line.DateTime;
                    table.Rows.Add(row);
                }

                return table;
            }
            catch (Exception ex)
            {
                // Failures end here, such as a null settings list or duplicate column names, and
                // the method returns null.
                DS.NotifyG.Error(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Same rule as the positioning helper, but with no suffix. It looks up the setting by item
        /// name and returns an empty string if none exists or it is hidden; otherwise it returns
        /// the alias, or the name when the alias is empty. Find takes the first match if Names
        /// repeat.
        /// </summary>
        public static string CreateColumnName(List<QueryColumnNamePara> columnNamePara, string itemName, int index)
        {
            var paraX = columnNamePara.Find(p => p.Name == itemName);
            if (paraX != null)
            {
                if (paraX.Visible == false)
                    return "";

                if (!string.IsNullOrEmpty(paraX.Alias))
                    return paraX.Alias;

                return itemName;
            }
            return "";
        }
    }
}
