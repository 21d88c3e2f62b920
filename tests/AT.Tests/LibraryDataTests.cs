/*
 * Checks the result record helpers and the CSV helper. Position and scan code records become
 * DataTables whose columns follow a QueryColumnNamePara list of name, alias and visibility.
 * PositionItemResult rounds its points in place. CSVDataHelper writes lines that reach the file
 * only later, reads them back with or without a header, exports tables with quoting, copies files
 * and purges old csv files. Failures are checked through the lines TestHost.Notify collects.
 */
using AT.Librarys.Container.Station;
using AT.Librarys.Container.Toolkit.Vision;
using AT.Librarys.Container.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace AT.Tests
{
    /// <summary>
    /// 结果记录与导出, CSV 文件
    /// </summary>
    public class LibraryDataTests
    {
        public LibraryDataTests() { TestHost.Init(); }

        /// <summary>
        /// Column names of a table, in column order.
        /// </summary>
        static string[] Names(DataTable table) => table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();

        /// <summary>
        /// Returns empty while the file is missing or locked, so the polling waits below retry
        /// until the writer has flushed.
        /// </summary>
        static string Text(string path)
        {
            try { return File.ReadAllText(path); }
            catch (IOException) { return ""; }
        }

        [Fact]
        public void PositionRecordsToDataTable()
        {
            // Item columns follow list order, an alias replaces the name and Visible = false drops
            // the column. 条码 goes before the item columns and OK, 信息 and 时间 after them.
            var paras = new List<QueryColumnNamePara>
            {
                new QueryColumnNamePara { Name = "P1.行" },
                new QueryColumnNamePara { Name = "P1.列", Alias = "P1列" },
                new QueryColumnNamePara { Name = "P1.角度", Visible = false },
                new QueryColumnNamePara { Name = "P1.差Y" },
                new QueryColumnNamePara { Name = "P1.A" },
                new QueryColumnNamePara { Name = "P1" },
            };
            // Maps to the row as P1.行 1.5 and P1列 2.5 from Camera, P1.差Y 0.2 from Offset's second
            // value, P1.A 9 from Value's angle, and P1 9.9 from MeasureValue.
            var ok = new DataSavePosition { SN = "SN1", IsSucceed = true, Message = "好" };
            ok.Items.Add(new DataSaveItemPosition
            {
                ItemName = "P1", Camera = new CPointAngle(1.5, 2.5, 30), Offset = new CPointAngle(0.1, 0.2, 0.3),
                Value = new CPointAngle(7, 8, 9), MeasureValue = "9.9"
            });
            // A failed record without items gives DBNull in every item column and 失败 under OK.
            var failed = new DataSavePosition { SN = "SN2", Message = "找不到" };
            var table = new List<DataSavePosition> { ok, failed }.ToDataTable(paras);

            Assert.Equal(new[] { "条码", "P1.行", "P1列", "P1.差Y", "P1.A", "P1", "OK", "信息", "时间" }, Names(table));
            Assert.Equal(new object[] { "SN1", "1.5", "2.5", "0.2", "9", "9.9", "成功", "好" }, table.Rows[0].ItemArray.Take(8));
            Assert.Equal(ok.DateTime, DateTime.Parse((string)table.Rows[0]["时间"]), TimeSpan.FromSeconds(1));
            Assert.Equal(new object[] { "SN2", DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, "失败", "找不到" }, table.Rows[1].ItemArray.Take(8));

            // CreateColumnName returns the alias, or the name, of a visible parameter. It returns
            // empty when the parameter is hidden (角度) or has no entry (P2).
            Assert.Equal(new[] { "", "P1列", "P1", "" }, new[]
            {
                ExtensionPosition.CreateColumnName(paras, "P1", PositionColumnNameType.角度),
                ExtensionPosition.CreateColumnName(paras, "P1", PositionColumnNameType.列),
                ExtensionPosition.CreateColumnName(paras, "P1", PositionColumnNameType.测量值),
                ExtensionPosition.CreateColumnName(paras, "P2", PositionColumnNameType.行),
            });
            // AsAlias swaps in the alias only when the parameter has one.
            Assert.Equal(("P1列", "P1.行"), (QueryColumnNamePara.AsAlias("P1.列", paras[1]), QueryColumnNamePara.AsAlias("P1.行", paras[0])));
            // An empty list yields null, not an empty table.
            Assert.Null(new List<DataSavePosition>().ToDataTable(paras));
        }

        [Fact]
        public void ScanCodeRecordsToDataTable()
        {
            var record = new DataSaveScanCode { SN = "S1", IsSucceed = true, Message = "m" };
            record.Items.Add(new DataSaveItemScanCode { ItemName = "码1", Barcode = "A1" });
            record.Items.Add(new DataSaveItemScanCode { ItemName = "码2", Barcode = "B2" });
            record.Items.Add(new DataSaveItemScanCode { ItemName = "码3", Barcode = "C3" });
            var records = new List<DataSaveScanCode> { record };

            // Without parameters no item columns are made. With parameters, barcodes are matched
            // by ItemName and follow the same alias and visibility rules as positions.
            var plain = records.ToDataTable();
            Assert.Equal(new[] { "条码", "OK", "信息", "时间" }, Names(plain));
            Assert.Equal(new object[] { "S1", "成功", "m" }, plain.Rows[0].ItemArray.Take(3));

            var paras = new List<QueryColumnNamePara>
            {
                new QueryColumnNamePara { Name = "码1" },
                new QueryColumnNamePara { Name = "码2", Alias = "第二码" },
                new QueryColumnNamePara { Name = "码3", Visible = false },
            };
            var named = records.ToDataTable(paras);
            Assert.Equal(new[] { "码1", "第二码", "OK", "信息", "时间" }, Names(named));
            Assert.Equal(new object[] { "A1", "B2", "成功", "m" }, named.Rows[0].ItemArray.Take(4));
            // Hidden 码3 gives an empty column name.
            Assert.Equal("", ExtensionScanCode.CreateColumnName(paras, "码3", 2));
            // A null list also yields null.
            Assert.Null(((List<DataSaveScanCode>)null).ToDataTable());
            Assert.Null(new List<DataSaveScanCode>().ToDataTable(paras));
        }

        [Fact]
        public void ResultValuesAndToFixed()
        {
            var result = new PositionResult();
            // A new PositionResult stamps DateTime as text to the millisecond and starts with
            // empty strings and no items.
            Assert.Matches(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}$", result.DateTime);
            Assert.Empty(result.Items);
            Assert.Equal(("", "", ""), (result.SN, result.Value, result.Message));

            var item = new PositionItemResult { Camera = new CPointAngle(1.23456, 2.34567, 3.45678), Machine = new CPointAngle(10.00049, -0.55561, 0) };
            // ToFixed(3) rounds each set point: 1.23456 -> 1.235, 10.00049 -> 10.0, -0.55561 ->
            // -0.556. The unset Offset stays null.
            item.ToFixed(3);
            Assert.Equal((1.235, 2.346, 3.457), (item.Camera.Point.Row, item.Camera.Point.Column, item.Camera.Angle));
            Assert.Equal((10.0, -0.556), (item.Machine.Point.Row, item.Machine.Point.Column));
            Assert.Null(item.Offset);
        }

        [Fact]
        public void CsvWrittenReadBackExportedCopied()
        {
            var folder = Path.Combine(TestHost.WorkDir, "CSV");
            var csv = new CSVDataHelper { FileFolderPath = folder, FileName = "记录", Title = "名称,值" };
            // Init creates the folder. The title line is written first and every line ends with
            // CRLF.
            csv.Init();
            Assert.True(Directory.Exists(folder));
            var path = Path.Combine(folder, "记录.csv");
            csv.Write("甲,1");
            Assert.True(LibraryModuleTests.Wait(() => Text(path).Contains("甲,1")));
            csv.Write("乙,2");
            Assert.True(LibraryModuleTests.Wait(() => Text(path).Contains("乙,2")));
            Assert.Equal("名称,值\r\n甲,1\r\n乙,2\r\n", Text(path));

            // With IsReadTitle the first line supplies the column names. Without it the columns
            // are named 1 and 2 and the title becomes a data row. The one-argument ReadCSV returns
            // raw lines, with an empty last entry after the final CRLF.
            csv.IsReadTitle = true;
            var table = csv.ReadCSV(path, ',');
            Assert.Equal(new[] { "名称", "值" }, Names(table));
            Assert.Equal(new[] { "甲,1", "乙,2" }, table.Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray)));
            csv.IsReadTitle = false;
            table = csv.ReadCSV(path, ',');
            Assert.Equal(new[] { "1", "2" }, Names(table));
            Assert.Equal(new[] { "名称,值", "甲,1", "乙,2" }, table.Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray)));
            Assert.Equal(new[] { "名称,值", "甲,1", "乙,2", "" }, csv.ReadCSV(path));

            var export = new DataTable();
            export.Columns.Add("A");
            export.Columns.Add("B");
            export.Rows.Add("x,1", "说\"好\"");
            export.Rows.Add("y", "z");
            var exported = Path.Combine(folder, "导出", "表.csv");
            // Export quotes fields holding a comma or a quote and doubles the inner quotes, leaves
            // plain fields bare, and creates the missing 导出 folder.
            csv.ConvertDataTableToVSV(export, exported);
            Assert.Equal(new[] { "A,B", "\"x,1\",\"说\"\"好\"\"\"", "y,z" }, File.ReadAllLines(exported));

            // 字段中的分号, 只有 \n 的行尾, 字段较少的行
            var plain = Path.Combine(folder, "分号.csv");
            File.WriteAllText(plain, "名称;备注,值\n甲;乙,1\n丙\n");
            csv.IsReadTitle = true;
            // The semicolon stays inside its field, \n alone ends a row, and the short row 丙 is
            // padded with an empty cell.
            table = csv.ReadCSV(plain, ',');
            Assert.Equal(new[] { "名称;备注", "值" }, Names(table));
            Assert.Equal(new[] { "甲;乙,1", "丙," }, table.Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray)));

            var copy = Path.Combine(folder, "副本.csv");
            Assert.True(csv.CopyCSV(path, copy));
            Assert.Equal(Text(path), Text(copy));

            // 出错: 报告并返回空
            Assert.False(csv.CopyCSV(Path.Combine(folder, "没有.csv"), copy));
            // A failed copy reports an error line and returns false.
            Assert.StartsWith("错误|", TestHost.LastLine);
            // Each failed read adds one Notify line. The two-argument read returns a table with no
            // columns and the one-argument read returns null.
            int lines = TestHost.Notify.Lines.Count;
            Assert.Empty(csv.ReadCSV(Path.Combine(folder, "没有.csv"), ',').Columns);
            Assert.Null(csv.ReadCSV(Path.Combine(folder, "没有.csv")));
            Assert.Equal(lines + 2, TestHost.Notify.Lines.Count);
        }

        [Fact]
        public void CsvDefaultFolderAndOldFilesRemoved()
        {
            var standard = new CSVDataHelper();
            standard.Init();
            // Without FileFolderPath, Init uses 数据\Data under the current directory and creates
            // it.
            Assert.Equal($@"{Environment.CurrentDirectory}\数据\Data", standard.FileFolderPath);
            Assert.True(Directory.Exists(Path.Combine(Environment.CurrentDirectory, "数据", "Data")));

            // 每写 200 次以上删除一次: 超过 HowManyDays 的 csv 删除, 其他文件与较新的 csv 保留
            var folder = Path.Combine(TestHost.WorkDir, "CSV旧");
            // Files aged 20 and 10 days via the last write time, which the purge compares against
            // HowManyDays.
            Directory.CreateDirectory(folder);
            string Make(string name, int days)
            {
                var path = Path.Combine(folder, name);
                File.WriteAllText(path, "x");
                File.SetLastWriteTime(path, DateTime.Now.AddDays(-days));
                return path;
            }
            var old = Make("旧.csv", 20);
            var oldText = Make("旧.txt", 20);
            var recent = Make("近.csv", 10);
            var csv = new CSVDataHelper { FileFolderPath = folder, FileName = "今天" };
            // 201 writes cross the purge threshold once. Only the 20-day csv goes, so the default
            // HowManyDays lies between 10 and 20. No title is set, so the file holds exactly the
            // 201 lines.
            for (int i = 0; i < 201; i++)
                csv.Write(i.ToString());
            Assert.True(LibraryModuleTests.Wait(() => !File.Exists(old)));
            Assert.True(File.Exists(oldText));
            Assert.True(File.Exists(recent));
            Assert.Equal(201, File.ReadAllLines(Path.Combine(folder, "今天.csv")).Length);
        }
    }
}
