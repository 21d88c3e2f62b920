/*
 * Lets the user add or edit one version of a store module: it uploads the runnable package and
 * optional source archive, downloads either with a progress bar, and saves the version record
 * through the store service. The caller must set ModuleView, Version and Mode before the form
 * loads, because Load and every handler read them without further setup. An execute-code upload
 * first passes through CheckVersion, which reads Manifest.xml and the main DLL inside the zip to
 * fill in the version name and possibly the module data. The isUpDown and isUpDownAbort flags tie
 * the transfer handlers to FormClosing, so a running transfer can be confirmed before closing and
 * a download loop can stop.
 */
using AT.Librarys.Container.Service;
using AT.Service.StoreClient.Model;
using AT.SystemD.StoreClient.ServiceReference1;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using AT.Librarys.Container;
using DevExpress.XtraEditors;
using static AT.Librarys.Container.DS;
using DevExpress.XtraEditors.DXErrorProvider;
using Microsoft.Win32;
using System.Threading.Tasks;

namespace AT.Service.StoreClient.View
{
    public partial class VersionInfoView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Resolved in Load and used by every other method, so none of them work before Load has
        /// run; if the resolved service is not a Model.Store the cast gives null and the following
        /// subscription throws into Load's catch.
        /// </summary>
        private Store store = null;

        /// <summary>
        /// Supplies the module's Id, Name and Category for paths and queries; CheckVersion may also
        /// write manifest data and a new Id back into its moduleInfo.
        /// </summary>
        public ModuleView ModuleView { get; set; }

        /// <summary>
        /// The record edited in place: the upload handlers write file paths into it, CheckVersion
        /// sets Name, and UIToConfig copies the form fields into it before saving.
        /// </summary>
        public AT.SystemD.StoreClient.ServiceReference1.Version Version { get; set; }
        /// <summary>
        /// Edit fills the controls from Version on load and makes Save call UpdateVersion; Add
        /// makes Save check for duplicates and call AddVersion.
        /// </summary>
        public ViewMode Mode { get; set; }


        /// <summary>
        /// True while an upload or download is running; FormClosing asks for confirmation only
        /// while it is set.
        /// </summary>
        private bool isUpDown = false;
        /// <summary>
        /// Set once a close goes ahead and never cleared; only the two download loops read it,
        /// stopping after the current chunk and deleting the partial file.
        /// </summary>
        private bool isUpDownAbort = false;
        /// <summary>
        /// 保存
        /// </summary>
        public bool IsSave { get; set; } = false;

        /// <summary>
        /// Only builds the controls; the data properties are assigned by the caller afterwards.
        /// </summary>
        public VersionInfoView()
        {
            InitializeComponent();
        }

