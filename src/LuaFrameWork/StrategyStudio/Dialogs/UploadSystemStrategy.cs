/*
 * Runs a dialog that packages the locally configured system strategies, the system Lua files, the
 * UI XML files and the BackTest folder into a zip and uploads it to the server under a new version
 * number. On load, the form asks the server for the last version and proposes one with its last
 * part raised by one. Submitting validates the number and starts UploadFile on a background
 * thread. That thread stages copies in a temporary folder, optionally encrypts hidden strategies,
 * zips and uploads the result, and always deletes the staging files. The helper methods marshal
 * every status, button and layout change back to the UI thread with BeginInvoke.
 */
#region using

using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using log4net;
using StrategyStudio.BLL;
using StrategyStudio.Common;
using DesignView.Util;
using StrategyStudio.Properties;
using System.Collections.Generic;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using SMUtility = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;

#endregion using

namespace StrategyStudio.Dialogs
{
    /// <summary>
    /// 提交系统策略
    /// </summary>
    public partial class UploadSystemStrategy : Form
    {
        /// <summary>
        /// One logger for the whole dialog, keyed by the declaring type, shared by the UI thread
        /// and the worker thread.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 提交的线程
        /// </summary>
        private Thread thread;

        /// <summary>
        /// 初始化提交系统策略窗体。
        /// </summary>
        public UploadSystemStrategy()
        {
            InitializeComponent();

            // The designer height still counts gbMain, which starts hidden. The form grows by 15
            // and then shrinks by gbMain's 87, a net loss of 72. SetGBMainVisible later adds the
            // 87 back when progress is shown.
            this.Height += 15;
            this.Height -= gbMain.Height;
        }

        /// <summary>
        ///  设置操作状态信息。
        /// </summary>
        /// <param name="text">状态信息。</param>
        private void SetInfo(string text)
        {
            // The worker thread can call this after the form has closed or before it has a handle.
            // In either case the status text is dropped rather than marshalled.
            if (!this.IsHandleCreated || this.IsDisposed)
            {
                return;
            }

            if (label2.InvokeRequired)
            {
                // BeginInvoke queues the call on the UI thread and returns at once, so the worker
                // never waits for the label to repaint.
                this.BeginInvoke(new SetInfomation(SetInfo), text);
                return;
            }

            label2.Text = text;
        }

        /// <summary>
        /// 设置操作按钮的状态。
        /// </summary>
        /// <param name="isEnable">操作按钮是否可用。</param>
        private void SetOperateEnable(bool isEnable)
        {
            if (!this.IsHandleCreated || this.IsDisposed)
            {
                return;
            }

            // Called both from the UI thread (submit and rejection paths) and from the worker's
            // finally block. Only the latter takes the BeginInvoke branch.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EnableOperate(SetOperateEnable), isEnable);
                return;
            }

            txtVersion.Enabled = isEnable;
            btnSubmit.Enabled = isEnable;
        }

        /// <summary>
        /// 设置图片。
        /// </summary>
        private void SetImage()
        {
            // Reassigns the progress image. It is only invoked through the form's BeginInvoke from
            // UploadFile.
            label1.Image = Resources.process;
        }

