/*
 * Shows the modules the container reports as loaded in a read-only grid, and can bring them up to
 * the newest version the store service offers. On load it resolves the store service from the
 * container and fills the grid through the search handler, which turns the bundle list into a
 * DataTable keyed on the 名称 column. The update handler runs on a thread-pool task. It fetches the
 * store's module catalogue and first downloads the newest versions of two modules named in the
 * code. It then compares each local bundle's version with the store's highest and downloads when
 * the store's is newer. Downloads are written into a folder named after the module category under
 * the current directory, while WriteValue posts status text into the matching row through Invoke.
 */
using AT.Librarys.Container;
using AT.Librarys.Container.Service;
using AT.Service.StoreClient.Model;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AT.SystemD.StoreClient.ServiceReference1;
using DevExpress.XtraEditors.Repository;
using Module = AT.SystemD.StoreClient.ServiceReference1.Module;
using Version = AT.SystemD.StoreClient.ServiceReference1.Version;
using AT.Librarys.Container.Utility;

namespace AT.Service.StoreClient.Control
{
    public partial class ModuleInstalledCtl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Resolved in Load; the handlers dereference it, so when resolution fails the whole
        /// control is disabled instead.
        /// </summary>
        private Store storeService = null;
        /// <summary>
        /// Bundle list from the container, read again on each search and on each update run.
        /// </summary>
        private List<BundleInfoView>  bundleInfo=null;
        /// <summary>
        /// Store catalogue of modules, filled during an update and searched by exact name.
        /// </summary>
        private List<Module> modules = null;
        /// <summary>
        /// Table bound to the grid; WriteValue edits its rows in place, so status text appears
        /// without rebinding.
        /// </summary>
        private DataTable data = null;
        public ModuleInstalledCtl()
        {
            InitializeComponent();  
        }