        private void VersionInfoView_Load(object sender, EventArgs e)
        {
            try
            {
                // The first registered IStoreService is expected to be the concrete Store, whose
                // progress event and extra methods this form needs.
                store = AT.Librarys.Container.DS.Container.GetFirst<IStoreService>() as Model.Store;

                // Store_ProgressChanged marshals onto the UI thread, so the store may raise this
                // event from any thread.
                store.ProgressChanged += Store_ProgressChanged;


                sliModuleName.Text = this.ModuleView.moduleInfo.Name;

                // Placeholder entry; ConfigToUI overwrites the combo's Text with the current
                // user's name and its Tag with the user id, which Save reads in Add mode.
                cbeDeveloperID.Properties.Items.Add("当前用户");
                // In Add mode ConfigToUI first runs at the end of a successful CheckVersion, so
                // the developer Tag is only filled after an execute-code package has been checked.
                if (Mode == ViewMode.Edit) ConfigToUI();

                // The progress row stays hidden until a transfer handler shows it.
                lciProgressBar.ContentVisible = false;

                // Runs after ConfigToUI so the Install and source-download buttons match the file
                // names already stored on Version.
                EnableControl();

                var u = store.GetCurrentUser();
                // With no logged-in user the enable checkbox stays hidden; otherwise it is both
                // visible and editable only for administrators.
                if (u == null)
                {
                    ceVersionEnable.Visible = false;
                }
                else
                {
                    ceVersionEnable.Visible = u.IsAdmin;
                    ceVersionEnable.Enabled = u.IsAdmin;
                }

            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Copies Version into the controls. A null Version leaves the form untouched, and a
        /// missing current user stops after the version name, so later fields stay as they were.
        /// </summary>
        private void ConfigToUI()
        {
            try
            {
                if (Version == null) return;

                sliModuleName.Text = this.ModuleView.moduleInfo.Name;

                teVersion.Text = Version.Name;

                var u = store.GetCurrentUser();
                if (u == null)
                {
                    NotifyG.Error("配置至界面.获取当前用户为空");
                    return;
                }

                cbeDeveloperID.Text = u.Name;
                cbeDeveloperID.Tag = u.Id.ToString();

                cbeTestPerson.Text = Version.TestPerson;

                if (string.IsNullOrEmpty(Version.ExecuteCodeFileName))
                {
                    btnUpdateExecuteCode.Text = "上传";
                }
                else
                {
                    btnUpdateExecuteCode.Text = Path.GetFileName(Version.ExecuteCodeFileName);
                }

                if (string.IsNullOrEmpty(Version.SourceCodeFileName))
                {
                    btnUpdateSoundCode.Text = "上传";
                }
                else
                {
                    btnUpdateSoundCode.Text = Path.GetFileName(Version.SourceCodeFileName);
                }

                meModify.Text = Version.Modify;

                sliCreateOn.Text = "创建时间:" + Version.CreatedOn.ToString();

                teTutorialUrl.Text = Version.TutorialUrl;


                // Filled even when the checkbox is hidden for non-admins, so UIToConfig writes the
                // same Enable value back unchanged.
                ceVersionEnable.Checked = Version.Enable;
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
            }
        }

        /// <summary>
        /// 从UI转换
        /// </summary>
        private void UIToConfig()
        {
            // DeveloperID and the two file paths are not copied here: Save sets DeveloperID in Add
            // mode and the upload handlers set the paths directly on Version.
            try
            {
                Version.ModuleID = this.ModuleView.moduleInfo.Id;
                if (Version == null) return;

                // teVersion is read-only, so this is the name loaded from Version or derived by
                // CheckVersion from the DLL's file version.
                Version.Name = teVersion.Text.Trim();

                Version.TestPerson = cbeTestPerson.Text.Trim();

                Version.Modify = meModify.Text.Trim();

                Version.TutorialUrl = teTutorialUrl.Text.Trim();

                Version.Enable = ceVersionEnable.Checked;

            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (Version == null) return;

            // In Add mode the module name is usually filled by CheckVersion from the manifest, so
            // saving before a package upload stops here.
            if (string.IsNullOrEmpty(this.ModuleView.moduleInfo.Name))
            {
                NotifyG.Error("模块名称");
            }
            else
            {
                try
                {
                    // Runs before the duplicate check so the comparison uses the name currently
                    // shown in the form.
                    UIToConfig();

                    if (Mode == ViewMode.Add)
                    {
                        //查询此模块版本是否存在
                        if (string.IsNullOrEmpty(Version.Name))
                        {
                            NotifyG.Error("添加失败,版本为空");
                            return;
                        }
                        var existingVersions = store.GetVersions(this.ModuleView.moduleInfo.Id.ToString());
                        if (existingVersions.Exists(p => p.Name == Version.Name))
                        {
                            NotifyG.Error(Version.Name + "版本已存在。");
                            return;
                        }

                        // The Tag is the current user id written by ConfigToUI.
                        Version.DeveloperID = cbeDeveloperID.Tag.ToString();

                        if (store.AddVersion(this.ModuleView.moduleInfo.Id, Version))
                        {
                            NotifyG.Info(Version.Name + ",添加版本成功");
                            // IsSave is set before Close, so it is already true once the form has
                            // closed.
                            IsSave = true;
                            this.Close();
                        }
                        else
                        {
                            NotifyG.Error("添加失败:" + Version.Name);
                        }

                    }
                    else
                    {
                        // Edit mode sends the whole Version, including any file paths set by
                        // uploads during this session.
                        if (store.UpdateVersion(Version))
                        {
                            NotifyG.Info(Version.Name + ",更新成功");
                            IsSave = true;
                            this.Close();
                        }
                        else
                        {
                            NotifyG.Error("保存失败:" + Version.Name);
                        }
                    }
                }
                catch (Exception ex)
                {
                    NotifyG.Error(ex.ToString());
                }
            }
        }


        /// <summary>
        /// Picks a .zip or .rar package, asks before replacing an existing one, validates it with
        /// CheckVersion and then uploads it.
        /// </summary>
        [STAThread]
        private void btnUpdateCode_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.ModuleView.moduleInfo == null)
                {
                    NotifyG.Error("模块为空");
                    return;
                }

                OpenFileDialog dialog = new OpenFileDialog();
                dialog.RestoreDirectory = true;
                dialog.Filter = "压缩包|*.zip;*.rar";

                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // The overwrite prompt appears only when a package path is already recorded;
                // answering No leaves everything unchanged.
                if (!string.IsNullOrEmpty(Version.ExecuteCodeFileName))
                    if (MessageBox.Show("是否覆盖 " + Version.ExecuteCodeFileName + "?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

                lciProgressBar.ContentVisible = true;
                // Validation happens before any transfer flags are set; its error text is shown as
                // the progress row's caption and nothing is uploaded.
                var error = CheckVersion(dialog.FileName);
                if (!string.IsNullOrEmpty(error))
                {
                    lciProgressBar.Text = error;
                    return;
                }
                isUpDown = true;
                lciProgressBar.Text = "上传中.";
                pbcUpdateDown.Position = 0;
                btnUpdateExecuteCode.Text = dialog.SafeFileName;
                lciSourceCode.Enabled = false;
                // Both transfer rows are disabled so no second transfer can start until this one
                // finishes.
                lciExecuteCode.Enabled = false;
                // Forces the caption and disabled state to paint before the upload begins.
                this.Refresh();

                // The task only queues the body back onto the UI thread through Invoke, so the
                // upload itself runs on the UI thread after this click handler has returned.
                Task.Factory.StartNew(() =>
                {
                    this.Invoke(new Action(() =>
                    {
                        try
                        {
                            Version.ExecuteCodeFileName = "代码\\" + ModuleView.moduleInfo.Category.ToString() + "\\" + this.ModuleView.moduleInfo?.Name + "\\" + Version.Name + "\\" + dialog.SafeFileName;


                            // The path is written into Version before the call and stays there
                            // whatever the result; the version record itself is stored only by
                            // Save.
                            if (store.UpLoadFile(dialog.FileName, Version.ExecuteCodeFileName, this.ModuleView.moduleInfo, Version))
                            {
                                lciProgressBar.Text = "上传代码成功";
                            }
                            else
                            {
                                NotifyG.Error("上传源码失败:" + Version.ExecuteCodeFileName);
                                lciProgressBar.Text = "上传代码失败";
                            }
                            lciSourceCode.Enabled = true;
                            lciExecuteCode.Enabled = true;
                            // Re-evaluates the Install and source-download buttons now that the
                            // package path may have changed.
                            EnableControl();
                        }
                        catch (Exception ex)
                        {
                            NotifyG.Error(ex.ToString());
                            lciProgressBar.Text = "上传代码异常";
                        }
                        // Cleared on both the success and the exception path.
                        isUpDown = false;

                    }));
                });
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
            }
        }
        /// <summary>
        /// Install button: downloads the package into a folder named after the category beneath the
        /// working directory; the caption then asks for a restart so the package is installed at
        /// startup.
        /// </summary>
        private async void btnDownCode_Click(object sender, EventArgs e)
        {
            // The body is marshalled to the UI thread; Application.DoEvents inside the loop is
            // what keeps the form responsive and lets FormClosing set the abort flag mid-download.
            await Task.Run(() =>
            {
                this.Invoke(new Action(() =>
                {
                    try
                    {
                        lciProgressBar.ContentVisible = true;
                        isUpDown = true;
                        lciProgressBar.Text = "下载中.";
                        pbcUpdateDown.Position = 0;
                        lciExecuteCode.Enabled = false;
                        btnUpdateSoundCode.Enabled = false;
                        this.Refresh();

                        long fileSize = 0;
                        // Returns the remote stream and its total length, which the loop uses for
                        // percentages.
                        var stream = store.DownLoadFile(Version.ExecuteCodeFileName, out fileSize);
                        if (stream == null)
                        {
                            NotifyG.Error("下载失败:" + Version.ExecuteCodeFileName);
                            // This return still passes through finally, which re-enables the
                            // controls and clears isUpDown.
                            return;
                        }

                        // E.g. working directory "C:\App" and category "Tools" give the folder
                        // "C:\App\Tools" and the file "C:\App\Tools\calc.zip".
                        var folder = System.Environment.CurrentDirectory + "\\" + ModuleView.moduleInfo.Category.ToString();
                        if (!Directory.Exists(folder)) Directory.CreateDirectory(folder);

                        var filePath = folder + "\\" + Path.GetFileName(Version.ExecuteCodeFileName);

                        using (stream)
                        using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                        {
                            // Copied in 2048-byte chunks, updating progress after each one.
                            var bufferLength = 2048;
                            byte[] buffer = new byte[bufferLength];
                            while (true)
                            {
                                var count = stream.Read(buffer, 0, bufferLength);

                                // Stops at end of stream, or when the form has been disposed or a
                                // close was confirmed.
                                if (count == 0 || this.IsDisposed || isUpDownAbort)
                                {
                                    break;
                                }
                                else
                                {
                                    //写入本地文件流
                                    fs.Write(buffer, 0, count);

                                    //进度显示
                                    pbcUpdateDown.Position = (int)(fs.Position * 100 / fileSize);
                                    // Percentage is written bytes times 100 over the total in long
                                    // arithmetic, e.g. 6144 of 8192 gives 75.
                                    pbcUpdateDown.Refresh();
                                    // DoEvents handles pending messages, including close requests,
                                    // between chunks; Sleep(1) yields the thread briefly.
                                    Application.DoEvents();
                                    Thread.Sleep(1);
                                }
                            }
                            // Closed first so the file is no longer held open when an aborted
                            // download deletes it.
                            fs.Close();
                            //关闭窗体中止的下载: 删去不完整的文件, 不报成功
                            if (this.IsDisposed || isUpDownAbort) { File.Delete(filePath); return; }

                            // Reached only when the loop ended at end of stream.
                            lciProgressBar.Text = "下载成功,需要重启软件,启动时安装.";
                        }
                        isUpDown = false;
                    }
                    catch (Exception ex)
                    {
                        NotifyG.Error(ex.ToString());
                    }
                    finally
                    {
                        lciExecuteCode.Enabled = true;
                        btnUpdateSoundCode.Enabled = true;
                        // Runs on every exit path, including the early return for a missing
                        // stream.
                        isUpDown = false;
                    }
                }));
            });
        }


        /// <summary>
        /// Uploads any file as optional source code, with no package validation; unlike the package
        /// upload, it asks about overwriting before the file dialog opens.
        /// </summary>
        private void btnUpdateSoundCode_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(Version.SourceCodeFileName))
                    if (MessageBox.Show("是否覆盖 " + Version.SourceCodeFileName + "?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;


                OpenFileDialog dialog = new OpenFileDialog();

                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }


                // Set only after a file was chosen, so cancelling either dialog leaves no transfer
                // state behind.
                isUpDown = true;


                lciProgressBar.ContentVisible = true;
                lciProgressBar.Text = "上传中.";
                pbcUpdateDown.Position = 0;
                btnUpdateSoundCode.Text = dialog.SafeFileName;
                lciSourceCode.Enabled = false;
                lciExecuteCode.Enabled = false;
                this.Refresh();



                Task.Factory.StartNew(() =>
                {
                    this.Invoke(new Action(() =>
                    {
                        try
                        {
                            // Path holds only the module name and file name, e.g.
                            // "root\Calc\src.zip", so every version of a module that uses the same
                            // file name maps to the same server path.
                            Version.SourceCodeFileName = "源码\\" + ModuleView.moduleInfo.Name + "\\" + dialog.SafeFileName;

                            if (store.UpLoadFile(dialog.FileName, Version.SourceCodeFileName, this.ModuleView.moduleInfo, Version))
                            {
                                lciProgressBar.Text = "上传源码成功";
                            }
                            else
                            {
                                NotifyG.Error("上传源码失败:" + Version.ExecuteCodeFileName);
                                lciProgressBar.Text = "上传源码失败";
                            }
                            lciSourceCode.Enabled = true;
                            lciExecuteCode.Enabled = true;
                            EnableControl();
                        }
                        catch (Exception ex)
                        {
                            NotifyG.Error(ex.ToString());
                        }
                        // Cleared after success, failure or exception alike.
                        isUpDown = false;

                    }));

                });
            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Downloads the source archive into a user-chosen folder, recreating the server-relative
        /// folder structure beneath it.
        /// </summary>
        private async void btnDownSoundCode_Click(object sender, EventArgs e)
        {
            await Task.Run(() =>
            {
                this.Invoke(new Action(() =>
                {
                    try
                    {
                        if (string.IsNullOrEmpty(Version.SourceCodeFileName))
                        {
                            NotifyG.Error("无源码");
                            return;
                        }
                        var fbd = new FolderBrowserDialog();
                        if (fbd.ShowDialog() != DialogResult.OK) return;

                        // E.g. selected "D:\Out" and stored "root\Calc\src.zip" give
                        // "D:\Out\root\Calc\src.zip"; missing folders are created first.
                        var newFile = fbd.SelectedPath + "\\" + Version.SourceCodeFileName;
                        if (!Directory.Exists(Path.GetDirectoryName(newFile)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(newFile));
                        }
                        // Removes an earlier copy because the stream below is opened with
                        // CreateNew, which fails if the file exists.
                        if (File.Exists(newFile)) File.Delete(newFile);

                        lciProgressBar.ContentVisible = true;
                        // The checks and dialogs above run before this flag is set; their early
                        // returns still pass through finally.
                        isUpDown = true;
                        lciProgressBar.Text = "下载中.";
                        pbcUpdateDown.Position = 0;
                        lciExecuteCode.Enabled = false;
                        btnUpdateSoundCode.Enabled = false;
                        this.Refresh();

                        long fileSize = 0;
                        var stream = store.DownLoadFile(Version.SourceCodeFileName, out fileSize);
                        if (stream == null)
                        {
                            NotifyG.Error("下载失败:" + Version.SourceCodeFileName);
                            return;
                        }

                        using (stream)
                        using (FileStream fs = new FileStream(newFile, FileMode.CreateNew, FileAccess.Write))
                        {
                            var bufferLength = 2048;
                            byte[] buffer = new byte[bufferLength];
                            while (true)
                            {
                                var count = stream.Read(buffer, 0, bufferLength);
                                if ((count == 0 || this.IsDisposed || isUpDownAbort))
                                {
                                    break;
                                }
                                else
                                {
                                    //写入本地文件流
                                    fs.Write(buffer, 0, count);

                                    //进度显示
                                    pbcUpdateDown.Position = (int)(fs.Position * 100 / fileSize);
                                    pbcUpdateDown.Refresh();
                                    Application.DoEvents();
                                    Thread.Sleep(1);
                                }
                            }
                            fs.Close();
                            //关闭窗体中止的下载: 删去不完整的文件, 不报成功
                            if (this.IsDisposed || isUpDownAbort) { File.Delete(newFile); return; }
                            // Shown only when the copy reached end of stream.
                            lciProgressBar.Text = "下载成功";
                        }
                    }
                    catch (Exception ex)
                    {
                        NotifyG.Error(ex.ToString());
                    }
                    finally
                    {
                    lciExecuteCode.Enabled = true;
                    btnUpdateSoundCode.Enabled = true;
                    isUpDown = false;
                    }
                }));
            });
        }


        /// <summary>
        /// Returns an empty string when the package is acceptable and an error text otherwise.
        /// Along the way it sets Version.Name from the main DLL, may create or update the module
        /// record, and refreshes the form.
        /// </summary>
        private string CheckVersion(string filePath)
        {
            try
            {
                // The archive is always opened as zip; a file that cannot be read as one throws,
                // and its message is returned.
                using (var zip = new ZipFile(filePath))
                {

                // FindEntry returns -1 when no entry matches, and its second argument makes the
                // name match ignore case.
                if (zip.FindEntry(@"Manifest.xml", true) == -1)
                {
                    return "请上传正确模块,缺少Manifest.xml文件";
                }


                //解到自己的临时文件夹, 不碰压缩包旁用户的同名文件
                var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
                // Extracted into a fresh randomly named temp folder, so files next to the user's
                // archive are never touched.
                var manifestPath = dir + @"\Manifest.xml";

                using (FileStream fs = new FileStream(manifestPath, FileMode.Create))
                {
                    Stream inFileStream = zip.GetInputStream(zip.GetEntry("Manifest.xml"));
                    // 10 KB chunks with DoEvents so the form stays responsive while large entries
                    // are extracted.
                    byte[] buffer = new byte[10240];
                    int len = 0;
                    while ((len = inFileStream.Read(buffer, 0, 10240)) > 0)
                    {
                        fs.Write(buffer, 0, len);
                        Application.DoEvents();
                        Thread.Sleep(1);
                    }

                    fs.Close();
                    inFileStream.Close();
                }


                // ReadXml infers tables from element names; a Bundle table with Name and
                // SymbolicName and an Assembly table with Path must exist, only their first rows
                // are used, and a missing one throws into the catch.
                DataSet ds = new DataSet();
                ds.ReadXml(manifestPath);
                var moduleName = ds.Tables["Bundle"].Rows[0]["Name"].ToString();
                var moduleSymbolicName = ds.Tables["Bundle"].Rows[0]["SymbolicName"].ToString();
                var MainDllFile = ds.Tables["Assembly"].Rows[0]["Path"].ToString();

                File.Delete(manifestPath);

                // The Assembly Path value names the zip entry to extract as the main DLL.
                var dllPath = dir + @"\" + MainDllFile;

                using (FileStream fs = new FileStream(dllPath, FileMode.Create))
                {
                    Stream inFileStream = zip.GetInputStream(zip.GetEntry(MainDllFile));
                    byte[] buffer = new byte[10240];
                    int len = 0;
                    while ((len = inFileStream.Read(buffer, 0, 10240)) > 0)
                    {
                        fs.Write(buffer, 0, len);
                        Application.DoEvents();
                        Thread.Sleep(1);
                    }

                    fs.Close();
                    inFileStream.Close();
                }

                Version.Name = FileVersionInfo.GetVersionInfo(dllPath).FileVersion;
                File.Delete(dllPath);
                Directory.Delete(dir, true);

                //查询此模块版本是否存在
                var existingVersions = store.GetVersions(this.ModuleView.moduleInfo.Id.ToString());
                // Comparing with != true makes a null version list count as no match, so that case
                // also goes into the branch that fills in module data.
                if (existingVersions?.Exists(p => p.Name == Version.Name) != true)
                {
                    // Declining returns an error text, which stops the upload.
                    if (MessageBox.Show("模块第一个版本,系统将根据上传版本信息填写模块资料?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return "未填写模块信息";
                    }
                    this.ModuleView.moduleInfo.Name = moduleName;
                    this.ModuleView.moduleInfo.Namespace = moduleSymbolicName;
                    // Category is the second dot-separated segment, e.g. "AT.Tools.Calc" gives
                    // "Tools"; a name without a dot throws, and the message is returned.
                    this.ModuleView.moduleInfo.Category = moduleSymbolicName.Split('.')[1];
                    var userInfo = store.GetCurrentUser();
                    if (userInfo == null) return "请先登录";
                    this.ModuleView.moduleInfo.DeveloperID = userInfo.Id.ToString();

                    // The owning module view's mode decides this: a new module is created and the
                    // returned id text parsed as a Guid, while an existing one is updated in
                    // place.
                    if (this.ModuleView.Mode == ViewMode.Add)
                    {
                        var id = store.AddModule(this.ModuleView.moduleInfo);
                        if (string.IsNullOrEmpty(id)) return "添加模块失败";
                        this.ModuleView.moduleInfo.Id = Guid.Parse(id);
                    }
                    else
                    {
                        if (!store.UpdateModule(this.ModuleView.moduleInfo)) return "更新模块失败"; 
                    }
                }
                else
                {
                    // A version name already on the server blocks the upload.
                    return Version.Name + "版本已存在。"; 
                }
                }

                // Refreshes the form with the derived version name, and in Add mode fills the
                // developer combo for the first time.
                ConfigToUI();
            }
            catch (Exception ex)
            {
                // Shown to the user and also returned, so the upload handler displays it and does
                // not upload.
                NotifyG.Error(ex.ToString());
                return ex.Message;
            }

            return String.Empty;
        }


        //更新进度条
        private void Store_ProgressChanged(object sender, ProgressEventArgs e)
        {
            try
            {
                // Position is assigned unchanged, so the store must report values within the bar's
                // range; any exception, for example after the form is disposed, is swallowed.
                this.Invoke(new Action(() =>
                {
                    pbcUpdateDown.Position = e.Position;
                    pbcUpdateDown.Refresh();
                }));
            }
            catch
            {

            }
        }

        /// <summary>
        /// 控制控件
        /// </summary>
        private void EnableControl()
        {
            try
            {
                var bundle = ContainerManage.Instance.GetBundleInfo().Find(p => p.Name == this.ModuleView.moduleInfo.Name);
                // The Install button caption is set to the update text every time.
                btnInstall.Text = "更新";

                // Each button needs its file path and Version.Enable to be true, e.g. a stored
                // package with Enable false leaves Install disabled.
                btnInstall.Enabled = !string.IsNullOrEmpty(Version?.ExecuteCodeFileName) && Version?.Enable == true;
                btnDownSoundCode.Enabled = !string.IsNullOrEmpty(Version?.SourceCodeFileName) && Version?.Enable == true;


            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
            }
        }

        private void VersionInfoView_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Only a running transfer triggers the prompt; answering No cancels the close and
                // the transfer continues.
                if (isUpDown)
                {
                    if (MessageBox.Show("正在传输中是否关闭?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                // Set on every close that proceeds; only the download loops react to it, while an
                // upload already inside UpLoadFile runs on until that call returns.
                isUpDownAbort = true;

            }
            catch (Exception ex)
            {
                NotifyG.Error(ex.ToString());
            }
        }
    }
}
