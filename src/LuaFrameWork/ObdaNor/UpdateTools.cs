/*
 * Updates the client in place from one of several download servers. UpdateVersion reads the local
 * version, then downloads and unzips ClientConfig.xml from a server to learn the server's version,
 * and compares the two. When the server is newer, GetUpdateFiles downloads a manifest of file
 * hashes and queues each file whose local MD5 differs. It backs up the current copies into
 * backDir, then unzips and swaps in the new files, and restores from backDir if any swap fails.
 * Every download and extraction passes through the TmpZip folder, which ClearTempFile empties at
 * the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;

using Microsoft.Win32;
using System.Data;
using System.Security.Cryptography;

namespace ObdaNor
{
    internal class UpdateTools
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Staging folder for downloaded zips and their extracted files; ClearTempFile empties its
        /// top level when the update ends.
        /// </summary>
        private static string m_localTempPath = Application.StartupPath + "\\TmpZip";

        /// <summary>
        /// Server settings as DownloadInfoBean objects, tried in order. The loop moves on to the
        /// next server only when a server's version string is malformed or its last two parts
        /// differ from the local ones.
        /// </summary>
        public static ArrayList httpFtpList = new ArrayList();

        /// <summary>
        /// 开始更新
        /// </summary>
        public static void UpdateVersion()
        {
            String localVersion = "";
            try
            {
                localVersion = LogoTools.GetLocalVersion();
                log.InfoFormat("本地版本:{0}", localVersion);

                // Removes the one file that ClearTempFile deliberately keeps, so it does not carry
                // over into this run.
                if (File.Exists(m_localTempPath + "\\" + "update_tempfile")) File.Delete(m_localTempPath + "\\" + "update_tempfile");
                // ExistUpgrade only clears temp files and execution continues. An empty version
                // splits into a single part, so every server is then skipped by the five-part
                // check.
                if (localVersion == "")
                {
                    log.Info("不能获得本地的版本信息");
                    ExistUpgrade();
                }
                // With an empty list the loop body never runs and control falls through to the
                // final ExistUpgrade.
                if (httpFtpList.Count < 1)
                {
                    log.Info("不能获得FTP的配置信息");
                    ExistUpgrade();
                }

                log.Info(String.Format("当前版本号:{0}", localVersion));
                // Versions have five dot-separated parts, e.g. 2.1.7.x.y. The first three are
                // compared as numbers and the last two must match exactly as strings.
                String[] curVersion = localVersion.Split('.');

                bool isSuccess = false;
                foreach (DownloadInfoBean item in httpFtpList)
                {
                    log.InfoFormat("upgrade url :{0}", item.NewVersionPath);
                    // An empty string comes back on any download or unzip failure; it splits into
                    // one part and fails the length check below.
                    String version = GetVersionFromServer("ClientConfig.xml", item);
                    log.Info(String.Format("最新版本号:{0}", version));
                    String[] serverversion = version.Split('.');
                    if (curVersion.Length != 5 || serverversion.Length != 5)
                    {
                        log.Info("当前版本更新配置不正确,请联系管理员!");
                        continue;
                    }

                    // Plain string comparison, so the fourth and fifth parts must match character
                    // for character.
                    if (curVersion[3] != serverversion[3] || curVersion[4] != serverversion[4])
                    {
                        log.Info("当前修正版本号不匹配,请联系管理员!");
                        continue;
                    }

                    bool isNeedUpdate = isNeesUpdate(curVersion, serverversion);
                    log.InfoFormat("needupdate :{0}", isNeedUpdate);
                    // The first server that passes both checks decides the outcome. No update ends
                    // the method here, and an attempted update breaks the loop whether it succeeds
                    // or fails, so later servers are not tried.
                    if (!isNeedUpdate)
                    {
                        ExistUpgrade();
                        return;
                    }
                    isSuccess = GetUpdateFiles(item);
                    log.InfoFormat("update success :{0} ", isSuccess);
                    if (!isSuccess)
                    {
                        break;
                    }
                    //修改本地版本号
                    LogoTools.SetLocalVersion(version);
                    //更新加密文件
                    if (File.Exists(m_localTempPath + @"\FileEncrypt.key"))
                    {
                        if (File.Exists(Application.StartupPath + @"\FileEncrypt.key"))
                        {
                            File.Move(Application.StartupPath + @"\FileEncrypt.key", Application.StartupPath + @"\backDir\FileEncrypt.key");
                            File.Move(m_localTempPath + @"\FileEncrypt.key", Application.StartupPath + @"\FileEncrypt.key");
                        }
                        else
                        {
                            File.Move(m_localTempPath + @"\FileEncrypt.key", Application.StartupPath + @"\FileEncrypt.key");
                        }
                    }
                    // GetUpdateFiles always queues DLAction.bat, so a script shipped with the
                    // update lands here. The updater blocks until the script exits, and any
                    // failure is only logged.
                    if (File.Exists(Application.StartupPath + @"\DLAction.bat"))//是否有需加载的bat文件,执行bat文件
                    {
                        try
                        {
                            Process process = new Process();
                            process.StartInfo.UseShellExecute = false;
                            process.StartInfo.FileName = Application.StartupPath + @"\DLAction.bat";
                            process.StartInfo.CreateNoWindow = true;
                            process.Start();
                            process.WaitForExit();
                            process.Close();
                            File.Delete(Application.StartupPath + @"\DLAction.bat");//执行完后删除
                        }
                        catch (Exception ex)
                        {
                            log.Info(string.Format("bat文件执行错误!Error:{0}",ex.Message));
                        }
                    }
                    log.Info("更新完成!");
                    break;
                }
            }
            catch (Exception e)
            {
                // Any exception from the steps above is logged and the process exits with code 0,
                // so the final ExistUpgrade does not run.
                log.Error(e);
                //更新失败，终止程序
                Environment.Exit(0);
            }
            // Reached after a completed update, after a failed GetUpdateFiles, or when every
            // server was skipped.
            ExistUpgrade();
        }

        private static void ExistUpgrade()
        {
            // Cleanup shared by every normal exit path of UpdateVersion.
            ClearTempFile();
        }

        /// <summary>
        /// 返回临时目录的Config文件中的版本号
        /// </summary>
        /// <returns></returns>
        private static String GetVersionFromServer(String filePath, DownloadInfoBean bean)
        {
            //下载文件
            String destfile = LogoTools.GetFileZipName(filePath);
            // Fetches the zipped name for filePath into TmpZip. After unzipping, the plain
            // filePath is expected there and its version is read from it.
            bool isSuccess = LogoTools.DownLoadFile(m_localTempPath, destfile,bean);
            log.InfoFormat("down load file :{0} result:{1}!", filePath, isSuccess ? "success" : "failed");

            if (isSuccess)
            {
                if (!LogoTools.UnZipFiles(m_localTempPath + "\\" + destfile, m_localTempPath, null, true))
                {
                    return String.Empty;
                }
                return LogoTools.GetServerVersion(m_localTempPath + "\\" + filePath);
            }
            else
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// 是否需要更新
        /// </summary>
        /// <param name="localVersion">当前版本</param>
        /// <param name="serverVersion">最新版本</param>
        /// <returns></returns>
        private static bool isNeesUpdate(String[] localVersion, String[] serverVersion)
        {
            // Compares the first three parts in order and stops at the first that differs;
            // TryParse leaves 0 for a non-numeric part. Example: local 1.4.9 against server 1.5.0
            // returns true at the second part. 1.4.9 against 1.4.9 falls through to false, and an
            // older server also gives false.
            int local = 0, server = 0;
            for (int i = 0; i < 3; i++)
            {
                Int32.TryParse(localVersion[i], out local);
                Int32.TryParse(serverVersion[i], out server);
                if (server > local)
                {
                    return true;
                }
                if (server < local)
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// 返回所有需要更新的文件并下载
        /// </summary>
        /// <param name="bean">下载配置</param>
        /// <returns></returns>
        private static bool GetUpdateFiles(DownloadInfoBean bean)
        {
            String destfile;
            String tempFile;
            bool isSuccess;

            log.Info("begin GetUpdateFiles");
            // The manifest table needs fileName and encryptStr columns; if it cannot be obtained,
            // nothing is downloaded and the update fails.
            DataTable  dt = GetServerEncryptFile(bean);
            if (dt == null)
            {
                log.Info("ServerEncryptFile failed");
                return false;
            }

            string fileEncrypt = "";
            string loaclEncrypt = "";
            bool downloadResult;
            List<string> updateList = new List<string>();
            log.InfoFormat("文件总数:{0}", dt.Rows.Count);
            // Queues a file when its local MD5 differs from the manifest hash. A missing local
            // file hashes to an empty string and so is queued. Entries resolving outside the
            // startup folder are skipped, and a repeated name is queued once.
            foreach (DataRow row in dt.Rows)
            {
                if (!IsInsideStartupPath(row["fileName"].ToString()))
                {
                    log.Info("忽略文件:" + row["fileName"].ToString());
                    continue;
                }
                fileEncrypt = row["encryptStr"].ToString();
                loaclEncrypt = GetFileMd5Code(row["fileName"].ToString());
                if (loaclEncrypt != fileEncrypt && !updateList.Contains(row["fileName"].ToString()))
                {
                    updateList.Add(row["fileName"].ToString());
                    log.Info("添加文件更新列表:" + row["fileName"].ToString());
                }
            }

            int downCount = 0;
            int upCount = 0;
            // Added unconditionally, so the script is requested on every update whether or not the
            // server provides one.
            updateList.Add("DLAction.bat");
            log.Info("添加文件更新列表:DLAction.bat");
            // backDir is wiped and recreated so it holds only this run's backups, which the
            // rollback below copies back wholesale.
            if (Directory.Exists(Application.StartupPath + @"\backDir\"))
            {
                Directory.Delete(Application.StartupPath + @"\backDir\", true);
            }
            Directory.CreateDirectory(Application.StartupPath + @"\backDir\");
            //下载文件
            foreach (string fileName in updateList)
            {
                log.Info(String.Format("正在更新文件:{0}...", fileName));
                // First pass downloads every queued zip. A failed download is counted in downCount
                // and skips the backup. A successful one copies the current installed file, if
                // there is one, into backDir under the same relative path.
                destfile = LogoTools.GetFileZipName(fileName);
                downloadResult = LogoTools.DownLoadFile(m_localTempPath, destfile, bean);
                if (downloadResult)
                {
                    log.Info(String.Format("文件:{0}下载成功!", fileName));
                }
                else
                {
                    downCount++;
                    log.Info(String.Format("文件:{0}下载失败!", fileName));
                    continue;
                }

                if (!Directory.Exists(Path.GetDirectoryName(Application.StartupPath + @"\backDir\" + fileName)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Application.StartupPath + @"\backDir\" + fileName));
                }
                if (File.Exists(Application.StartupPath + "\\" + fileName))
                {
                    if (File.Exists(Application.StartupPath + @"\backDir\" + fileName))
                    {
                        File.Delete(Application.StartupPath + @"\backDir\" + fileName);
                    }
                    File.Copy(Application.StartupPath + "\\" + fileName, Application.StartupPath + @"\backDir\" + fileName);
                }
            }

            //解压替换
            bool updateFinish = true;
            // Second pass unzips each file into the TmpZip subfolder matching its relative folder,
            // e.g. lib\x.dll is extracted into TmpZip\lib, then swaps it into place. The first
            // unzip or swap failure stops the pass and triggers the rollback.
            foreach (string fileName in updateList)
            {
                try
                {
                    destfile = LogoTools.GetFileZipName(fileName);
                    tempFile = Path.GetDirectoryName(fileName);
                    string localTmpName = m_localTempPath;
                    if (tempFile != "")
                    {
                        localTmpName = m_localTempPath + "\\" + tempFile;
                    }
                    isSuccess = LogoTools.UnZipFiles(m_localTempPath + "\\" + destfile, localTmpName, null, true);
                    if (!isSuccess)
                    {
                        log.Info(String.Format("文件:{0}解压失败!", fileName));
                        updateFinish = false;
                        break;
                    }
                    if (!Directory.Exists(Path.GetDirectoryName(Application.StartupPath + "\\" + fileName)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(Application.StartupPath + "\\" + fileName));
                    }

                    if (File.Exists(Application.StartupPath + "\\" + fileName))
                    {
                        try
                        {
                            // Overwrites the installed file with the staged one and keeps the
                            // previous version as fileName_backup in TmpZip. The rethrow reaches
                            // the outer catch, which marks the update failed.
                            File.Replace(m_localTempPath + "\\" + fileName, Application.StartupPath + "\\" + fileName, m_localTempPath + "\\" + fileName + "_backup", false);
                            log.InfoFormat("file replace {0} success !", Application.StartupPath + "\\" + fileName);
                        }
                        catch (Exception e2)
                        {
                            log.Error(e2);
                            throw;
                        }
                    }
                    else
                    {
                        File.Move(m_localTempPath + "\\" + fileName, Application.StartupPath + "\\" + fileName);
                    }
                    upCount++;
                    log.Info(String.Format("文件:{0}更新成功!", fileName));
                }
                catch (Exception e)
                {
                    // downCount also counts install failures, so the summary's failure figure
                    // covers both passes.
                    downCount++;
                    log.Info(String.Format("文件:{0}更新失败!", fileName));
                    log.Error(e);
                    updateFinish = false;
                    break;
                }
            }
            if (!updateFinish)
            {
                // Rollback moves every file in backDir back to the startup folder, deleting the
                // installed copy first because File.Move will not overwrite.
                string[] backUpFile = Directory.GetFiles(Application.StartupPath + @"\backDir\", "*", SearchOption.AllDirectories);
                foreach (string backFile in backUpFile)
                {
                    // Strips the backDir prefix to get the relative name, e.g.
                    // StartupPath\backDir\lib\x.dll gives lib\x.dll.
                    string backName = backFile.Substring((Application.StartupPath + @"\backDir\").Length);
                    if (File.Exists(backFile))
                    {
                        if (File.Exists(Application.StartupPath + "\\" + backName))
                        {
                            File.Delete(Application.StartupPath + "\\" + backName);
                        }
                        File.Move(backFile, Application.StartupPath + "\\" + backName);
                    }
                }
                return false;
            }
            else
            {
                // Returns true even when downCount is above zero from failed downloads, as long as
                // no unzip or swap failed.
                log.Info(String.Format("更新成功{0}个,更新失败{1}个", upCount, downCount));
                return true;
            }
        }

        private static bool IsInsideStartupPath(string fileName)
        {
            try
            {
                // GetFullPath resolves .. segments in both paths. The trailing backslash on the
                // base stops a sibling folder such as App2 from matching App. Example: ..\x.dll
                // resolves above the base and gives false. A path that cannot be resolved throws
                // and also gives false.
                string basePath = Path.GetFullPath(Application.StartupPath).TrimEnd('\\') + "\\";
                string fullPath = Path.GetFullPath(Application.StartupPath + "\\" + fileName);
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static void ClearTempFile()
        {
            // Deletes only files directly in TmpZip, so subfolders made by the unzip pass are left
            // alone. update_tempfile is skipped by an exact full-path match, and a file that
            // cannot be deleted is passed over.
            if (!Directory.Exists(m_localTempPath)) return;
            string[] files = Directory.GetFiles(m_localTempPath);

            foreach (String fi in files)
            {
                if (fi.Equals(m_localTempPath + "\\" + "update_tempfile")) continue;//不是删除这个文件

                // 这里是真正执行删除的代码
                // 如果文件不存在时，File.Delete()不会抛出例外
                try
                {
                    File.Delete(fi);
                }
                catch
                {
                    continue;
                }
            }
        }

        private static DataTable GetServerEncryptFile(DownloadInfoBean bean)
        {
            try
            {
                // Downloads and unzips the hash manifest into TmpZip, where it stays for
                // UpdateVersion to install later. Any failure, including a file with no tables,
                // yields null.
                String destfile = LogoTools.GetFileZipName("FileEncrypt.key");
                bool isSuccess = LogoTools.DownLoadFile(m_localTempPath, destfile, bean);
                log.InfoFormat("down load file :{0} result:{1}!", "FileEncrypt.key", isSuccess ? "success" : "failed");

                if (!isSuccess)
                {
                    return null;
                }
                else
                {
                    if (!LogoTools.UnZipFiles(m_localTempPath + "\\" + destfile, m_localTempPath, null, true))
                    {
                        return null;
                    }
                    DataSet ds = new DataSet();
                    // ReadSchema lets a schema inside the file define the table and its columns,
                    // and the first table is used as the manifest.
                    ds.ReadXml(m_localTempPath + @"\FileEncrypt.key", XmlReadMode.ReadSchema);
                    if (ds.Tables.Count > 0)
                    {
                        return ds.Tables[0];
                    }
                    else
                    {
                        return null;
                    }
                
                }
            }
            catch (Exception e)
            {
                log.Error(e);
                return null;
            }
        }

        private static string GetFileMd5Code(string filename)
        {
            // A missing file, or the exact name \ObdaNor.exe with its leading backslash, yields an
            // empty hash. An empty hash differs from any non-empty manifest hash, so the file gets
            // queued.
            if (!File.Exists(Application.StartupPath + @"\" + filename) || filename ==@"\ObdaNor.exe")
            {
                return "";
            }
            try
            {
                FileStream fileStream = new FileStream(Application.StartupPath + @"\" + filename, FileMode.Open, FileAccess.Read);
                MD5 md5 = MD5.Create();
                byte[] bytes = md5.ComputeHash(fileStream); //计算指定Stream 对象的哈希值
                fileStream.Close();
                // BitConverter gives uppercase hex pairs joined by dashes; removing the dashes
                // leaves 32 characters. The later comparison is case-sensitive, so manifest hashes
                // match only in uppercase.
                return BitConverter.ToString(bytes).Replace("-", "");//将byte[] 数组中的每个元素按照指定的格式进行格式化为字符串
            }
            catch (Exception e)
            {
                log.Error(e);
                return "";
            }
        }
    }
}
