/*
 * Defines the positioning station contract and its data. The base station's Execute overloads
 * return null unless a subclass overrides them, and the station raises PositionFinish when a
 * caller passes a result to OnMeasureFinish. Per-item settings describe the datum, rotation
 * centre, placement point, offset scaling and limits, with sign strings for each axis. Results
 * hold camera, machine and offset poses for each item and can be rounded in place.
 * ExtensionPosition flattens saved records into a string-typed DataTable, one row per record, and
 * names the per-item columns from a list of column settings with aliases and visibility.
 */
using AT.Librarys.Container.Toolkit.Vision;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

namespace AT.Librarys.Container.Station
{
    /// <summary>
    /// 定位引用类
    /// </summary>
    public class PositionStationBase<T> : StationBase<T> where T : Service.ConfigBase, new()
    {
        /// <summary>
        /// 是否启用九点矫正
        /// </summary>
        public virtual bool EnableCalibration9 { get; }

        /// <summary>
        /// 像素当量
        /// </summary>
        public virtual double PixelEquivalent { get; }

        public virtual string Mat2D { get; }

        /// <summary>
        /// 定位相机->实时采图
        /// </summary>
        /// <returns></returns>
        public virtual PositionResult Execute(string sn)
        {
            // The base implementation returns null, so callers must handle null unless a subclass
            // overrides it.
            return null;
        }

        /// <summary>
        /// 选择图片->实时采图
        /// </summary>
        /// <returns></returns>
        public virtual PositionResult Execute(string sn, CObject image)
        {
            // This overload works on a supplied CObject instead of acquiring an image; it also
            // returns null in the base.
            return null;
        }

        /// <summary>
        /// 选择图片,指定项目
        /// </summary>
        /// <returns></returns>
        public virtual PositionResult Execute(string sn, CObject image, List<string> itemNames)
        {
            // itemNames narrows the run to the named items; the base returns null.
            return null;
        }

        /// <summary>
        /// 脚本返回
        /// </summary>
        /// <param name="image"></param>
        /// <param name="pose"></param>
        /// <param name="itemName"></param>
        /// <returns></returns>
        public virtual List<PositionItemResult> Execute(CObject image, List<CPoint> pose, string itemName)
        {
            // Returns per-item results instead of a whole PositionResult, and null in the base.
            return null;
        }

        /// <summary>
        /// 事件
        /// </summary>
        public event EventHandler<PositionFinishEventArgs> PositionFinish;

        /// <summary>
        /// 发送执行完成事件
        /// </summary>
        public void OnMeasureFinish(PositionResult result)
        {
            // Wraps the result in new event args and raises the event; if no handler is attached,
            // nothing happens. The result is not checked, so a null result reaches handlers as
            // null.
            this.PositionFinish?.Invoke(this, new PositionFinishEventArgs(result));
        }
    }

    /// <summary>
    /// 事件参数
    /// </summary>
    [SuppressMessage("Minor Code Smell", "S3261:Namespaces should not be empty", Justification = "<挂起>")]
    public class PositionFinishEventArgs : EventArgs
    {
        public PositionResult Result { get; set; }

        /// <summary>
        /// Leaves Result null; the other constructor takes the result directly.
        /// </summary>
        public PositionFinishEventArgs()
        {
        }

        public PositionFinishEventArgs(PositionResult result)
        {
            Result = result;
        }
    }

    /// <summary>
    /// 项目参数
    /// </summary>
    public class PositionItemPara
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
        /// 返回结果数量
        /// </summary>
        public int ReturnResultCount { get; set; } = 1;

        /// <summary>
        /// 已启用
        /// </summary>
        public bool Enable { get; set; } = true;

        /// <summary>
        /// Off by default.
        /// </summary>
        public bool EnableAsync { get; set; } = false;

        public bool EnableDatum { get; set; } = false;

        /// <summary>
        /// 基准坐标系种类
        /// </summary>
        public DatumType DatumType { get; set; } = DatumType.机械坐标系;

        /// <summary>
        /// 使能旋转中心
        /// </summary>
        public bool EnableRotationCenter { get; set; } = true;

        /// <summary>
        /// 旋转中心
        /// </summary>
        public CPointAngle RotationCenter { get; set; } = new CPointAngle();

        /// <summary>
        /// 基准点
        /// </summary>
        public CPointAngle Datum { get; set; } = new CPointAngle();

