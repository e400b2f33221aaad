using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using log4net;
using System.Data;
using System.Reflection;
using System.Net;
using LuaFrameWork.SystemFile;
using LuaFrameWork;
using System.Diagnostics;
namespace ObdaNor
{
    #region 静默下载主类
    /// <summary>
    /// All members are static, so the server list, the log dictionary and the update state are
    /// shared by every caller in the process.
    /// </summary>
    class SilentDownload
    {
        /// <summary>
        /// Written into TmpZip before any patch file is downloaded. Its presence there on the next
        /// call of UpdateVersion selects the install pass instead of the download pass, and
        /// deleting TmpZip after a failed download removes it again.
        /// </summary>
        public const string DOWNLOAD_RECORD_FILENAME = "DownloadRecord.xml";
        public const string LOCAL_backDir_DIRNAME = "backDir";
        public const string LOCAL_TmpZip_DIRNAME = "TmpZip";
        
        /// <summary>
        /// Read twice. The local copy under the startup folder holds the installed version, and the
        /// copy unzipped from ClientConfig.xml.zip into TmpZip holds the server's version, both at
        /// the LOCAL_VERSION path.
        /// </summary>
        public const string CLIENTCONFIG_FILENAME = "ClientConfig.xml";
        public const string CLIENTCONFIG_FILENAME_ZIP = "ClientConfig.xml.zip";
        //本次下载的版本 
        public const string LOCAL_VERSION = "SOHS/Version";
        //补丁下载加密文件
        public const string FILEENCRYPTKEY_FILENAME_ZIP = "FileEncrypt.key.zip";
        /// <summary>
        /// Name of the unzipped table of server file hashes. It is read as a DataSet whose first
        /// table needs fileName and encryptStr columns for GetNeedUpdateFileList.
        /// </summary>
        public const string FILEENCRYPTKEY_FILENAME = "FileEncrypt.key";
        private const string ZIP_EXTENSION = ".zip";
        //所执行的批处理命令
        public const string BAT_FILENAME = "DLAction.bat";
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        //所有服务器地址
        public static ArrayList downloadInfoBeanList = new ArrayList();
        /// <summary>
        /// Maps each log message to the time it was recorded. Reusing a message only updates its
        /// time, which is why some keys have DateTime.Now.Ticks appended to keep repeated events
        /// apart.
        /// </summary>
        public static Dictionary<string,DateTime> updateLogDir = new Dictionary<string,DateTime>();
        //更新状态
        public static UpdateState updateState = UpdateState.BeginDownload;