        /// <summary>
        /// 设置GBMain的状态。
        /// </summary>
        /// <param name="isVisible">bool，该GBMain是否显示。</param>
        private void SetGBMainVisible(bool isVisible)
        {
            if (!this.IsHandleCreated || this.IsDisposed)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ShowGBMainVisble(this.SetGBMainVisible), isVisible);
                return;
            }

            // The height changes by gbMain.Height on every call, whatever the current visibility.
            // Call this only when the visibility actually flips, as UploadFile does by checking
            // gbMain.Visible first; otherwise the form would grow or shrink twice.
            this.gbMain.Visible = isVisible;
            if (isVisible)
            {
                this.Height += this.gbMain.Height;
            }
            else
            {
                this.Height -= gbMain.Height;
            }
        }

        #region 一些函数和委托

        /// <summary>
        /// 关闭窗体。
        /// </summary>
        private delegate void CloseForm();

        /// <summary>
        /// 设置状态信息。
        /// </summary>
        /// <param name="text">string,状态信息。</param>
        private delegate void SetInfomation(string text);

        /// <summary>
        /// 改变操作按钮是否可用。
        /// </summary>
        /// <param name="isEnable"></param>
        private delegate void EnableOperate(bool isEnable);

        /// <summary>
        /// 设置图片。
        /// </summary>
        private delegate void SetLableImage();

        /// <summary>
        ///  设置GBMain的状态。
        /// </summary>
        /// <param name="isVisible">bool，该GBMain是否显示。</param>
        private delegate void ShowGBMainVisble(bool isVisible);

        #endregion 一些函数和委托

        /// <summary>
        /// 上传文件。
        /// </summary>
        /// <param name="versionObj"></param>
        private void UploadFile(object versionObj)
        {
            // versionObj is the already validated version string that btnSubmit_Click passes to
            // Thread.Start.
            var version = versionObj.ToString();

            if (!this.gbMain.Visible)//显示进度条
            {
                SetGBMainVisible(true);
            }

            // Marshalled through the form: label1 sits in gbMain, which is still hidden here, so it has no
            // handle of its own yet (Mono refuses BeginInvoke on a control without one).
            this.BeginInvoke(new SetLableImage(this.SetImage));

            string systemStrategyDir = Application.StartupPath + DesignView.Util.Strings.TempFilePath + "SystemStrategy";
            string systemStrategyZipPath = Application.StartupPath + DesignView.Util.Strings.TempFilePath + "SystemStrategy.zip";
            // The web service timeout is raised for the upload below. The old value is kept so the
            // finally block can restore it on every exit path.
            var oldTimeOut = WebServices.Instance.MainInterface.Timeout;
            try
            {
                SetInfo("正在获取系统策略信息。");
                #region 拷贝策略文件和系统Lua文件，以及拷贝UIxml时所需要的目录

                // Leftovers from an earlier run are removed so that stale files cannot end up in
                // the new archive.
                if (Directory.Exists(systemStrategyDir))
                {
                    CommonFunction.DeleteDirectoryWithReadOnlyFile(systemStrategyDir);
                }

                Directory.CreateDirectory(systemStrategyDir);

                string sysStrategyDir = systemStrategyDir + "\\sysss";
                string systemDir = systemStrategyDir + "\\system";
                string uiXmlsDir = systemStrategyDir + "\\sysss\\UIXmlFiles";
                string sourceUiXmlsDir = Application.StartupPath + DesignView.Util.Strings.sysssPath + "UIXmlFiles";
                // TrimEnd is needed because Path.GetFileName of a path ending in a separator
                // returns an empty string. For "X\Y\" it gives "Y", so the BackTest copy keeps its
                // own folder name inside the staging folder.
                string desBackTest = systemStrategyDir + "\\" + Path.GetFileName(DesignView.Util.Strings.BackTest.TrimEnd('\\'));

                Directory.CreateDirectory(sysStrategyDir);
                Directory.CreateDirectory(systemDir);
                Directory.CreateDirectory(desBackTest);

                // The UIXmlFiles target is created only when the source exists. The later copy is
                // guarded the same way.
                if (Directory.Exists(sourceUiXmlsDir))
                {
                    Directory.CreateDirectory(uiXmlsDir);
                }

                string systemStrategyConfigPath = Application.StartupPath + DesignView.Util.Strings.SysStrategyConfigPath;
                var sm = new StrategyManager();

                //11-5-26 下面的代码是要拷贝策略文件，也就是系统策略。，该目录上层目录下所有Lua文件。
                var systemStrategyList = sm.GetSystemStrategys(systemStrategyConfigPath);
                foreach (var s in systemStrategyList)
                {
                    // The whole folder holding each strategy file is copied into sysss, named
                    // after the file without its extension. For example, a FullPath of
                    // C:\a\Foo\Foo.xml is copied to sysss\Foo.
                    if (!s.IsNUll && !String.IsNullOrEmpty(s.FullPath))
                    {
                        string oldDir = Path.GetDirectoryName(s.FullPath);
                        if (Directory.Exists(oldDir))
                        {
                            var dirName = Path.GetFileNameWithoutExtension(s.FullPath);
                            var newDir = sysStrategyDir + "\\" + dirName;
                            SetInfo("正在拷贝系统策略" + s.StrategyName + ":从目录" + oldDir + "向目录" + newDir + "拷贝文件。");
                            CopyDirectory(oldDir, newDir);
                        }
                    }
                }
                if (Directory.Exists(sourceUiXmlsDir))
                {
                    CopyDirectory(sourceUiXmlsDir, uiXmlsDir);
                }

                SetInfo("正在复制BackTest目录下的策略");
                // CopyDirectory returns quietly when a source folder is missing. In that case the
                // pre-created desBackTest or system folder simply stays empty in the archive.
                CopyDirectory(Application.StartupPath + DesignView.Util.Strings.BackTest, desBackTest);

                SetInfo("正在复制系统Lua文件信息。");
                CopyDirectory(Application.StartupPath + DesignView.Util.Strings.SystemModeLuaPath, systemDir);

                #endregion 拷贝策略文件和系统Lua文件，以及拷贝UIxml时所需要的目录

                // The new version is written into the live configuration file before that file is
                // copied into the staging folder, so the uploaded XML already carries the new
                // number. A failure here goes to the outer catch.
                bool update = sm.UpdateSystemStrategyVersion(systemStrategyConfigPath, version);
                if (!update)
                {
                    log.Error("修改系统策略版本信息失败。");
                    throw new Exception("修改系统策略版本信息失败。");
                }

                var systemXmlTempPath = systemStrategyDir + "\\SystemStrategy.xml";
                File.Copy(systemStrategyConfigPath, systemXmlTempPath, true);

                #region 对系统策略加密

                // Encryption works only on the staged copies under sysss, never on the source
                // strategy folders.
                if (GlobalVariables.CanOperatorSystemStrategy)
                {
                    string xmlPath = string.Empty;
                    //对于隐藏策略要进行加密
                    SetInfo("正在加密策略...");
                    var doc = new XmlDocument();
                    doc.Load(systemXmlTempPath);
                    // Each entry that GetHideStrategyList adds to list is treated as a path
                    // relative to the staged sysss folder.
                    var nl = doc.SelectNodes("InvestmentDatabase/Strategys");

                    List<string> list = new List<string>();
                    foreach (XmlNode node in nl)
                    {
                        SMUtility.Tools.GetHideStrategyList(node, false, ref list);
                    }
                    if (list.Count > 0)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            xmlPath = sysStrategyDir + "\\" + list[i];
                            //获取加密环境（拆分返回值，0位置上存放加密环境，1位置置是否需要加密环境，2位置置是LUA文件，3位置置是XML文件，4位置置是否隐藏策略）
                            string pwdXmlLuaEnv = SMUtility.Tools.GetPwdXmlLuaEnvFromGds(xmlPath);
                            // Fields 2 and 3 are file names resolved against the folder of
                            // xmlPath, so the Lua and XML files encrypted below must sit beside
                            // that strategy file.
                            string env = pwdXmlLuaEnv.Split(':')[0];
                            string isEncode = pwdXmlLuaEnv.Split(':')[1];
                            string luaPath = Path.GetDirectoryName(xmlPath) + "\\" + pwdXmlLuaEnv.Split(':')[2];
                            string xmlTempPath = Path.GetDirectoryName(xmlPath) + "\\" + pwdXmlLuaEnv.Split(':')[3];
                            string isSecert = pwdXmlLuaEnv.Split(':')[4];

                            // Only entries whose field 1 is "0" are encrypted. Any other value
                            // leaves the files untouched.
                            if (isEncode == "0")
                            {
                                //如果是加密策略但没有选加密环境就弹出提示
                                if (isSecert == "0")
                                {
                                    string s1 = "隐藏策略【" + Path.GetFileNameWithoutExtension(pwdXmlLuaEnv.Split(':')[2]) + "】中没有环境!\n请右击该策略选择“查看详细信息”增加环境\n选择“确定”继续加密提交，选择“取消”放弃提交！";
                                    var answer = MessageBox.Show(s1, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2);
                                    // Cancel is the default button. Choosing it aborts the whole
                                    // submission through the outer catch, which shows this
                                    // message. Choosing OK encrypts with whatever env holds.
                                    if (answer == DialogResult.Cancel)
                                    {
                                        throw new Exception("未提交系统策略库，原因是隐藏策略【" + Path.GetFileNameWithoutExtension(pwdXmlLuaEnv.Split(':')[2]) + "】中没有配置环境");
                                    }
                                }

                                try
                                {
                                    // Each file's text is replaced in place by its AES Base64 form
                                    // keyed by env. The Lua file is done first, then the XML file,
                                    // and then the strategy file's Encode attribute is set to "1".
                                    // An error in any step is rethrown with a prefixed message for
                                    // the outer catch.
                                    SMUtility.Tools.SaveTxtFileContentWithEncoding(StrategyStudio.Common.CommonFunction.AESBase64Encrypt(SMUtility.Tools.GetTxtFileContent(
                                         luaPath), env), luaPath);
                                    SMUtility.Tools.SaveTxtFileContentWithEncoding(StrategyStudio.Common.CommonFunction.AESBase64Encrypt(SMUtility.Tools.GetTxtFileContent(
                                         xmlTempPath), env), xmlTempPath);
                                    SMUtility.Tools.UpdateEncodeStrategy(xmlPath, "DtsProject/Strategy", "Encode", "1");
                                }
                                catch (Exception ex)
                                {
                                    throw new Exception("加密过程中发生异常!" + ex.Message);
                                }
                            }
                        }
                    }
                }

                #endregion 对系统策略加密

                // Any archive left at the target path is deleted first, so the zip that is read
                // back is the one written by this run.
                if (File.Exists(systemStrategyZipPath))
                {
                    File.Delete(systemStrategyZipPath);
                }

                var zip = new ZipHelper();
                SetInfo("正在压缩系统策略文件。");
                zip.ZipFileDictory(systemStrategyDir, systemStrategyZipPath, String.Empty);
                Thread.Sleep(1000);

                SetInfo("开始提交策略。");
                // The whole archive is read into memory and sent in a single call together with
                // the version.
                var buffer = File.ReadAllBytes(systemStrategyZipPath);
                //网速不好要改这个。
                WebServices.Instance.MainInterface.Timeout = 300000;
                bool isSucceed = WebServices.Instance.MainInterface.SystemStrategyUpload(buffer, version);

                if (isSucceed)
                {
                    MessageBox.Show("向服务器提交策略成功。", "提交成功", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    // The worker thread cannot close the form directly, so Close is queued onto
                    // the UI thread.
                    this.BeginInvoke(new CloseForm(this.Close));
                }
                else
                {
                    SetInfo("提交系统策略失败。");
                    MessageBox.Show("提交系统策略失败。", "提交失败", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
            catch (ThreadAbortException)
            {
                log.Info("用户终止提交系统策略库。");
            }
            catch (Exception ex)
            {
                log.Error(ex);
                SetInfo("提交系统策略失败，具体信息如下：\n" + ex.Message);
                MessageBox.Show("提交系统策略失败，具体信息如下：\n" + ex.Message, "提交失败", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // Cleanup runs after success, failure and user abort alike, so no staging folder
                // or zip survives a run.
                WebServices.Instance.MainInterface.Timeout = oldTimeOut;
                if (Directory.Exists(systemStrategyDir))
                {
                    CommonFunction.DeleteDirectoryWithReadOnlyFile(systemStrategyDir);
                }

                if (File.Exists(systemStrategyZipPath))
                {
                    File.Delete(systemStrategyZipPath);
                }

                SetOperateEnable(true);
            }
        }

        /// <summary>
        /// 从一个目录拷贝到另一个目录去。
        /// </summary>
        /// <param name="sourceDirName">string,源目标。</param>
        /// <param name="destDirName">string,目标目录。</param>
        private void CopyDirectory(string sourceDirName, string destDirName)
        {
            var dir = new DirectoryInfo(sourceDirName);
            var destDir = new DirectoryInfo(destDirName);
            // A destination inside the source, compared case-insensitively, would make the
            // recursive copy walk into its own output. Such a destination is rejected before
            // anything is created.
            if (destDir.FullName.StartsWith(dir.FullName, StringComparison.CurrentCultureIgnoreCase))
            {
                throw new Exception("父目录不能拷贝到子目录！");
            }

            if (!dir.Exists)
            {
                return;
            }

            if (!destDir.Exists)
            {
                destDir.Create();
            }

            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                SetInfo("正在文件" + file.Name + ":从目录" + file.FullName + "向目录" + destDir.FullName + "\\" + file.Name + "拷贝文件。");
                // Existing files at the destination are overwritten.
                File.Copy(file.FullName, destDir.FullName + "\\" + file.Name, true);
            }

            DirectoryInfo[] dis = dir.GetDirectories();
            foreach (DirectoryInfo di in dis)
            {
                // Subfolders are copied recursively after the files, each into a child of destDir
                // with the same name.
                CopyDirectory(di.FullName, destDir.FullName + "\\" + di.Name);
            }
        }

        /// <summary>
        /// 窗体加载。
        /// </summary>
        private void UploadSystemStrategy_Load(object sender, EventArgs e)
        {
            try
            {
                var version = WebServices.Instance.MainInterface.SystemStrategyGetLastVersionID();
                if (String.IsNullOrEmpty(version))
                {
                    version = "1.0.0.0";
                }
                else
                {
                    var split = version.Split('.');
                    if (split.Length != 4)
                    {
                        version = "1.0.0.0";
                    }
                }

                lblHistoryVersion.Text = version;
                var split1 = version.Split('.');
                int i;
                Int32.TryParse(split1[split1.Length - 1], out i);
                i++;

                split1[split1.Length - 1] = i.ToString();
                var sbnew = new StringBuilder();
                for (int z = 0; z < split1.Length; z++)
                {
                    sbnew.Append(split1[z]);
                    sbnew.Append(".");
                }
                version = sbnew.ToString();

                // The loop appends a dot after every part, and Trim removes the trailing one.
                txtVersion.Text = version.Trim('.');
            }
            catch (Exception ex)
            {
                log.Error(ex);
                SetInfo("获取服务器系统策略库版本号失败，无法提交系统策略库，请联系管理员！");
                // This runs on the UI thread during Load, so the panel is shown and the height
                // adjusted directly rather than through SetGBMainVisible. With the image cleared
                // and Submit disabled, the dialog can only be cancelled.
                gbMain.Visible = true;
                this.Height += gbMain.Height;
                label1.Image = null;
                btnSubmit.Enabled = false;
            }
        }

        /// <summary>
        /// 提交系统策略系统。
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            var v = txtVersion.Text.Trim();
            if (string.IsNullOrEmpty(v))
            {
                MessageBox.Show("请输入要提交系统策略库的版本号!", "版本号不能为空", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            // The checks run in order: empty, well-formed, then newer than the server version
            // shown in lblHistoryVersion. Only the last check happens after the controls are
            // disabled, so it re-enables them itself.
            if (!CommonFunction.IsLegalVersion(v))
            {
                MessageBox.Show("输入的版本号不合法，请输入合法的版本号，如1.0.0.0。", "版本号不合法", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }
            try
            {
                SetOperateEnable(false);
                Cursor = Cursors.WaitCursor;

                if (!CommonFunction.IsLastestVersion(lblHistoryVersion.Text, v))
                {
                    MessageBox.Show("新版本号必须大于旧版本号。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    SetOperateEnable(true);
                    return;
                }

                // A new thread is created only when there is none or the previous one has
                // finished. The version string is passed to UploadFile as its argument.
                if (thread == null || !thread.IsAlive)
                {
                    thread = new Thread(this.UploadFile) { IsBackground = true };
                }

                thread.Start(v);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            finally
            {
                // The wait cursor lasts only for the validation above. The upload continues in the
                // background, and UploadFile's finally re-enables the controls.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 退出系统。
        /// </summary>
        private void btnCancle_Click(object sender, EventArgs e)
        {
            if (thread != null && thread.IsAlive)
            {
                // No is the default answer. Declining leaves both the upload and the dialog
                // running.
                if (MessageBox.Show("正在提交系统策略库，是否确定退出？\n强制退出会导致提交系统策略库失败。", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return;
                }

                // Abort raises ThreadAbortException inside UploadFile. Close follows at once, so
                // the worker's later UI updates are skipped by their IsDisposed checks.
                thread.Abort();
            }

            this.Close();
        }
    }
}