        /// <summary>
        /// Datum direction signs for row, column and angle are stored as strings defaulting to "+".
        /// Nothing in this class limits them to "+" or "-".
        /// </summary>
        public string DatumDirectionRow { get; set; } = "+";

        public string DatumDirectionColumn { get; set; } = "+";

        public string DatumDirectionAngle { get; set; } = "+";

        /// <summary>
        /// 使能定位点
        /// </summary>
        public bool PositionPutEnable { get; set; } = false;

        /// <summary>
        /// 定位点
        /// </summary>
        public CPointAngle PositionPut { get; set; } = new CPointAngle();

        /// <summary>
        /// Placement-point direction signs, stored as strings like the datum ones and defaulting to
        /// "+".
        /// </summary>
        public string PutDirectionRow { get; set; } = "+";

        public string PutDirectionColumn { get; set; } = "+";

        public string PutDirectionAngle { get; set; } = "+";

        /// <summary>
        /// 偏差
        /// </summary>
        public CPointAngle Offset { get; set; } = new CPointAngle();

        /// <summary>
        /// Offset系数
        /// </summary>
        public double OffsetK { get; set; } = 1;

        /// <summary>
        /// 偏移量符号
        /// </summary>
        public double OffsetB { get; set; } = 0;

        /// <summary>
        /// 使能最终限制
        /// </summary>
        public bool EnableLimit { get; set; } = false;

        /// <summary>
        /// Lower limits default to 0 and upper limits to 100 for row, column and angle. This class
        /// does not check each lower limit against its upper limit, so whoever edits them must keep
        /// each pair consistent.
        /// </summary>
        public double LimitLowerRow { get; set; } = 0;

        public double LimitLowerColumn { get; set; } = 0;

        public double LimitLowerAngle { get; set; } = 0;

        public double LimitUpperRow { get; set; } = 100;

        public double LimitUpperColumn { get; set; } = 100;

        public double LimitUpperAngle { get; set; } = 100;

        /// <summary>
        /// Sign strings for the final result's row, column and angle, each defaulting to "+".
        /// </summary>
        public string ResultDirectionRow { get; set; } = "+";
        public string ResultDirectionColumn { get; set; } = "+";
        public string ResultDirectionAngle { get; set; } = "+";

        /// <summary>
        /// 旋转矫正仿射符号
        /// </summary>
        public string RotateAffineDirection { get; set; } = "+";