        #region 根据下载的文件进行客户端版本更新
        /// <summary>
        ///  根据下载的文件进行客户端版本更新
        /// </summary>
        public static void UpdateVersion()
        {
            //检查更新记录文件夹的是否存在DownloadRecord.xml,存在则表示文件已经下载完成
            if (System.IO.File.Exists(Path.Combine(Path.Combine(System.Windows.Forms.Application.StartupPath, LOCAL_TmpZip_DIRNAME), DOWNLOAD_RECORD_FILENAME)))
            {
                // Install pass: the manifest left by an earlier download pass is present, so the
                // downloaded files are checked and installed.
                updateLogDir["开始检查下载记录文件" + DOWNLOAD_RECORD_FILENAME] = DateTime.Now;
                //存放更新文件的XMLDocument类
                XmlDocument xmlDoc = GetXmlDocument(Path.Combine(System.Windows.Forms.Application.StartupPath, LOCAL_TmpZip_DIRNAME), DOWNLOAD_RECORD_FILENAME);
                // Each DownloadFile node carries a FileName attribute, a path relative to the
                // startup folder, and an EncryptStr attribute with the expected MD5. The same node
                // list drives checking, backup, replacement and restore.
                XmlNodeList xmlNodeList = xmlDoc.SelectNodes("DownloadFiles/DownloadFile");
                //检查DownloadRecord.xml文件是否下载完整和正确 
                //zip文件是否都在TmpZip文件价中,验证文件下载完整
                if (CheckDownloadRecord(Path.Combine(System.Windows.Forms.Application.StartupPath, LOCAL_TmpZip_DIRNAME), DOWNLOAD_RECORD_FILENAME, xmlNodeList))
                {
                    updateLogDir["检查下载记录文件成功，准备升级"] = DateTime.Now;
                    //备份当前文件，如果目录不存在先创建该目录
                    if (BackUpFile(xmlNodeList))
                    {
                        updateLogDir["备份文件成功"] = DateTime.Now;
                        //替换备份的文件
                        if (ReplaceFile(xmlNodeList))
                        {
                            updateLogDir["更新替换文件成功"] = DateTime.Now;
                            //执行命令
                            if (ExecuteBatFile())
                            {
                                updateLogDir["Bat文件执行成功"] = DateTime.Now;
                                //更改本地版本号
                                if (UpdateLocalVersion())
                                {
                                    updateLogDir["成功升级为最新版本"] = DateTime.Now;
                                }
                                else
                                {
                                    updateLogDir["更新本地版本号失败"] = DateTime.Now;
                                    // Files were already replaced and the batch already ran, so
                                    // the backed-up originals are put back; RestoreFile only
                                    // touches the listed files.
                                    if (!RestoreFile(xmlNodeList))
                                    {
                                        updateLogDir["还原文件失败"] = DateTime.Now;
                                        MessageBox.Show("还原文件失败，请联系管理员", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    }
                                }
                            }
                            else
                            {
                                updateLogDir["Bat文件执行失败"] = DateTime.Now;
                                if (!RestoreFile(xmlNodeList))
                                {
                                    updateLogDir["还原文件失败"] = DateTime.Now;
                                    MessageBox.Show("还原文件失败，请联系管理员", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                        }
                        else
                        {
                            updateLogDir["更新替换文件失败，开始还原文件"] = DateTime.Now;
                            // Replacement stops at the first failure, so some listed files may
                            // already be new. RestoreFile puts back every file that has a copy in
                            // backDir.
                            if (!RestoreFile(xmlNodeList))
                            {
                                updateLogDir["还原文件失败"] = DateTime.Now;
                                MessageBox.Show("还原文件失败，请联系管理员", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                        }
                    }
                    else
                    {
                        // Nothing has been replaced yet at this point, so no restore is attempted.
                        updateLogDir["备份文件失败"] = DateTime.Now;
                    }
                }
                else
                {
                    updateLogDir["检查下载记录文件DownloadRecord.xml未通过"] = DateTime.Now;
                }
                //删除为更新客户端创建的临时文件夹
                if (Directory.Exists(Application.StartupPath + "\\TmpZip"))
                {
                    // TmpZip, including the manifest, is removed whatever the outcome. After a
                    // failed install, the next call therefore runs a fresh download pass rather
                    // than retrying the same files; backDir is kept in this pass.
                    Directory.Delete(Application.StartupPath + "\\TmpZip", true);
                }
            }
            else
            {
                // Download pass: no manifest exists yet.
                updateLogDir["准备开始下载最新版本文件"] = DateTime.Now;
                if (downloadInfoBeanList.Count != 0)
                {
                    //服务器列表为downloadInfoBeanList
                    DownloadInfoBean downloadInfoBean = GetRandomDownloadInfoBean(downloadInfoBeanList.Count);
                    //从config中获取配置文件ClientConfig.xml文件放在目录TmpZip，重命名XXX【XXX.zip  下载完成可以从Zip文件中得到文件】
                    //获取远程版本号
                    string serviceVersion = GetServiceVersion(Path.Combine(Application.StartupPath, LOCAL_TmpZip_DIRNAME), CLIENTCONFIG_FILENAME_ZIP, CLIENTCONFIG_FILENAME, ref downloadInfoBean);
                    //获取本地版本
                    string localVersion = GetVersionFromXml(Application.StartupPath, CLIENTCONFIG_FILENAME, LOCAL_VERSION);
                    updateLogDir[string.Format("本地版本：{0}", localVersion)] = DateTime.Now;
                    // The server version is empty when every server failed, when its zip could not
                    // be unpacked, or when the node is missing. The local one is empty when the
                    // local config lacks SOHS/Version.
                    if (serviceVersion != string.Empty && localVersion != string.Empty)
                    {
                        // Both versions are split into dot-separated parts; IsNeedUpdate only
                        // compares versions with exactly five parts.
                        string[] localArray = localVersion.Split('.');
                        //比较本地版本号和服务器版本号
                        bool isUpdate = IsNeedUpdate(localArray, serviceVersion.Split('.'));
                        if (isUpdate)     //若本地版本号小于服务器版本号，则版本需要更新
                        {
                            //下载补丁对应的加密文件
                            DataTable serverFileTable = GetServerEncryptFile(Path.Combine(Application.StartupPath, LOCAL_TmpZip_DIRNAME), FILEENCRYPTKEY_FILENAME_ZIP, FILEENCRYPTKEY_FILENAME, ref downloadInfoBean);
                            //比较下载的加密文件和本地文件，获取需要下载的补丁文件的集合
                            List<FileEncrypt> needUpdateFileList = GetNeedUpdateFileList(serverFileTable);
                            if (needUpdateFileList.Count != 0)
                            {
                                //创建下载补丁的列表文件
                                CreateDownLoadRecordXML(Path.Combine(Application.StartupPath, LOCAL_TmpZip_DIRNAME) + "//" + DOWNLOAD_RECORD_FILENAME, needUpdateFileList, serviceVersion);
                                //下载所需要的文件
                                isUpdate = DownLoadNeedUpdateFile(Path.Combine(Application.StartupPath, LOCAL_TmpZip_DIRNAME), ref downloadInfoBean, needUpdateFileList, 0);
                                // DownLoadNeedUpdateFile removes each entry as it downloads, so
                                // after success the list is empty. The manifest written above
                                // still names every file.
                                if (isUpdate)
                                {
                                    updateLogDir["完成下载升级文件"] = DateTime.Now;
                                }
                                else
                                {
                                    updateLogDir["下载文件失败"] = DateTime.Now;
                                    // Deleting TmpZip also removes the manifest, so a partial
                                    // download is never installed and the next call starts a new
                                    // download pass.
                                    if (Directory.Exists(Application.StartupPath + "\\TmpZip"))
                                    {
                                        Directory.Delete(Application.StartupPath + "\\TmpZip", true);
                                    }
                                }
                            }
                            else
                            {
                                updateLogDir["要更新的文件已经是最新版本"] = DateTime.Now;
                            }
                        }
                        else
                        {
                            updateLogDir["已经是最新版本"] = DateTime.Now;
                        }
                    }
                    else
                    {
                        updateLogDir["获取本地和服务器版本失败"] = DateTime.Now;
                    }
                }
                else
                {
                    updateLogDir["没有找到可升级的服务器"] = DateTime.Now;
                }
                // The backDir copies from the previous install pass are discarded once a download
                // pass has run.
                if (Directory.Exists(Application.StartupPath + "\\backDir"))
                {
                    Directory.Delete(Application.StartupPath + "\\backDir", true);

                }

            }
            // Both passes end by writing the collected messages to the day's log file.
            WriteLog();
        }

        /// <summary>
        /// Uses one file per day under Logs in the startup folder, named from
        /// DateTime.Today.ToLongDateString(), so the name follows the machine's date format. A file
        /// that exists is appended to; otherwise it is created.
        /// </summary>
        public static void WriteLog()
        {
            string resultlogPath = string.Format("UpdateLog_{0}.log", DateTime.Today.ToLongDateString());
            //如果目录不存在创建目录
            if (!Directory.Exists(Application.StartupPath + "\\Logs\\" + resultlogPath))
            {
                // Creates the Logs folder, not the log file. The surrounding check tests the full
                // log file path as a directory, so this block runs whenever no folder has that
                // exact name.
                Directory.CreateDirectory(Path.GetDirectoryName(Application.StartupPath + "\\Logs\\" + resultlogPath));
                if (!File.Exists(Application.StartupPath + "\\Logs\\" + resultlogPath))
                {
                    CreateOrAppendLog(Application.StartupPath + "\\Logs\\" + resultlogPath, FileMode.Create);
                }
                else
                {
                    CreateOrAppendLog(Application.StartupPath + "\\Logs\\" + resultlogPath, FileMode.Append);
                }

            }
        }
        /// <summary>
        /// Writes a start marker, one line per dictionary entry as the message followed by its long
        /// time in brackets, an end marker and a blank line. With Append, each pass adds a new
        /// block to the day's file.
        /// </summary>
        private static void CreateOrAppendLog(string localPath, FileMode mode)
        {
            // FileMode.Create truncates an existing file and FileMode.Append starts at its end;
            // WriteLog picks between them by whether the file exists.
            FileStream fWrite = new FileStream(localPath, mode);
            StreamWriter sWriter = new StreamWriter(fWrite);

            sWriter.WriteLine("----------------------日志开始--------------------------");

            foreach (KeyValuePair<string,DateTime> entry in updateLogDir)
            {
                sWriter.WriteLine(entry.Key + " [" + entry.Value.ToLongTimeString() + "]");
            }
            sWriter.WriteLine("----------------------日志结束--------------------------");
            sWriter.WriteLine("");
            // Closing the writer flushes its buffered text before the underlying stream is closed.
            sWriter.Close();
            fWrite.Close();
        }
        /// <summary>
        /// 执行批处理文件
        /// </summary>
        /// <returns></returns>
        public static bool ExecuteBatFile()
        {
            // A missing batch file counts as success, so the update still proceeds to the version
            // write.
            if (File.Exists(Application.StartupPath + "\\TmpZip\\" + BAT_FILENAME))
            {
                try
                {
                    Process cmd = new Process();
                    // With UseShellExecute false and no window, the batch runs hidden, and
                    // WaitForExit blocks the update until the script ends.
                    cmd.StartInfo.UseShellExecute = false;
                    cmd.StartInfo.FileName = Application.StartupPath + "\\TmpZip\\" + BAT_FILENAME;
                    cmd.StartInfo.CreateNoWindow = true; //无显示窗口
                    cmd.Start();
                    cmd.WaitForExit();
                    cmd.Close();
                    // Deleted after it runs so it is not run again. Only an exception from
                    // starting, waiting or deleting makes this method return false; the script's
                    // exit code is not read.
                    File.Delete(Application.StartupPath + "\\TmpZip\\" + BAT_FILENAME);

                }
                catch (Exception ex)
                {
                    updateLogDir[string.Format("bat文件执行错误!Error:{0}", ex.Message)] = DateTime.Now;
                    log.Info(string.Format("bat文件执行错误!Error:{0}", ex.Message));
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Copies the Version element of the manifest into the SOHS/Version node of the local
        /// ClientConfig.xml and saves it. It returns false, leaving the config unchanged, when
        /// either node is missing.
        /// </summary>
        public static bool UpdateLocalVersion()
        {
            //获取下载补丁清单文件里，版本号
            XmlDocument doc = GetXmlDocument(Application.StartupPath + "\\TmpZip", DOWNLOAD_RECORD_FILENAME);
            XmlNode download = doc.SelectSingleNode("DownloadFiles/Version");
            if (download != null)
            {
                XmlDocument clientDoc = GetXmlDocument(Application.StartupPath, CLIENTCONFIG_FILENAME);
                XmlNode clientVersion = clientDoc.SelectSingleNode(LOCAL_VERSION);
                if (clientVersion != null)
                {
                    clientVersion.InnerText = download.InnerText;
                    clientDoc.Save(Path.Combine(Application.StartupPath, CLIENTCONFIG_FILENAME));
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 还原文件
        /// </summary>
        /// <param name="xmlNodeList"></param>
        /// <returns></returns>
        public static bool RestoreFile(XmlNodeList xmlNodeList)
        {
            // For each listed file with a copy in backDir, File.Replace moves that copy back over
            // the installed file and keeps the replaced file as a .bak under
            // backDir\RestoreBackup. Files without a backup copy, such as ones new in this update,
            // are left as installed.
            foreach (XmlNode node in xmlNodeList)
            {
                //如果目录不存在创建目录 
                if (!Directory.Exists(Path.GetDirectoryName(Application.StartupPath + "\\backDir\\RestoreBackup\\" + node.Attributes["FileName"].Value)))
                {
                    // RestoreBackup mirrors the relative path, so its subfolder must exist before
                    // File.Replace writes the .bak there.
                    Directory.CreateDirectory(Path.GetDirectoryName(Application.StartupPath + "\\backDir\\RestoreBackup\\" + node.Attributes["FileName"].Value));
                }
                try
                {
                    if (File.Exists(Application.StartupPath + "\\backDir\\" + node.Attributes["FileName"].Value))
                    {
                        File.Replace(Application.StartupPath + "\\backDir\\" + node.Attributes["FileName"].Value,
                                                             Application.StartupPath + "\\" + node.Attributes["FileName"].Value,
                                                             Application.StartupPath + "\\backDir\\RestoreBackup\\" + node.Attributes["FileName"].Value + ".bak");
                    }

                }
                catch (Exception)
                {
                    // The first failure stops the loop, so later files keep their new versions.
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 创建需要更新的xml清单文件
        /// </summary>
        /// <param name="localPath"></param>
        /// <param name="needUpdateFileList"></param>
        /// <param name="version"></param>
        public static void CreateDownLoadRecordXML(string localPath, List<FileEncrypt> needUpdateFileList, string version)
        {
            try
            {
                // The file is created, or truncated, and closed before the document is built; Save
                // below writes the full content to the same path.
                FileStream fileStream = new FileStream(localPath, FileMode.Create);
                fileStream.Close();
                fileStream.Dispose();

                //根据规定的格式生成xml
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                // This layout is read back by UpdateVersion, CheckDownloadRecord and
                // UpdateLocalVersion: root DownloadFiles, one Version child, then one DownloadFile
                // per file with FileName and EncryptStr attributes.
                XmlElement root = xmlDoc.CreateElement("DownloadFiles");
                xmlDoc.AppendChild(root);

                XmlElement fileVersion = xmlDoc.CreateElement("Version");//版本号
                fileVersion.InnerText = version;
                root.AppendChild(fileVersion);

                XmlElement element;
                //创建NeedUpdatefiles
                foreach (FileEncrypt needUpdateFile in needUpdateFileList)
                {
                    // Entries keep list order, and the batch entry comes last because
                    // GetNeedUpdateFileList appends it after its loop.
                    element = xmlDoc.CreateElement("DownloadFile");
                    element.SetAttribute("FileName", needUpdateFile.fileName);
                    element.SetAttribute("EncryptStr", needUpdateFile.encryptStr);
                    root.AppendChild(element);
                }
                xmlDoc.Save(localPath);
            }
            catch (Exception)
            {
                // The failure is only logged. UpdateVersion goes on to download anyway, since this
                // method returns nothing.
                updateLogDir["创建DownloadRecord.xml失败"] = DateTime.Now;
                return;
            }
            updateLogDir["创建DownloadRecord.xml成功"] = DateTime.Now;
            
        }
        /// <summary>
        /// 下载更新文件，从上一次所下载的服务器中进行获取
        /// </summary>
        /// <param name="localDownloadPath"></param>
        /// <param name="bean"></param>
        /// <param name="needUpdateFileList"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static bool DownLoadNeedUpdateFile(string localDownloadPath, ref DownloadInfoBean bean, List<FileEncrypt> needUpdateFileList, int index)
        {
            // Downloads the entry's name plus .zip into TmpZip through the current server, keeping
            // the relative path. For [a, b, DLAction.bat] at index 0, it downloads a and leaves
            // [b, DLAction.bat], then does b, then the batch, and returns true once the list is
            // empty. A failure returns false at once without switching servers.
            if (DownLoadFile(localDownloadPath, needUpdateFileList[index].fileName + ZIP_EXTENSION, ref bean))
            {
                //已经下载
                updateState = UpdateState.Downloading;
                updateLogDir[string.Format("下载{0}文件成功",needUpdateFileList[index].fileName)]= DateTime.Now;
                
                needUpdateFileList.Remove(needUpdateFileList[index]);
                // Removal shifts later entries down, so the same index now points at the next
                // file.
                if (index < needUpdateFileList.Count)
                {
                    return DownLoadNeedUpdateFile(localDownloadPath, ref bean, needUpdateFileList, index);
                }
            }
            else
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns the first table of the server's hash file, or null when no server delivers it,
        /// the zip cannot be unpacked, the file has no table or any exception occurs.
        /// </summary>
        public static DataTable GetServerEncryptFile(string localDownloadPath, string downloadFileName, string unZipFileName, ref DownloadInfoBean bean)
        {
            try
            {
                DataTable encypDataTable = null;
                // The download uses the FILEENCRYPTKEY_FILENAME_ZIP constant while unzip and read
                // use the parameters; UpdateVersion passes the same names for both.
                if (DownLoadFile(localDownloadPath, FILEENCRYPTKEY_FILENAME_ZIP, ref bean))
                {
                    updateLogDir["下载FileEncrypt.key.zip文件成功"] = DateTime.Now;
                    // Unpacks into the same TmpZip folder, so the key file sits next to its zip.
                    if (LogoTools.UnZipFiles(localDownloadPath + "\\" + downloadFileName, localDownloadPath, null, true))
                    {
                        DataSet ds = new DataSet();
                        //读取并且验证安全问题
                        XmlReaderSettings settings = new XmlReaderSettings();
                        // DTDs are rejected and no resolver is set, so no external entities are
                        // loaded while the file is read.
                        settings.DtdProcessing = DtdProcessing.Prohibit;
                        settings.XmlResolver = null;
                        using (XmlReader reader = XmlReader.Create(localDownloadPath + "\\" + unZipFileName, settings))
                        {
                            // ReadSchema applies an inline schema when the file carries one, which
                            // sets the table's column types.
                            ds.ReadXml(reader, XmlReadMode.ReadSchema);
                        }
                        if (ds.Tables.Count > 0)
                        {
                            encypDataTable = ds.Tables[0];
                            return encypDataTable;
                        }
                      
                    }
                    else
                    {
                        updateLogDir["解压FileEncrypt.key.zip失败"] = DateTime.Now;
                    }
                }
                else
                {
                    updateLogDir[string.Format("下载文件{0}失败" + DateTime.Now.Ticks, unZipFileName)] = DateTime.Now;
                    
                    // The failing server is dropped from the shared list for the rest of the
                    // process, and a random remaining one is tried by recursion. The ref parameter
                    // hands the new server back for later downloads. With three servers all
                    // failing, there are three attempts ending with an empty list and null.
                    downloadInfoBeanList.Remove(bean);
                    bean = GetRandomDownloadInfoBean(downloadInfoBeanList.Count);
                    if (downloadInfoBeanList.Count != 0 && bean != null)
                    {
                        updateLogDir[string.Format("尝试切换服务器：{0}",bean.NewVersionPath)] = DateTime.Now;
                        return GetServerEncryptFile(localDownloadPath, downloadFileName, unZipFileName, ref bean);
                    }
                }
                return encypDataTable;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// 获得hlogo配置文件中的版本号
        /// </summary>
        /// <param name="locaPath">本地路径</param>
        /// <param name="fileName">文件名</param>
        /// <param name="nodeName">路径</param>
        /// <returns>空字符串为没有找到节点</returns>
        public static string GetVersionFromXml(string locaPath, string fileName, string nodeName)
        {
            // Returns the inner text of the first node matching the XPath, or an empty string when
            // none matches. A missing or malformed file throws from GetXmlDocument instead.
            XmlDocument doc = GetXmlDocument(locaPath, fileName);
            XmlNodeList nodeList = doc.SelectNodes(nodeName);
            string resultValue = string.Empty;
            if (nodeList.Count > 0)
            {
                resultValue = nodeList[0].InnerText;
            }
            return resultValue;

        }
        /// <summary>
        /// Loads the file at localPath combined with the file name and returns the parsed document.
        /// </summary>
        public static XmlDocument GetXmlDocument(string localPath, string xmlFileName)
        {

            XmlDocument doc = new XmlDocument();
            // With no resolver, external resources referenced by the document are not fetched
            // during load.
            doc.XmlResolver = null;
            try
            {
                doc.Load(Path.Combine(localPath, xmlFileName));
            }
            catch
            {
                // The catch only rethrows with throw;, so load errors reach the caller with their
                // original stack trace.
                throw;
            }
            return doc;
        }
        /// <summary>
        /// 随机获得服务器列表中的一个服务器地址
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public static DownloadInfoBean GetRandomDownloadInfoBean(int count)
        {
            // A new Random is made per call, and the index comes from the list's current count.
            // Next(0, 0) returns 0, so an empty list falls through to the null branch.
            Random rd = new Random();
            int randomPosition = rd.Next(0, downloadInfoBeanList.Count);
            if (downloadInfoBeanList.Count != 0)
            {
                DownloadInfoBean bean = downloadInfoBeanList[randomPosition] as DownloadInfoBean;
                updateLogDir[string.Format("随机获取更新服务器地址：{0}", (downloadInfoBeanList[randomPosition] as DownloadInfoBean).NewVersionPath)] = DateTime.Now;
                return (downloadInfoBeanList[randomPosition] as DownloadInfoBean);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 获取需要下载的更新文件。通过加密后的值和本地文件进行比较，从而得到哪些文件需要更新
        /// </summary>
        /// <param name="serverFileDt"></param>
        /// <returns></returns>
        public static List<FileEncrypt> GetNeedUpdateFileList(DataTable serverFileDt)
        {
            //需要更新的备份文件
            List<FileEncrypt> needUpdateFileList = new List<FileEncrypt>();
            // Lists a row when the local MD5 differs from the server value; a missing local file
            // hashes to an empty string, so it is listed as new. Rows whose hash already appears
            // in the list are skipped, so two files with identical hashes yield only the first.
            foreach (DataRow row in serverFileDt.Rows)
            {
                string serverEncryptValue = row["encryptStr"].ToString();
                //获取文件的MD5	
                //是否更新
                string localMd5Code = GetFileMd5Code(Application.StartupPath, row["fileName"].ToString());
                //如果本地的Md5码和服务器上面的不一致
                //判断一般不会重复
                if (localMd5Code != serverEncryptValue && !IsContainFileEncrypt(row["encryptStr"].ToString(), needUpdateFileList))
                {
                    // Name and hash are copied as strings from the row; they become the manifest's
                    // FileName and EncryptStr.
                    FileEncrypt fileEncrypt = new FileEncrypt();
                    fileEncrypt.fileName = row["fileName"].ToString();
                    fileEncrypt.encryptStr = row["encryptStr"].ToString();
                    needUpdateFileList.Add(fileEncrypt);
                    updateLogDir[string.Format("添加{0}文件至更新列表",row["fileName"].ToString())] = DateTime.Now;
                }
            }
            // The batch entry is appended after the loop on every call, with no hash, so the list
            // is never empty and the batch is always downloaded. Appending it last keeps its null
            // encryptStr out of IsContainFileEncrypt; CheckDownloadRecord and ReplaceFile skip
            // this name.
            needUpdateFileList.Add(new FileEncrypt()
            {
                fileName = BAT_FILENAME
            });
            updateLogDir[string.Format("添加{0}文件至更新列表", BAT_FILENAME)] = DateTime.Now;
            return needUpdateFileList;
        }
        /// <summary>
        /// 判断队列中是否包含目标对象
        /// </summary>
        /// <param name="encryptStr"></param>
        /// <param name="needUpdateFileList"></param>
        /// <returns></returns>
        private static bool IsContainFileEncrypt(string encryptStr,List<FileEncrypt> needUpdateFileList)
        {
            // Matches by hash value only, not by file name, using an ordinal, case-sensitive
            // string.Equals.
            foreach( FileEncrypt fileEncrypt in needUpdateFileList)
            {
                if (fileEncrypt.encryptStr.Equals(encryptStr))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 获取本地文件的MD5码
        /// </summary>
        /// <param name="filename">文件名</param>
        /// <returns></returns>
        private static string GetFileMd5Code(string localhost, string filename)
        {

            // The path is the folder, a backslash and the name. It returns an empty string for a
            // missing file and for a name that is exactly \ObdaNor.exe.
            if (!File.Exists(localhost + "\\" + filename) || filename == "\\ObdaNor.exe")
            {
                return "";
            }
            try
            {
                FileStream get_file = new FileStream(localhost + "\\" + filename, FileMode.Open, FileAccess.Read);
                System.Security.Cryptography.MD5 get_md5 = System.Security.Cryptography.MD5.Create();
                byte[] hash_byte = get_md5.ComputeHash(get_file);
                get_file.Close();
                // Hash bytes become uppercase hex with the dashes removed; bytes 0x0A and 0xFF
                // give "0AFF", the form compared with encryptStr. A read error is logged and also
                // yields an empty string.
                return System.BitConverter.ToString(hash_byte).Replace("-", "");
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return "";
            }
        }
        /// <summary>
        /// 判断是否需要更新版本
        /// </summary>
        /// <param name="localVersion">本地版本号数组,如4.0.3.3473884.6884</param>
        /// <param name="serverVersion">服务器版本号</param>
        /// <returns></returns>
        public static bool IsNeedUpdate(string[] localVersion, string[] serverVersion)
        {
            // Both versions need exactly five parts with identical fourth and fifth parts. Only
            // then are the first three parts compared numerically from left to right, and the
            // first difference decides.
            if (localVersion.Length == 5 && serverVersion.Length == 5)
            {
                //如果内部结果版本号和外部结构版本号不一样
                if (localVersion[3] == serverVersion[3] && localVersion[4] == serverVersion[4])
                {
                    int localItemValue = 0;
                    int serviceItemValue = 0;
                    for (int i = 0; i < 3; i++)
                    {
                        // An unparsable part becomes 0 through TryParse. For local 4.0.3.A.B
                        // against server 4.1.0.A.B, part 0 is 4 on both and part 1 is 1 > 0, so
                        // the result is true; three equal parts leave the loop and return false.
                        int.TryParse(localVersion[i], out localItemValue);
                        int.TryParse(serverVersion[i], out serviceItemValue);
                        if (serviceItemValue > localItemValue)
                        {
                            return true;
                        }
                        if (serviceItemValue < localItemValue)
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    updateLogDir["当前修正版本号不匹配"] = DateTime.Now;
                }
            }
            else
            {
                updateLogDir["当前版本更新配置不正确"] = DateTime.Now;
            }
            return false;


        }
        /// <summary>
        /// 获取服务器版本
        /// </summary>
        /// <returns></returns>
        public static string GetServiceVersion(string localDownloadPath, string downloadFileName, string unZipFileName,ref DownloadInfoBean bean)
        {
            // Downloads ClientConfig.xml.zip from the current server into TmpZip, unzips it and
            // reads SOHS/Version from the unzipped copy.
            if (DownLoadFile(localDownloadPath, downloadFileName, ref bean))
            {
                string serviceVersion = string.Empty;
                // An unzip failure returns an empty string without trying another server.
                if (LogoTools.UnZipFiles(localDownloadPath + "\\" + downloadFileName, localDownloadPath, null, true))
                {
                    serviceVersion = GetVersionFromXml(localDownloadPath, unZipFileName, LOCAL_VERSION);
                    updateLogDir[string.Format("服务器最新版本：{0}", serviceVersion)] = DateTime.Now;

                }
                else
                {
                    updateLogDir["解压ClientConfig.xml文件失败"] = DateTime.Now;
                }
                return serviceVersion;
            }
            updateLogDir[string.Format("下载文件{0}失败" + DateTime.Now.Ticks, unZipFileName)] = DateTime.Now;
            // Only a failed download drops the server and retries with a random remaining one
            // through the ref parameter. It ends with an empty string once no server is left.
            downloadInfoBeanList.Remove(bean);
            bean = GetRandomDownloadInfoBean(downloadInfoBeanList.Count);
            if (downloadInfoBeanList.Count != 0 && bean != null)
            {
                updateLogDir[string.Format("尝试切换服务器：{0}", bean.NewVersionPath)] = DateTime.Now;
                return GetServiceVersion(localDownloadPath, downloadFileName, unZipFileName, ref bean);
            }
            return string.Empty;
        }
        /// <summary>
        /// 检查下载记录文件
        /// </summary>
        /// <param name="localPath"></param>
        /// <param name="fileName"></param>
        /// <param name="xmlNodeList"></param>
        /// <returns></returns>
        public static bool CheckDownloadRecord(string localPath, string fileName, XmlNodeList xmlNodeList)
        {
            // Every listed file must have its zip in localPath and unzip without error, and every
            // entry except the batch must then hash to its EncryptStr. Any miss returns false at
            // once, and an empty list also counts as failure.
            if (File.Exists(Path.Combine(localPath, fileName)))
            {
                if (xmlNodeList.Count != 0)
                {
                    foreach (XmlNode node in xmlNodeList)
                    {
                        // The zip name mirrors the relative path: FileName Lib\a.dll gives
                        // Lib\a.dll.zip inside TmpZip.
                        string downloadLocalZipPath = node.Attributes["FileName"].Value + ZIP_EXTENSION;
                        if (File.Exists(Path.Combine(localPath, downloadLocalZipPath)))
                        {
                            string fileFolder = string.Empty;
                            // The folder part of FileName, Lib in that example, makes the zip
                            // unpack beside itself in TmpZip\Lib; a name without a backslash
                            // unpacks into TmpZip itself.
                            if (node.Attributes["FileName"].Value.LastIndexOf('\\') != -1)
                            {
                                fileFolder = node.Attributes["FileName"].Value.Substring(0, node.Attributes["FileName"].Value.LastIndexOf('\\'));
                            }
                            if (LogoTools.UnZipFiles(localPath + "\\" + downloadLocalZipPath, localPath + "\\" + fileFolder, null, false))
                            {
                                if (node.Attributes["FileName"].Value != BAT_FILENAME)
                                {
                                      // Hashes the extracted copy in TmpZip rather than the
                                      // installed file, under the same relative name.
                                      string localMd5 = GetFileMd5Code(Path.Combine(Application.StartupPath, LOCAL_TmpZip_DIRNAME), node.Attributes["FileName"].Value);
                                      if (localMd5 != node.Attributes["EncryptStr"].Value)
                                         {
                                             return false;
                                         }
                                     
                                }
                            }
                            else
                            {
                                log.Info(string.Format("解压{0}文件失败", downloadLocalZipPath));
                                updateLogDir[string.Format("解压{0}文件失败", downloadLocalZipPath)] = DateTime.Now;
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 替换文件
        /// </summary>
        /// <param name="xmlNodeList"></param>
        /// <returns></returns>
        public static bool ReplaceFile(XmlNodeList xmlNodeList)
        {
            // Moves each extracted file from TmpZip to the same relative path under the startup
            // folder. The batch entry is not moved; ExecuteBatFile runs it from TmpZip afterwards.
            foreach (XmlNode node in xmlNodeList)
            {
                string fileName = node.Attributes["FileName"].Value;
                try
                {
                    //如果这个文件存在 替换存在的文件
                    if (fileName != BAT_FILENAME)
                    {
                        // A new file may sit in a folder that does not exist yet, so the folder is
                        // created before the move.
                        if (!File.Exists(Application.StartupPath + "//" + fileName))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(Application.StartupPath + "//" + fileName));
                            File.Move(Application.StartupPath + "//TmpZip//" + fileName, Application.StartupPath + "//" + fileName);
                        }
                        else
                        {
                            // File.Replace swaps in the new file and keeps the old one as name.bak
                            // in backDir. The .bak folder must already exist, which BackUpFile
                            // ensures for every listed name, so backup has to run first.
                            File.Replace(Application.StartupPath + "//TmpZip//" + fileName,
                                                             Application.StartupPath + "//" + fileName,
                                                             Application.StartupPath + "//backDir//" + fileName + ".bak");
                        }
                        updateState = UpdateState.Replaceing;
                        updateLogDir[string.Format("更新替换{0}文件",fileName)] = DateTime.Now;
                    }
                }
                catch (Exception)
                {
                    updateLogDir[string.Format("更新替换{0}失败", fileName)] = DateTime.Now;
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 备份文件
        /// </summary>
        /// <param name="xmlNodeList"></param>
        /// <returns></returns>
        public static bool BackUpFile(XmlNodeList xmlNodeList)
        {
            // Copies each listed file that currently exists into backDir under the same relative
            // path, for RestoreFile to put back. The batch and files not yet present locally get
            // no copy, but their backDir folders are still created.
            foreach (XmlNode node in xmlNodeList)
            {
                //如果目录不存在创建目录 
                if (!Directory.Exists(Path.GetDirectoryName(Application.StartupPath + "\\backDir\\" + node.Attributes["FileName"].Value)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Application.StartupPath + "\\backDir\\" + node.Attributes["FileName"].Value));
                }

                // A stale copy from an earlier run is deleted first, because File.Copy without
                // overwrite fails when the target exists.
                if (File.Exists(Application.StartupPath + "\\backDir\\" + node.Attributes["FileName"].Value))
                {
                    File.Delete(Application.StartupPath + "\\backDir\\" + node.Attributes["FileName"].Value);
                }
                try
                {
                    if (node.Attributes["FileName"].Value != BAT_FILENAME && File.Exists(Application.StartupPath + "\\" + node.Attributes["FileName"].Value))
                    {
                        File.Copy(Application.StartupPath + "\\" + node.Attributes["FileName"].Value,
                                                         Application.StartupPath + "\\backDir\\" + node.Attributes["FileName"].Value);
                        updateState = UpdateState.Backuping;

                        updateLogDir[string.Format("备份{0}文件",node.Attributes["FileName"].Value)] = DateTime.Now;
                    }

                }
                catch (Exception)
                {
                    updateLogDir[string.Format("备份{0}失败", node.Attributes["FileName"].Value)] = DateTime.Now;
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 根据服务器配置地址判断使用http的下载方式还是ftp的下载方式
        /// </summary>
        /// <param name="localDownloadPath"></param>
        /// <param name="downloadFileName"></param>
        /// <param name="bean"></param>
        /// <returns></returns>
        public static bool DownLoadFile(string localDownloadPath, string downloadFileName, ref DownloadInfoBean bean)
        {

            //默认是ftp的下载方式
            if (bean.UrlProtocol == "FTP" && bean.NewVersionPath != string.Empty)
            {
                // Protocol strings are compared exactly, so only "FTP" and "HTTP" in upper case
                // select a transport. Any other value, or an empty NewVersionPath, returns false,
                // which callers treat as a failed download.
                return DownLoadFTPFile(localDownloadPath, downloadFileName, bean);
            }
            else if (bean.UrlProtocol == "HTTP" && bean.NewVersionPath != string.Empty)
            {
                return DownLoadHTTPFile(localDownloadPath, downloadFileName, bean);
            }
            return false;
        }
        #endregion

        #region WEB下载
        /// <summary>
        /// 下载Ftp文件
        /// </summary>
        /// <param name="localDownloadPath"></param>
        /// <param name="downloadFileName"></param>
        /// <returns></returns>
        public static bool DownLoadFTPFile(string localDownloadPath, string downloadFileName, DownloadInfoBean bean)
        {
            // Fetches NewVersionPath/downloadFileName over FTP into localDownloadPath under the
            // same relative name. It returns true only after the whole stream has been written;
            // any exception is logged and gives false.
            bool downloadOk = false;
            string hostip = bean.Ip;
            string port = bean.Port;
            string ftpUserName = bean.User;
            string ftpPassword = bean.Password;
            //AES 解密用户名密码
            try
            {
                // If decryption throws, the stored user name and password are used as they are.
                ftpUserName = AESHelper.Decrypt(ftpUserName);
                ftpPassword = AESHelper.Decrypt(ftpPassword);
            }
            catch (Exception)
            {
                ftpUserName = bean.User;
                ftpPassword = bean.Password;
            }
            string releaseNOPath = bean.FtpReleaseNOPath;

            System.IO.Stream responseStream = null;
            FileStream fileStream = null;
            FtpWebResponse ftpResponse = null;
            try
            {
                string url = bean.NewVersionPath + "/" + downloadFileName;
                FtpWebRequest request = (FtpWebRequest)FtpWebRequest.Create(new Uri(url));
                // Binary, passive mode, no keep-alive and no proxy, so each file opens and closes
                // its own connection.
                request.UseBinary = true;
                request.KeepAlive = false;
                request.UsePassive = true;
                request.Proxy = null;
                request.Credentials = new NetworkCredential(ftpUserName, ftpPassword);
                ftpResponse = (FtpWebResponse)request.GetResponse();
                responseStream = ftpResponse.GetResponseStream();
                long contentLen = ftpResponse.ContentLength;

                int bufferSize = (1024 * 2);
                int readCount;
                // //缓存大小
                byte[] buffer = new byte[bufferSize];
                // The first 2 KB block is read before the local file is opened, so a failure up to
                // here creates no local file.
                readCount = responseStream.Read(buffer, 0, bufferSize);
                //如果该文件没有的父目录的话，创建父目录
                if (!Directory.Exists(Path.GetDirectoryName(localDownloadPath + "\\" + downloadFileName)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(localDownloadPath + "\\" + downloadFileName));
                }
                //创建一个文件流（用来保存下载下来的文件）
                fileStream = new System.IO.FileStream(localDownloadPath + "\\" + downloadFileName, System.IO.FileMode.Create);
                //从连接里面循环读取数据+写入文件 【喏就是下载】
                while (readCount > 0)
                {

                    fileStream.Write(buffer, 0, readCount);
                    readCount = responseStream.Read(buffer, 0, bufferSize);
                }
                downloadOk = true;

            }
            catch (System.Exception ex)
            {
                downloadOk = false;
                log.Error(ex);
            }
            finally
            {
                // Streams and the response are closed even after a failure; a partly written local
                // file stays where it is.
                if (responseStream != null)
                {
                    responseStream.Close();
                }
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                if (ftpResponse != null)
                {
                    ftpResponse.Close();
                }
            }
            return downloadOk;
        }
        /// <summary>
        /// HTTP下载文件
        /// </summary>
        /// <param name="localDownloadPath"></param>
        /// <param name="downloadFileName"></param>
        /// <returns></returns>
        public static bool DownLoadHTTPFile(string localDownloadPath, string downloadFileName, DownloadInfoBean bean)
        {
            bool downloadOk = false;
            // Builds the URL from NewVersionPath plus the relative file name. A trailing slash is
            // added when the base has none, so base dir and name a.zip give dir/a.zip.
            string httpLink = bean.NewVersionPath.Trim();

            if (!httpLink.EndsWith("/") && !httpLink.EndsWith("\\"))
                httpLink += "/";
            if (localDownloadPath == null || httpLink == null)
                return false;
            FileStream fs = null;


            System.IO.Stream s = null;
            int BUFFER_SIZE = 2048;
            byte[] buffer = new byte[BUFFER_SIZE];
            int readCount = 0;
            string strUrl = httpLink + downloadFileName;
            try
            {
              
                log.Info("Link http url : " + strUrl + " ; ");
                //如果该文件没有的父目录的话，创建父目录
                if (!Directory.Exists(Path.GetDirectoryName(localDownloadPath + "\\" + downloadFileName)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(localDownloadPath + "\\" + downloadFileName));
                }
                //创建一个文件流（用来保存下载下来的文件）
                fs = new System.IO.FileStream(localDownloadPath + "/" + downloadFileName, System.IO.FileMode.Create);
                updateLogDir["start request" + DateTime.Now.Ticks] = DateTime.Now;
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(strUrl);
                // The 3000 ms timeout covers getting the response. The 5000 ms read timeout is set
                // only after the first block is read, so it governs the later reads.
                request.Timeout = 3000;
                updateLogDir["request end" + DateTime.Now.Ticks] = DateTime.Now;
                updateLogDir["start response" + DateTime.Now.Ticks] = DateTime.Now;
                s = request.GetResponse().GetResponseStream();
                updateLogDir["end response" + DateTime.Now.Ticks] = DateTime.Now;
                readCount = s.Read(buffer, 0, BUFFER_SIZE);
                s.ReadTimeout = 5000;
                //从连接里面循环读取数据+写入文件 【喏就是下载】
                while (readCount > 0)
                {
                    // Each block adds two Ticks-suffixed entries to updateLogDir, so the day's log
                    // grows by two lines per 2 KB block downloaded.
                    updateLogDir["read" + DateTime.Now.Ticks] = DateTime.Now;
                    fs.Write(buffer, 0, readCount);
                    readCount = s.Read(buffer, 0, BUFFER_SIZE);
                    updateLogDir["next read" + DateTime.Now.Ticks] = DateTime.Now;

                }
                downloadOk = true;
            }
            catch (System.Exception ex)
            {
                updateLogDir[ex.ToString() + DateTime.Now.Ticks] = DateTime.Now;

                downloadOk = false;

                log.Error(ex);

                log.InfoFormat("下载文件:{0}失败!", strUrl);


            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
                if (s != null)
                {
                    s.Close();
                }
            }
            return downloadOk;
        }
        #endregion
    }
    #endregion
    /// <summary>
    /// One manifest entry: fileName is the path relative to the startup folder and encryptStr the
    /// expected uppercase hex MD5; the batch entry leaves encryptStr null.
    /// </summary>
    internal class FileEncrypt
    {
        public string fileName;
        public string encryptStr;
    }
}