        private void ModuleInstalledCtl_Load(object sender, EventArgs e)
        {
            try
            {
                // The `as` cast yields null both when nothing is registered and when the first
                // service is not a Store; both cases take the disable branch.
                storeService = ContainerManage.Instance.GetFirst<IStoreService>() as Store;
                if (storeService == null)
                {
                    DS.NotifyG?.Error("获取商店服务端失败");
                    this.Enabled = false;
                    return;
                }
                // Reuses the search handler to fill the grid; passing nulls works because it reads
                // neither argument.
                btnSearch_Click(null, null);
            }
            catch (Exception ex)
            {
                DS.NotifyG?.Error(ex.ToString());
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {            
            ///动态获取本地的模块          
            bundleInfo = ContainerManage.Instance.GetBundleInfo();
            // ToDataTable returns null for a null or empty list, which leaves the grid bound to an
            // empty source.
            data = ToDataTable(bundleInfo);
            BindingSource source = new BindingSource();
            source.DataSource = data;
            gridInstalled.DataSource = source;
            gridInstalled.Refresh();
        }

        /// <summary>
        /// The body catches its own errors, and the final info notice sits after that catch, so it
        /// is posted even when the run fails part way.
        /// </summary>
        private async void sbUpdate_Click(object sender, EventArgs e)
        {
            await Task.Factory.StartNew(new Action(() =>
            {                
                //网络、下载与等待在后台线程, 只有界面操作回到界面线程
                {                 
                    Module m = null;
                    try
                    {
                        bundleInfo = ContainerManage.Instance.GetBundleInfo();
                        if (bundleInfo == null) return;
                        // GetModuleAll is run on the UI thread through Invoke, and its result is
                        // handed back to this worker.
                        modules = (List<Module>)this.Invoke(new Func<List<Module>>(storeService.GetModuleAll));
                        if (modules == null) return;

                        m = null;
                        // Moves the grid's focused row forward five rows on the UI thread before
                        // any download starts.
                        this.Invoke(new Action(() =>
                        {
                        gridView1.MoveNext();
                        gridView1.MoveNext();
                        gridView1.MoveNext();
                        gridView1.MoveNext();
                        gridView1.MoveNext();
                        }));

                        bool isSucess;
                        string mess;
                        Version[] versions;

                        // These two modules are downloaded by fixed name regardless of local
                        // version. Each takes the version whose Name parses to the greatest
                        // System.Version, so 1.10.0 ranks above 1.9.0, unlike string order.
                        m = modules.Find(p => p.Name == "容器");
                        if (m != null)
                        {
                            storeService.client.GetVersions(m.Id.ToString(),storeService.OperationID, out isSucess, out mess, out versions);
                            if (versions?.Length > 0) DownModule(m.Name, m.Category, versions.OrderByDescending(p => new System.Version(p.Name)).First());
                        }

                        m = modules.Find(p => p.Name == "Halcon函数");
                        if (m != null)
                        {
                            storeService.client.GetVersions(m.Id.ToString(), storeService.OperationID, out isSucess, out mess, out versions);
                            if (versions?.Length > 0) DownModule(m.Name, m.Category, versions.OrderByDescending(p => new System.Version(p.Name)).First());
                        }

                        foreach (var item in bundleInfo)
                        {
                            m = null;
                            // Matching is by exact display name; a local bundle with no store
                            // entry gets the 商店没货 status and is skipped.
                            m = modules.Find(p => p.Name == item.Name);
                            if (m == null)
                            {
                                WriteValue(item.Name, "商店没货");
                                continue;
                            }
                            storeService.client.GetVersions(m.Id.ToString(), storeService.OperationID, out isSucess, out mess, out versions);

                            if (versions == null)
                            {
                                continue;
                            }
                            List<Version> vers = versions != null ?versions.ToList<Version>() : null;
                            // Sorts descending by parsed version so First() is the newest. A
                            // version name that is not dotted numbers makes System.Version throw,
                            // which ends the whole loop in the catch below.
                            vers.Sort((Version x, Version y) => new System.Version(y.Name).CompareTo(new System.Version(x.Name)));
                            if (vers == null || vers.Count == 0)
                            {
                                continue;
                            }
                            System.Version vSource = new System.Version(vers?.First()?.Name);
                            System.Version vLocal = new System.Version(item.Version);
                            // Example: store 2.1.0 against local 2.0.5 downloads; equal versions
                            // or a newer local one only get the 本地是最新 status.
                            if (vSource > vLocal)
                            {
                                DownModule(m.Name, m.Category, vers != null ? vers.First() : null);
                            }
                            else
                            {
                                WriteValue(m.Name, "本地是最新");
                            }
                            // Advances the focused row once per compared bundle, then pauses 200
                            // ms; bundles skipped by continue do not advance it.
                            this.Invoke(new Action(() => gridView1.MoveNext()));
                            System.Threading.Thread.Sleep(200);
                        }
                    }
                    catch (Exception ex)
                    {
                        DS.NotifyG.Error(ex.ToString());
                    }
                    DS.NotifyG.Info($"请重启软件,更新完成");
                }
            }));
        }
        /// <summary>
        /// Marshals to the UI thread because it is called from the update task. Rows.Find uses the
        /// 名称 primary key, and names absent from the table are ignored.
        /// </summary>
        private void WriteValue(string moduleName, string value)
        {
            try
            {
                this.Invoke(new Action(() =>
                {
                var row=data.Rows.Find(moduleName);
                if (row != null)
                {
                    row["信息提示"] = value;
                }                
                }));
            }
            catch (Exception ex)
            {
                DS.NotifyG.Error(ex.ToString());
            }
        }
        /// <summary>
        /// Saves under CurrentDirectory\categoryName using only the file-name part of
        /// ExecuteCodeFileName; FileMode.Create overwrites an existing file.
        /// </summary>
        private void DownModule(string muduleName,string categoryName, Version version)
        {
            try
            {
                long fLenSource = 0;
                // The store call and its length out value run on the UI thread; the returned
                // stream is then read on the worker.
                using (Stream stream = (Stream)this.Invoke(new Func<Stream>(() => storeService.DownLoadFile(version.ExecuteCodeFileName, out fLenSource))))
                {
                if (stream == null)
                {
                    DS.NotifyG.Error($"下载失败:{version.ExecuteCodeFileName}");
                    return;
                }
                string path = System.Environment.CurrentDirectory + "\\" + categoryName.ToString();
                if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                string saveFilePath = path + "\\" + Path.GetFileName(version.ExecuteCodeFileName);

                using (FileStream fs = new FileStream(saveFilePath, FileMode.Create, FileAccess.Write))
                {
                    // Copies in 2048-byte chunks; a Read returning 0 marks the end of the stream.
                    int bufferLen = 2048;
                    byte[] buffer = new byte[bufferLen];
                    while (true)
                    {
                        int contentLen = stream.Read(buffer, 0, bufferLen);
                        if (contentLen == 0) { break; }
                        // Shows the percentage written before this chunk. With fLenSource 10000
                        // and 4096 bytes already written, it shows 40. The last chunk is reported
                        // before it is written, so the closing version-name status replaces the
                        // final figure.
                        WriteValue(muduleName, $"已更新至:{fs.Position * 100 / fLenSource}");
                        this.Invoke(new Action(gridInstalled.Refresh));
                        fs.Write(buffer, 0, contentLen);
                        // The 20 ms pause per chunk adds up: a 1 MB file is 512 chunks, about 10 s
                        // of sleep alone.
                        System.Threading.Thread.Sleep(20);
                    }
                    fs.Close();
                }
                }
                WriteValue(muduleName, $"已更新至:{version.Name}");
            }
            catch (Exception ex)
            {
                DS.NotifyG.Error(ex.ToString());
            }
        }


        /// <summary>
        /// Builds seven string columns whose names match the grid columns' FieldNames, so the grid
        /// binds each one by name.
        /// </summary>
        private DataTable ToDataTable(List<BundleInfoView> value)
        {
            try
            {
                if (value == null || value.Count == 0) return null;
                DataTable dt = new DataTable();
                dt.Columns.Add(new DataColumn()
                {
                    Caption = "名称",
                    ColumnName = "名称",
                    DataType = typeof(string),
                    MaxLength = 200
                });
                // The key is what lets WriteValue's Rows.Find work. Two bundles with the same Name
                // make Rows.Add throw, and the catch then returns null.
                dt.PrimaryKey = new DataColumn[] { dt.Columns["名称"] };
                dt.Columns.Add(new DataColumn()
                {
                    Caption = "特征名称",
                    ColumnName = "特征名称",
                    DataType = typeof(string),
                    MaxLength = 200
                });
                dt.Columns.Add(new DataColumn()
                {
                    Caption = "启动级别",
                    ColumnName = "启动级别",
                    DataType = typeof(string),
                    MaxLength = 200
                });
                dt.Columns.Add(new DataColumn()
                {
                    Caption = "初始状态",
                    ColumnName = "初始状态",
                    DataType = typeof(string),
                    MaxLength = 200
                });
                dt.Columns.Add(new DataColumn()
                {
                    Caption = "当前状态",
                    ColumnName = "当前状态",
                    DataType = typeof(string),
                    MaxLength = 200
                });

                dt.Columns.Add(new DataColumn()
                {
                    Caption = "当前版本",
                    ColumnName = "当前版本",
                    DataType = typeof(string),
                    MaxLength = 200
                });
                dt.Columns.Add(new DataColumn()
                {
                    Caption = "信息提示",
                    ColumnName = "信息提示",
                    DataType = typeof(string),
                    MaxLength = 200
                });

                foreach (var item in value)
                {
                    DataRow row = dt.NewRow();
                    row["名称"] = item.Name;
                    row["特征名称"] = item.SymbolicName;
                    row["启动级别"] = item.StartLevel?.ToString();
                    row["初始状态"] = item.InitializedState;
                    row["当前状态"] = item.State;
                    row["当前版本"] = item.Version;
                    row["信息提示"] = item.VersionUpdate;
                    dt.Rows.Add(row);
                }
                return dt;
            }
            catch (Exception ex)
            {
                DS.NotifyG.Error(ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// Draws a 1-based row number in the indicator column, so handle 0 shows 1; negative
        /// handles keep their default text.
        /// </summary>
        private void gridView1_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            if (e.Info.IsRowIndicator && e.RowHandle >= 0)
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
        }
    }
}