        /// <summary>
        /// 重写输出字符串格式
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns the item name so lists show it; an unnamed item shows as an empty string.
            return this.ItemName;
        }
    }

    /// <summary>
    /// 定位整体结果
    /// </summary>
    public class PositionResult : Station.ReturnValueBase
    {
        /// <summary>
        /// 每个项目的定位结果
        /// </summary>
        public List<PositionItemResult> Items { get; set; } = new List<PositionItemResult>();
    }

    /// <summary>
    /// 定位每一个项目的结果
    /// </summary>
    public class PositionItemResult : Station.ReturnValueBase
    {
        /// <summary>
        /// 相机坐标，机械坐标，弯盘坐标
        /// </summary>
        public PositionItemResult()
        {
        }

        /// <summary>
        /// 相机坐标
        /// </summary>
        public CPointAngle Camera { get; set; }

        /// <summary>
        /// 机械坐标
        /// </summary>
        public CPointAngle Machine { get; set; }

        /// <summary>
        /// 弯盘偏差
        /// </summary>
        public CPointAngle Offset { get; set; }

        /// <summary>
        /// 将坐标保留小数点位数
        /// </summary>
        /// <param name="decimals"></param>
        public void ToFixed(int decimals)
        {
            // Rounds each non-null pose in place, so the change is visible through every reference
            // to those CPointAngle objects; a null pose is skipped. For example, with decimals 2 a
            // row of 12.3456 becomes 12.35. Math.Round rejects decimals outside 0 to 15, and the
            // catch below reports that error instead of throwing it.
            try
            {
                if (Camera != null)
                {
                    // Point is dereferenced without a check, so a pose with a null Point throws
                    // into the catch. Any pose already rounded before that stays rounded.
                    Camera.Point.Row = Math.Round(Camera.Point.Row, decimals);
                    Camera.Point.Column = Math.Round(Camera.Point.Column, decimals);
                    Camera.Angle = Math.Round(Camera.Angle, decimals);
                }

                // The offset and machine poses follow the same rule.
                if (Offset != null)
                {
                    Offset.Point.Row = Math.Round(Offset.Point.Row, decimals);
                    Offset.Point.Column = Math.Round(Offset.Point.Column, decimals);
                    Offset.Angle = Math.Round(Offset.Angle, decimals);
                }

                if (Machine != null)
                {
                    Machine.Point.Row = Math.Round(Machine.Point.Row, decimals);
                    Machine.Point.Column = Math.Round(Machine.Point.Column, decimals);
                    Machine.Angle = Math.Round(Machine.Angle, decimals);
                }
            }
            catch (Exception ex)
            {
                // The error is reported through the global notifier and the method returns
                // normally.
                DS.NotifyG.Error(ex.ToString());
            }
        }
    }

    /// <summary>
    /// 保存结果
    /// </summary>
    [SuppressMessage("Major Code Smell", "S4035:Classes implementing \"IEquatable<T>\" should be sealed", Justification = "<挂起>")]
    public class DataSavePosition : Toolkit.Data.DataSaveBase
    {
        /// <summary>
        /// 每个项目的定位结果
        /// </summary>
        public List<DataSaveItemPosition> Items { get; set; } = new List<DataSaveItemPosition>();
    }

    /// <summary>
    /// 保存每个项目的结果
    /// </summary>
    public class DataSaveItemPosition
    {
        /// <summary>
        /// 项目名称
        /// </summary>
        public string ItemName { get; set; } = "";

        /// <summary>
        /// 相机坐标
        /// </summary>
        public CPointAngle Camera { get; set; }

        /// <summary>
        /// 弯盘偏差
        /// </summary>
        public CPointAngle Offset { get; set; }

        /// <summary>
        /// 补偿前的值
        /// </summary>
        public CPointAngle Value { get; set; }

        /// <summary>
        /// 测量值
        /// </summary>
        public string MeasureValue { get; set; } = string.Empty;
    }

    /// <summary>
    /// Helpers that flatten saved positioning records into a DataTable for display or querying.
    /// </summary>
    public static class ExtensionPosition
    {
        /// <summary>
        /// 转换为DataTable
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static DataTable ToDataTable(this List<DataSavePosition> value, List<QueryColumnNamePara> columnNamePara)
        {
            try
            {
                // A null or empty list gives null, not an empty table, so callers must check for
                // null.
                if (value == null || value.Count == 0)
                    return null;

                var table = new DataTable();
                // The fixed leading 条码 column holds each record's SN. Every column in this table
                // is typed as string.
                table.Columns.Add(new DataColumn() { Caption = "条码", ColumnName = "条码", DataType = typeof(string), MaxLength = 300 });
                // Adds one column per visible setting, named by its alias or, when the alias is
                // empty, by its Name; hidden settings get no column. If two settings produce the
                // same name, Columns.Add throws and the catch turns that into a null return.
                // CreateColumnName applies the same alias rule, so each visible setting's column
                // is found again by name.
                foreach (var item in columnNamePara)
                {
                    if (item.Visible == false)
                        continue;
                    var alias = QueryColumnNamePara.AsAlias(item.Name, item);
                    table.Columns.Add(new DataColumn() { Caption = alias, MaxLength = item.MaxLength, ColumnName = alias, DataType = typeof(string) });
                }
                // Fixed result, message and time columns come after the configurable ones.
                table.Columns.Add(new DataColumn() { Caption = "OK", ColumnName = "OK", DataType = typeof(string), MaxLength = 100 });
                table.Columns.Add(new DataColumn() { Caption = "信息", ColumnName = "信息", DataType = typeof(string), MaxLength = 200 });
                table.Columns.Add(new DataColumn() { Caption = "时间", ColumnName = "时间", DataType = typeof(string), MaxLength = 300 });

                // A list of every column name, used below to skip cells whose computed name has no
                // column.
                var allColumnNames = new List<string>();
                foreach (DataColumn item in table.Columns)
                {
                    allColumnNames.Add(item.ColumnName);
                }

                foreach (var line in value)
                {
                    // Each saved record becomes one row, and all of its items are spread across
                    // the columns of that row.
                    var row = table.NewRow();
                    row["条码"] = line.SN;

                    for (int i = 0; i < line.Items.Count; i++)
                    {
                        // itemName is read once and reused to build the column names for all three
                        // poses and the measured value.
                        var pointAngle = line.Items[i].Camera;
                        var itemName = line.Items[i].ItemName;

                        if (pointAngle != null)
                        {
                            // For the camera pose, the setting named item plus ".行", ".列" or ".角度"
                            // chooses the column. For example, item "Mark1" with a setting named
                            // "Mark1.行" and alias "R1" writes the row coordinate into column R1.
                            // An empty name, which comes back for a missing or hidden setting,
                            // matches no column and the value is dropped.
                            var colName = CreateColumnName(columnNamePara, itemName, PositionColumnNameType.行);
                            if (allColumnNames.Exists(c => c == colName))
                                row[colName] = pointAngle.Point.Row;

                            colName = CreateColumnName(columnNamePara, itemName, PositionColumnNameType.列);
                            if (allColumnNames.Exists(c => c == colName))
                                row[colName] = pointAngle.Point.Column;

                            colName = CreateColumnName(columnNamePara, itemName, PositionColumnNameType.角度);
                            if (allColumnNames.Exists(c => c == colName))
                                row[colName] = pointAngle.Angle;
                        }

                        // The offset pose fills the 差X, 差Y and 差A columns with its row, column and
                        // angle.
                        pointAngle = line.Items[i].Offset;
                        if (pointAngle != null)
                        {
                            var colName = CreateColumnName(columnNamePara, itemName, PositionColumnNameType.差X);
                            if (allColumnNames.Exists(c => c == colName))
                                row[colName] = pointAngle.Point.Row;
                            colName = CreateColumnName(columnNamePara, itemName, PositionColumnNameType.差Y);
                            if (allColumnNames.Exists(c => c == colName))
                                row[colName] = pointAngle.Point.Column;
                            colName = CreateColumnName(columnNamePara, itemName, PositionColumnNameType.差A);
                            if (allColumnNames.Exists(c => c == colName))
                                row[colName] = pointAngle.Angle;
                        }

                        // The uncompensated Value pose fills the X, Y and A columns in the same
                        // way.
                        pointAngle = line.Items[i].Value;
                        if (pointAngle != null)
                        {
                            var colName = CreateColumnName(columnNamePara, itemName, PositionColumnNameType.X);
                            if (allColumnNames.Exists(c => c == colName))
                                row[colName] = pointAngle.Point.Row;
                            colName = CreateColumnName(columnNamePara, itemName, PositionColumnNameType.Y);
                            if (allColumnNames.Exists(c => c == colName))
                                row[colName] = pointAngle.Point.Column;
                            colName = CreateColumnName(columnNamePara, itemName, PositionColumnNameType.A);
                            if (allColumnNames.Exists(c => c == colName))
                                row[colName] = pointAngle.Angle;
                        }

                        // A measured value is written only when non-empty, under the column whose
                        // setting Name is the bare item name with no suffix.
                        if (!string.IsNullOrEmpty(line.Items[i].MeasureValue))
                        {
                            var colName = CreateColumnName(columnNamePara, itemName, PositionColumnNameType.测量值);
                            if (allColumnNames.Exists(c => c == colName))
                                row[colName] = line.Items[i].MeasureValue;
                        }

                    }

                    // IsSucceed is shown as the text 成功 or 失败.
                    row["OK"] = line.IsSucceed ? "成功" : "失败";
                    row["信息"] = line.Message;
                    row["时间"] = line.DateTime;
                    table.Rows.Add(row);
                }

                return table;
            }
            catch (Exception ex)
            {
                // Any failure, such as a duplicate column name or a null settings list, is
                // reported here and the method returns null.
                DS.NotifyG.Error(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Builds the lookup key as the item name plus "." plus the enum member name, or the bare
        /// item name for 测量值; for item "P1" and 差X the key is "P1.差X". It returns the alias when
        /// one is set and the plain key otherwise. It returns an empty string when no setting
        /// matches or the setting is hidden.
        /// </summary>
        public static string CreateColumnName(List<QueryColumnNamePara> columnNamePara, string itemName, PositionColumnNameType category)
        {
            string name = category == PositionColumnNameType.测量值 ? itemName : itemName + "." + category.ToString();
            // Find returns the first match, so if Names repeat, the earliest setting wins.
            var paraX = columnNamePara.Find(p => p.Name == name);
            if (paraX != null)
            {
                if (paraX.Visible == false)
                    return "";

                if (!string.IsNullOrEmpty(paraX.Alias))
                    return paraX.Alias;

                return name;
            }

            return "";
        }
    }
}
