/*
 * Appends text lines to daily CSV files, exports a DataTable to CSV, reads CSV files back as a
 * DataTable or as raw lines, and copies files. Init resolves the folder, defaulting under the
 * current directory, and creates it. Write runs each append on a background task under a shared
 * lock, writes the title row when it creates a file, and prunes old .csv files after every 201
 * successful appends. CopyCSV takes the same lock; the export and the reads run on the caller's
 * thread without it. Failures are passed to DS.NotifyG instead of being thrown, except in Init,
 * which shows a message box.
 */
using AT.Librarys.Container.Service;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraVerticalGrid;
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AT.Librarys.Container.Utility
{
    public class CSVDataHelper
    {
        /// <summary>
        /// Counts successful appends since the last prune; it is read and changed only inside the
        /// lock.
        /// </summary>
        private int writeCount;
        /// <summary>
        /// Shared by Write and CopyCSV, so a copy never runs during an append.
        /// </summary>
        private object LockObjLog = new object();
        /// <summary>
        /// Empty until set through FileFolderPath or filled in by Init.
        /// </summary>
        private string fileFolderPath = string.Empty;
        private string fileFolder = "Data";
        /// <summary>
        /// While null, FileName yields the current date as yyyyMMdd, so appends roll over to a new
        /// file each day.
        /// </summary>
        private string fileName = null;
        private string fileSuffixe = ".csv";
        private string newLine = "\r\n";
        private bool enable = true;
        /// <summary>
        /// Retention in days used by DeleteOverFile.
        /// </summary>
        private int howManyDays = 15;

        public CSVDataHelper()
        {

        }

        #region Protocols
        /// <summary>
        /// 起始路径，默认当前路径下的数据文件夹
        /// </summary>
        public string FileFolderPath { get => fileFolderPath; set => fileFolderPath = value; }
        /// <summary>
        /// 文件夹名称
        /// </summary>
        public string FileFolder { get => fileFolder; set => fileFolder = value; }
        /// <summary>
        /// 文件名,未设置时为当天日期
        /// </summary>
        public string FileName { get => fileName ?? System.DateTime.Now.ToString("yyyyMMdd"); set => fileName = value; }
        /// <summary>
        /// 文件后缀名，用于文件创建
        /// </summary>
        public string FileSuffixe { get => fileSuffixe; set => fileSuffixe = value; }
        /// <summary>
        /// 换行符
        /// </summary>
        public string Newline { get => newLine; set => newLine = value; }
        /// <summary>
        /// 标题信息
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 是否启用
        /// </summary>
        public bool Enable { get => enable; set => enable = value; }
        /// <summary>
        /// 文件保留天数
        /// </summary>
        public int HowManyDays { get => howManyDays; set => howManyDays = value; }
        /// <summary>
        /// 首行是否为标题行
        /// </summary>
        public bool IsReadTitle { get; set; }
        #endregion

        #region Private Function
        /// <summary>
        /// 初始化参数
        /// </summary>
        public void Init()
        {
            try
            {
                // The default path is built only when none was set, from the current directory, a
                // fixed subfolder and FileFolder. FileFolder must therefore be set before Init to
                // take effect.
                if (string.IsNullOrEmpty(fileFolderPath))
                {
                    fileFolderPath = $@"{Environment.CurrentDirectory}\数据\{fileFolder}";
                }
                if (!Directory.Exists(fileFolderPath))
                {
                    Directory.CreateDirectory(fileFolderPath);
                }
            }
            catch (Exception ex)
            {
                // Errors here are shown to the user rather than rethrown, and the helper stays
                // usable with whatever path was resolved.
                MessageBox.Show("删除信息提示配置文件,重新启动软件:" + ex.ToString());
            }
        }
        /// <summary>
        /// 数据写入函数
        /// </summary>
        /// <param name="content"></param>
        public void Write(string content)
        {
            // Returns at once and the append happens later on a thread-pool task. Callers never
            // see failures, and the order between concurrent calls depends on which task takes the
            // lock first.
            Task.Factory.StartNew(() =>
            {
                lock (LockObjLog)
                {
                    try
                    {
                        // Enable is checked when the task runs, not when Write is called. Skipped
                        // writes do not count toward pruning.
                        if (!Enable) return;
                        if (!Directory.Exists(fileFolderPath))
                        {
                            // If the folder is missing and no path was ever set, Init fills in the
                            // default first. A set path whose folder was deleted is simply
                            // recreated.
                            if (string.IsNullOrEmpty(FileFolderPath))
                            {
                                Init();
                            }
                            Directory.CreateDirectory(fileFolderPath);
                        }
                        // Example: folder\yyyyMMdd.csv, with today's date, when FileName was never
                        // set.
                        string destFile = fileFolderPath + $@"\{FileName}{fileSuffixe}";
                        // The title row is written only when the file is created, so an existing
                        // file never gets a second header; with no Title an empty string is
                        // appended.
                        if (!File.Exists(destFile))
                        {
                            // The handle is disposed at once so that AppendAllText can reopen the
                            // file.
                            File.Create(destFile).Dispose();
                            File.AppendAllText(destFile, string.IsNullOrEmpty(Title) ? "" : Title + newLine, Encoding.Default);
                        }
                        // OpenOrCreate with Position moved to the end makes this an append.
                        // FileShare.ReadWrite lets other handles keep the file open for reading or
                        // writing meanwhile.
                        FileStream fs = new FileStream(destFile, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite);
                        fs.Position = fs.Length;
                        StreamWriter sw = new StreamWriter(fs, Encoding.Default);
                        sw.Write(content + Newline);
                        // Closing the writer also closes the underlying FileStream.
                        sw.Close();
                        sw.Dispose();
                        // 删除过期的数据文件
                        writeCount++;
                        // The 201st successful append pushes the count to 201 and triggers
                        // pruning, then the counter restarts from 0.
                        if (writeCount > 200)
                        {
                            DeleteOverFile();
                            writeCount = 0;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure ends only this task; writeCount is not incremented for it.
                        DS.NotifyG?.Error("写入数据记录失败:" + ex.ToString());
                    }
                }
            });
        }

        /// <summary>
         /// 将DataTable内容导出至Csv
         /// </summary>
         /// <param name="dt"></param>
         /// <param name="filePath"></param>
        public void ConvertDataTableToVSV(DataTable dt, string filePath)//将DataTable数据生成CSV文件
        {
            try
            {
                // The parent directory is created if missing; FileMode.Create below overwrites any
                // existing file.
                FileInfo fi = new FileInfo(filePath);
                if (!fi.Directory.Exists)
                {
                    fi.Directory.Create();
                }

                FileStream fs = new FileStream(filePath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                // This uses UTF-8 with a byte-order mark, unlike Write and ReadCSV, which use
                // Encoding.Default.
                StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.UTF8);

                string data = "";
                // Column names are joined with commas as they are, with no quoting.
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    data += dt.Columns[i].ColumnName.ToString();
                    if (i < dt.Columns.Count - 1)
                    {
                        data += ",";
                    }
                }
                sw.WriteLine(data);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    data = "";
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        // DBNull values become empty strings here.
                        string str = dt.Rows[i][j].ToString();
                        // CSV quoting, for example: He said "hi", ok becomes "He said ""hi"", ok".
                        // Any value containing a quote is wrapped, because the check runs after
                        // doubling.
                        str = str.Replace("\"", "\"\"");//双引号需要换成两个双引号
                        if (str.Contains(',') || str.Contains('"')
                            || str.Contains('\r') || str.Contains('\n'))  //含逗号 双引号 换行符的需要放到引号中
                        {
                            str = $"\"{str}\"";
                        }
                        data += str;
                        if (j < dt.Columns.Count - 1)
                        {
                            data += ",";
                        }
                    }
                    sw.WriteLine(data);
                }
                sw.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                // If writing fails partway, the partly written file remains on disk.
                DS.NotifyG?.Error("写入数据记录失败:" + ex.ToString());
            }

        }

        /// <summary>
        /// 从Csv文件夹中获取内容转换为DataTable
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="strSplit"></param>
        /// <returns></returns>
        public DataTable ReadCSV(string filePath, char strSplit)
        {
            // Created before the try, so on failure the caller still gets a table holding whatever
            // rows were added before the error.
            DataTable dt = new DataTable();
            try
            {
                FileStream fs = new FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default);
                String fileContent = sr.ReadToEnd();
                sr.Close();
                fs.Close();
                sr.Dispose();
                fs.Dispose();
                // CRLF is folded to LF so a single split handles both line endings; a lone CR
                // stays in the text.
                var str = fileContent.Replace("\r\n", "\n");
                string[] csvRows = str.Split('\n');//获得行
                // The column count comes from the first line, so "a,b,c" gives 3. Splitting is a
                // plain character split with no handling of quotes.
                int colnum = csvRows[0].Split(strSplit).Count();//获得列
                if (IsReadTitle)
                {
                    // The first line becomes the column names; a duplicate name makes Columns.Add
                    // throw, which lands in the catch.
                    string[] csvRow = csvRows[0].Split(strSplit);
                    if (csvRow != null)
                        for (int column = 0; column < csvRow.Length; column++)
                        {
                            var columnCsv = new DataColumn(csvRow[column]);
                            dt.Columns.Add(columnCsv);
                        }
                }
                else
                {
                    for (int column = 0; column < colnum; column++)
                    {
                        // Without a title row, columns are named "1", "2", "3" and so on.
                        var columnCsv = new DataColumn((1 + column).ToString());
                        dt.Columns.Add(columnCsv);
                    }
                }
                if (csvRows != null)
                    for (int i = IsReadTitle ? 1 : 0; i < csvRows.Length; i++)
                    {
                        // Blank lines are skipped, including the empty piece left after a trailing
                        // newline: "a\nb\n" splits into "a", "b" and "".
                        if (csvRows[i] == "") continue;
                        #region 赋值
                        DataRow dr = dt.NewRow();
                        if (!string.IsNullOrEmpty(csvRows[i]))
                        {
                            string[] rowCsv = csvRows[i].Split(strSplit);
                            // Fields past the column count are dropped, and columns missing from a
                            // short row are left as DBNull.
                            for (int j = 0; j < colnum && j < rowCsv.Length; j++)
                            {
                                dr[j] = rowCsv[j];
                            }
                        }

                        dt.Rows.Add(dr);
                        #endregion
                    }
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Returns the raw lines without splitting fields, or null on failure; the last entry is ""
        /// when the file ends with a newline.
        /// </summary>
        public string[] ReadCSV(string filePath)
        {
            try
            {
                FileStream fs = new FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default);
                String fileContent = sr.ReadToEnd();
                sr.Close();
                fs.Close();
                sr.Dispose();
                fs.Dispose();
                var str = fileContent.Replace("\r\n", "\n");
                return str.Split('\n');//获得行
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// 删除过时文件
        /// </summary>
        private void DeleteOverFile()
        {
            try
            {
                DirectoryInfo di = new DirectoryInfo(this.fileFolderPath);
                foreach (FileInfo f in di.GetFiles())
                {
                    // Only files whose extension is exactly ".csv" are considered, so files
                    // written with another FileSuffixe are never pruned.
                    if (f.Extension != ".csv") continue;
                    // Dates compare as yyyyMMdd integers, by creation time, not by file name. With
                    // HowManyDays 15, a file created exactly 15 days ago equals the cutoff and is
                    // deleted; one created 14 days ago is kept.
                    int cutoffDate = int.Parse(DateTime.Now.AddDays(-HowManyDays).ToString("yyyyMMdd"));
                    if (cutoffDate >= int.Parse(f.CreationTime.ToString("yyyyMMdd"))) File.Delete($@"{fileFolderPath}\{f.Name}");
                }
            }
            catch (Exception ex)
            {
                // The first failure stops the loop, leaving any remaining old files for the next
                // prune.
                DS.NotifyG?.Alarm("删除Log文件失败:" + ex.ToString());
            }
        }

        #endregion

        #region PublicFunction
        /// <summary>
        /// 复制csv文件
        /// </summary>
        /// <param name="sourceFilePath">原文件路径</param>
        /// <param name="destFilePath">复制到路径</param>
        /// <returns></returns>
        public bool CopyCSV(string sourceFilePath, string destFilePath)
        {
            // Holding the write lock means the copy never overlaps an append in progress, though
            // appends still queued may run after it.
            lock (LockObjLog)
            {
                try
                {
                    // An existing destination file is overwritten; false is returned, and the
                    // error passed on, if the copy fails.
                    File.Copy(sourceFilePath, destFilePath, true);
                    return true;
                }
                catch (Exception ex)
                {
                    DS.NotifyG?.Error(ex.ToString());
                    return false;
                }
            }
        }
        #endregion
    }
}
