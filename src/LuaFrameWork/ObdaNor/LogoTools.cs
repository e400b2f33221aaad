/*
 * Supports the client update process. It reads and rewrites the local ClientConfig.xml in the
 * startup folder, fetches files over FTP or HTTP into local folders, parses a release-number XML
 * file into a description of the new and old versions with their added, updated and deleted files,
 * and unpacks zip archives. The local configuration document is loaded once and cached in a static
 * field that GetLocalVersion, SetLocalVersion and GetTmpPath share, so edits made through
 * SetLocalVersion are seen by later reads without reloading. The download methods prepare the
 * target path with deleteFilePah before writing, and DownLoadFile picks the FTP or HTTP variant
 * from the bean's protocol.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using System.Reflection;
using LuaFrameWork.SystemFile;

namespace ObdaNor
{
    class LogoTools
    {
        /// <summary>
        /// File names shared with the rest of the update process; GetFileZipName appends
        /// DTSZipSuffix, and UnZipFiles compares archive names against ClientConfigName.
        /// </summary>
        public const string BatFileName = "DLAction.bat";
        public const string StockChartX = "StockChartX.ocx";
        public const string ObdaNor = "DTSUpgrade.exe";
        public const string ObdaNorTempName = "update_tempfile";
        public const string DTSZipSuffix = ".zip";
        public const string FileEncryptName = "FileEncrypt.key";
        public const string ClientConfigName = "ClientConfig.xml";

        // 本地配置文件clientconfig.xml相关配置
        private const string LOCAL_VERSION = "SOHS/Version";
        /// <summary>
        /// These paths are evaluated from the document node, so they match only when the root
        /// element is named SOHS, with exact case.
        /// </summary>
        private const string TMP_ZIP_PATH = "SOHS/Tmp_Zip_Path";

        // 公共配置release_NO 相关配置
        private const string NEW_VERSION = "Release_NO/New_Version";
        private const string OLD_VERSIONS = "Release_NO/Old_Versions";
        private const string OLD_VERSION ="Release_NO/Old_Versions/Old_Version";
        /// <summary>
        /// The element names below are compared with == against XmlNode.Name, so unlike the
        /// XmlHelper lookups they are case-sensitive.
        /// </summary>
        private const string OLD_VERSION_VERSION = "Version";
        private const string AVAILABILITY = "Availability";
        private const string ADD_FILES = "Add";
        private const string ADD_PATH = "Add_Path";
        private const string ADD_FILE = "Add_File";
        private const string UPDATE_FILES = "Update";
        private const string UPDATE_PATH = "Update_Path";
        private const string UPDATE_FILE = "Update_File";
        private const string DELETE_FILES = "Delete";
        private const string DELETE_PATH = "Delete_Path";
        private const string DELETE_FILE = "Delete_File";

        static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Holds the local configuration, loaded on first use. Every reader and writer in this
        /// class shares it, so a saved change stays visible to later reads.
        /// </summary>
        static XmlDocument fXmlDocument;

        /// <summary>
        /// 取得本地配置文件ClientConfig.xml
        /// </summary>
        /// <returns></returns>
        public static XmlDocument GetClientConfigXmlDoc()
        {
            // The document loads only while the cache is empty. Later calls return the same
            // document, so changes made to the file on disk by other code are not picked up.
            if (fXmlDocument == null)
            {
                try
                {
                    fXmlDocument = new XmlDocument();
                    // The file is loaded from the application's startup folder. If it is missing
                    // or malformed, the exception propagates to the caller.
                    fXmlDocument.Load(Application.StartupPath + "/"+ClientConfigName);
                }
                catch
                {
                    throw;
                }
            }
            return fXmlDocument;
        }
      
        /// <summary>
        /// 读取本地ClientConfig.xml相关版本信息
        /// </summary>
        /// <returns></returns>
        public static string GetLocalVersion()
        {
            XmlDocument xmlDoc = GetClientConfigXmlDoc();
            XmlNodeList xNodeList = xmlDoc.SelectNodes(LOCAL_VERSION);
            string localVersion = "";
            // Only the first matching node counts; with no SOHS/Version node the result is an
            // empty string.
            if (xNodeList.Count > 0)
            {
                localVersion = xNodeList[0].InnerText;
            }
            return localVersion;
        }

        /// <summary>
        /// 修改本配置文件中的XML节点的值
        /// </summary>
        /// <param name="value">修改值</param>
        public static void SetLocalVersion(string value)
        {
            XmlDocument xml = GetClientConfigXmlDoc();
            XmlNodeList xmlNodeList = xml.SelectNodes(LOCAL_VERSION);
            if (xmlNodeList.Count > 0)
            {
                // This changes the cached document, so GetLocalVersion returns the new value
                // afterwards.
                xmlNodeList[0].InnerText = value;
            }
            // The document is saved even when no version node exists, which writes it back
            // unchanged.
            xml.Save(Application.StartupPath + "\\" + ClientConfigName);

        }

        /// <summary>
        /// 读取SERVER上ClientConfig.xml相关版本信息
        /// </summary>
        /// <returns></returns>       
        public static string GetServerVersion(string path)
        {
            string serverVersion = string.Empty;
            try
            {
                XmlDocument server_xml = new XmlDocument();
                // XmlDocument.Load accepts a file path or a URL here. The document is not cached,
                // so each call reads the source again.
                server_xml.Load(path);
                XmlNodeList xnlist = server_xml.SelectNodes(LOCAL_VERSION);
                if (xnlist.Count > 0)
                {
                    serverVersion = xnlist[0].InnerText;
                }
               
            }
            catch (Exception)
            { 
            }
            // Any load or parse failure is swallowed, so an empty string means the version was
            // missing or could not be read.
            return serverVersion;
        }

        public static string GetTmpPath()
        { 
            XmlDocument xmlDoc = GetClientConfigXmlDoc();
            XmlNodeList xNodeList = xmlDoc.SelectNodes(TMP_ZIP_PATH);
            string tmp_zip_path = "";
            // Uses the same first-match rule as GetLocalVersion, for SOHS/Tmp_Zip_Path; the result
            // is empty when the node is absent.
            if (xNodeList.Count > 0)
            {
                tmp_zip_path = xNodeList[0].InnerText;
            }
            return tmp_zip_path;
 
        }


        /// <summary>
        /// 下载配置文件
        /// </summary>
        /// <param name="localFilePath"></param>
        /// <param name="serverPath"></param>
        /// <param name="bean"></param>
        /// <returns></returns>
        public static bool DownLoadFile(string localFilePath, string serverPath, DownloadInfoBean bean)
        {
            // Protocol names are compared exactly, so a lower-case "ftp" falls through to the
            // logged failure and false.
            if (bean.UrlProtocol == "FTP" && bean.NewVersionPath != "")
            {
                return DownLoadFTPFile(localFilePath, serverPath, bean);
            }
            else if (bean.UrlProtocol == "HTTP" && bean.NewVersionPath != "")
            {
                // Goes to the three-argument HTTP overload, which places the file under
                // localFilePath at serverPath.
                return DownLoadHTTPFile(localFilePath, serverPath, bean);
            }
            else
            {
                log.Info("下载配置文件错误!不能采用ftp,或http下载！");
            }

            return false;
        }

        /// <summary>
        /// 采用 ftp 下载文件
        /// </summary>
        /// <param name="localFilePath"></param>
        /// <param name="serverPath"></param>
        /// <param name="bean"></param>
        /// <returns></returns>
        public static bool DownLoadFTPFile(string localFilePath, string serverPath, DownloadInfoBean bean)
        {
            bool result = false;
            string ftpsite = bean.Ip;
            string ftpport = bean.Port;
            string getUser = bean.User;
            string getPwd = bean.Password;
            try
            {
                // The stored user and password are expected in encrypted form. If decryption
                // throws, the raw values from the bean are used as they are, so plain-text
                // credentials still work.
                getUser = AESHelper.Decrypt(getUser);
                getPwd = AESHelper.Decrypt(getPwd);
            }
            catch (Exception ex)
            {
                log.Info("FTP用户名，密码解析出错！用原用户名，密码下载！");
                log.Error(ex);
                getUser = bean.User;
                getPwd = bean.Password;
            }

            string ftpReleaseNOPath = bean.FtpReleaseNOPath;
            FtpWebRequest ftpWebRequest;
            Stream ftpStream = null;
            FileStream outputStream = null;
            FtpWebResponse response = null;

            try
            {
                // Creates the folder that holds the target and deletes any previous copy of the
                // file. This matters because the file is opened with OpenOrCreate below, which
                // does not truncate, so an older, longer file would otherwise keep its trailing
                // bytes.
                deleteFilePah(localFilePath + "\\" + serverPath);

                // Example: NewVersionPath "rel" and serverPath "lib/a.dll" give "rel/lib/a.dll";
                // the same serverPath under localFilePath names the local file.
                string url = bean.NewVersionPath + "/" + serverPath;
                ftpWebRequest = (FtpWebRequest)System.Net.WebRequest.Create(new Uri(url));
                // Binary transfer keeps the file bytes unchanged; passive mode, no keep-alive and
                // no proxy apply to this one request.
                ftpWebRequest.UseBinary = true;
                ftpWebRequest.KeepAlive = false;
                ftpWebRequest.UsePassive = true;
                ftpWebRequest.Proxy = null;
                ftpWebRequest.Credentials = new NetworkCredential(getUser, getPwd);

                response = (FtpWebResponse)ftpWebRequest.GetResponse();
                ftpStream = response.GetResponseStream();
                long cl = response.ContentLength;
                int bufferSize = 2048;
                int readCount;
                byte[] buffer = new byte[bufferSize];
                readCount = ftpStream.Read(buffer, 0, bufferSize);

                // serverPath may contain subfolders, so the target's full folder is created first.
                if (!Directory.Exists(Path.GetDirectoryName(localFilePath + "\\" + serverPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(localFilePath + "\\" + serverPath));
                }

                outputStream = new FileStream(localFilePath + "\\" + serverPath, FileMode.OpenOrCreate);

                // Copies 2048-byte blocks until Read returns 0, which marks the end of the stream.
                while (readCount > 0)
                {
                    outputStream.Write(buffer, 0, readCount);
                    readCount = ftpStream.Read(buffer, 0, bufferSize);
                }
                result = true;
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing remote file or a login error, is logged and
                // reported as false; a partly written local file may remain.
                result = false;
                log.Error(ex);
            }
            finally
            {
                // The streams and the response are closed in every case, whether or not the copy
                // finished.
                if (ftpStream != null)
                {
                    ftpStream.Close();
                }
                if (outputStream != null)
                {
                    outputStream.Close();
                }
                if (response != null)
                {
                    response.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// 采用 HTTP 下载文件
        /// </summary>
        /// <param name="localFilePath"></param>
        /// <param name="bean"></param>
        /// <returns></returns>
        public static bool DownLoadHTTPFile(string localFilePath, DownloadInfoBean bean)
        {
            // Downloads from the bean's HttpReleaseNOPath, which is used as the complete URL,
            // straight into localFilePath.
            bool result = false;
            string httpReleaseNOPath = bean.HttpReleaseNOPath;
            if (localFilePath == null || httpReleaseNOPath == null)
            {
                return false;
            }
            FileStream fs = null;
            HttpWebRequest wReq;
            Stream s = null;
            int bufferSize = 2048;
            byte[] buffer = new byte[bufferSize];
            int readCount = 0;
            try
            {
                // Ensures the folder exists and removes any old copy; the FileMode.Create below
                // would also truncate it.
                deleteFilePah(localFilePath);
                string url = httpReleaseNOPath;
                log.Info("Link http url : " + url + " ; ");
                fs = new FileStream(localFilePath, FileMode.Create);
                // No timeout is set here, so the request uses the default HttpWebRequest timeout.
                wReq = (HttpWebRequest)System.Net.WebRequest.Create(url);
                s = wReq.GetResponse().GetResponseStream();
                readCount = s.Read(buffer, 0, bufferSize);
                while (readCount > 0)
                {
                    fs.Write(buffer, 0, readCount);
                    readCount = s.Read(buffer, 0, bufferSize);
                }
                fs.Close();
                s.Close();
                result = true;
            }
            catch
            {
                result = false;
                if (fs != null)
                {
                    fs.Close();
                }
                // Unlike the three-argument overload, errors are not logged here but rethrown
                // after the file is closed. Callers therefore get true, false for a null input, or
                // an exception.
                throw;
            }
            return result;
        }

        /// <summary>
        /// 采用 HTTP 下载文件
        /// </summary>
        /// <param name="localFilePath"></param>
        /// <param name="serverPath"></param>
        /// <param name="bean"></param>
        /// <returns></returns>
        public static bool DownLoadHTTPFile(string localFilePath, string serverPath, DownloadInfoBean bean)
        {
            bool result = false;

            // The base URL is trimmed and given a trailing slash. Example: "rel" becomes "rel/",
            // and with serverPath "lib/a.dll" the download address is "rel/lib/a.dll".
            string httpReleaseNOPath = bean.NewVersionPath.Trim();
            if (!httpReleaseNOPath.EndsWith("/") && !httpReleaseNOPath.EndsWith("\\"))
            {
                httpReleaseNOPath = httpReleaseNOPath + "/";
            }
            if (localFilePath == null || httpReleaseNOPath == null)
            {
                return false;
            }
            FileStream fs = null;
            HttpWebRequest wReq;
            Stream s = null;
            int bufferSize = 2048;
            byte[] buffer = new byte[bufferSize];
            int readCount = 0;
            string downURL=httpReleaseNOPath + serverPath;
            try
            {
               
                // Here localFilePath is the target folder, not the file, so this call only makes
                // sure its parent folder exists. The old file is replaced by the FileMode.Create
                // below.
                deleteFilePah(localFilePath);             
                log.Info("Link http url : " + downURL + " ; ");

                if (!Directory.Exists(Path.GetDirectoryName(localFilePath + "\\" + serverPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(localFilePath + "\\" + serverPath));
                }
                // Windows accepts the mixed separators. FileMode.Create truncates any existing
                // file of that name.
                fs = new FileStream(localFilePath+"/"+serverPath, FileMode.Create);
                wReq = (HttpWebRequest)System.Net.WebRequest.Create(downURL);
                // Timeout limits the wait for the response and ReadTimeout limits each read, both
                // to 5000 ms, so a stalled server ends the download as a failure instead of
                // blocking.
                wReq.Timeout = 5000;
                s = wReq.GetResponse().GetResponseStream();
                s.ReadTimeout = 5000;
                readCount = s.Read(buffer, 0, bufferSize);
                while (readCount > 0)
                {
                    fs.Write(buffer, 0, readCount);
                    readCount = s.Read(buffer, 0, bufferSize);
                }

                result = true;
            }
            catch (Exception ex)
            {
                // Failures are logged with the address and reported as false rather than thrown.
                result = false;              
                log.Error(ex);
                log.InfoFormat("下载文件:{0}失败!", downURL);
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
            return result;
        }

       
     

        /// <summary>
        /// 解析release_no配置文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static ReleaseNOInfoBean praseReleaseNO(string filePath)
        {
            // Builds a ReleaseNOInfoBean from a release XML file. The expected shape is a
            // Release_NO element holding New_Version and Old_Versions, where each child of
            // Old_Versions describes one old version with Version, Availability and optional Add,
            // Update and Delete sections.
            ReleaseNOInfoBean bean = new ReleaseNOInfoBean();

            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.Load(filePath);

                XmlNodeList xnl_newVersion = xmlDoc.SelectNodes(NEW_VERSION);
                // Only the first New_Version counts; without one, New_version keeps the bean's
                // default.
                if (xnl_newVersion.Count > 0)
                {
                    bean.New_version = xnl_newVersion[0].InnerText;
                }

                ArrayList oldVersionList = new ArrayList();
                XmlNodeList xnl_oldVersions = xmlDoc.SelectNodes(OLD_VERSIONS);
                if (xnl_oldVersions.Count > 0)
                {
                    XmlNode xn_oldVersions = xnl_oldVersions[0];
                    XmlNodeList xnl_oldVersionList = xn_oldVersions.ChildNodes;

                    if (xnl_oldVersionList.Count > 0)
                    {
                        // Every child of Old_Versions becomes an entry, whatever its element name;
                        // a comment inside Old_Versions also produces an empty entry.
                        foreach (XmlNode xn_oldVersion in xnl_oldVersionList)
                        {
                            OldVersionInfoBean oldBean = new OldVersionInfoBean();
                            
                            XmlNodeList xnl_oldVersion = xn_oldVersion.ChildNodes;
                            if (xnl_oldVersion != null && xnl_oldVersion.Count > 0)
                            {
                                foreach (XmlNode xn in xnl_oldVersion)
                                {
                                    // Children are matched by exact element name, and unknown
                                    // names are skipped. If a section repeats, the later one
                                    // replaces the lists from the earlier one.
                                    if (xn.Name == OLD_VERSION_VERSION)
                                    {
                                        oldBean.VersionNO = xn.InnerText;
                                    }
                                    else if (xn.Name == AVAILABILITY)
                                    {
                                        oldBean.Availability = xn.InnerText;
                                    }
                                    else if (xn.Name == ADD_FILES)
                                    {
                                        //解析添加节点
                                        ArrayList list = new ArrayList();
                                        // Each section splits its children into folder entries
                                        // (…_Path) and file entries (…_File), kept in document
                                        // order. Example: an Add with Add_Path "lib" and Add_File
                                        // "lib/a.dll" gives AddPathsList ["lib"] and AddFilesList
                                        // ["lib/a.dll"].
                                        ArrayList pathList = new ArrayList();
                                        XmlNodeList xnl_addList = xn.ChildNodes;
                                        if (xnl_addList != null && xnl_addList.Count > 0)
                                        {
                                            foreach (XmlNode xn_add in xnl_addList)
                                            {
                                                if (xn_add.Name == ADD_PATH)
                                                {
                                                    pathList.Add(xn_add.InnerText);
                                                }
                                                else if (xn_add.Name == ADD_FILE)
                                                {
                                                    list.Add(xn_add.InnerText);
                                                }
                                            }
                                        }
                                        oldBean.AddFilesList = list;
                                        oldBean.AddPathsList = pathList;
                                    }
                                    else if (xn.Name == UPDATE_FILES)
                                    {
                                        //解析跟新节点
                                        ArrayList list = new ArrayList();
                                        ArrayList pathList = new ArrayList();
                                        XmlNodeList xnl_updateList = xn.ChildNodes;
                                        if (xnl_updateList != null && xnl_updateList.Count > 0)
                                        {
                                            foreach (XmlNode xn_update in xnl_updateList)
                                            {
                                                if (xn_update.Name == UPDATE_PATH)
                                                {
                                                    pathList.Add(xn_update.InnerText);
                                                }
                                                else if (xn_update.Name == UPDATE_FILE)
                                                {
                                                    list.Add(xn_update.InnerText);
                                                }

                                            }
                                        }
                                        oldBean.UpdateFilesList = list;
                                        oldBean.UpdatePathsList = pathList;
                                    }
                                    else if (xn.Name == DELETE_FILES)
                                    {
                                        //解析删除节点
                                        ArrayList list = new ArrayList();
                                        ArrayList pathList = new ArrayList();
                                        XmlNodeList xnl_deleteList = xn.ChildNodes;
                                        if (xnl_deleteList != null && xnl_deleteList.Count > 0)
                                        {
                                            foreach (XmlNode xn_delete in xnl_deleteList)
                                            {
                                                if (xn_delete.Name == DELETE_PATH)
                                                {
                                                    pathList.Add(xn_delete.InnerText);
                                                }
                                                else if (xn_delete.Name == DELETE_FILE)
                                                {
                                                    list.Add(xn_delete.InnerText);
                                                }
                                            }
                                        }
                                        oldBean.DeleteFilesList = list;
                                        oldBean.DeletePathsList = pathList;

                                    }
                                }
                            }
                            // The entry is added even when it has no children.
                            oldVersionList.Add(oldBean);
                        }
                    }
                }
                // Set whenever the file loads, as an empty list if Old_Versions is missing or has
                // no children.
                bean.Old_versionList = oldVersionList;
            }
            catch
            {
                // Load and parse errors reach the caller unchanged.
                throw;
            }
            return bean;
        }

        /// <summary>
        /// 解压配置文件
        /// </summary>
        /// <param name="password"></param>
        /// <param name="zipPathAndFile"></param>
        /// <param name="outputFolder"></param>
        /// <returns></returns>
        public static bool UnZipFiles(string zipPathAndFile, string outputFolder, string password, bool deleteZipFile)
        {
            // A missing archive returns false at once, and nothing is created or deleted.
            if (!File.Exists(zipPathAndFile))
            {
                //解压失败 
                return false;
            }
            try
            {
                using (ZipInputStream zipInput = new ZipInputStream(File.OpenRead(zipPathAndFile)))
                {
                    // The password is applied only when it is non-empty.
                    if (password != null && password != string.Empty)
                    {
                        zipInput.Password = password;
                    }
                    string fileName;
                    ZipEntry entry;
                    string decompressionPath = outputFolder;
                    // Full path of the output folder with a trailing separator, used below to
                    // check that each entry stays inside it. The separator keeps a sibling such as
                    // "out2" from passing as inside "out".
                    string decompressionFullPath = Path.GetFullPath(decompressionPath + "\\");
                    while ((entry = zipInput.GetNextEntry()) != null)
                    {
                        // Folder entries have names ending in a separator and therefore an empty
                        // file name. They are not written, because folders are created from the
                        // file paths below.
                        fileName = Path.GetFileName(entry.Name);
                        if (decompressionPath != "")
                        {
                            Directory.CreateDirectory(decompressionPath);
                        }
                        if (fileName != String.Empty)
                        {
                            string extractFileName = string.Empty;
                            // When the archive is ClientConfig.xml.zip, each file entry is written
                            // as ClientConfig.xml in the output folder, whatever its name inside
                            // the archive. Otherwise the entry's own relative path is kept.
                            if (zipPathAndFile.EndsWith(GetFileZipName(ClientConfigName)))
                            {
                                extractFileName = decompressionPath + "\\" + ClientConfigName;
                            }
                            else
                            {
                                extractFileName = decompressionPath + "\\" + entry.Name;
                            }
                          // Removes a space that follows a backslash. Example: "out\ lib\a.dll"
                          // becomes "out\lib\a.dll".
                          extractFileName = extractFileName.Replace("\\ ", "\\");
                            // Entries that resolve outside the output folder are logged and
                            // skipped. Example: with output "C:\t", the entry "..\a.dll" resolves
                            // to "C:\a.dll", which does not start with "C:\t\".
                            if (!Path.GetFullPath(extractFileName).StartsWith(decompressionFullPath, StringComparison.OrdinalIgnoreCase))
                            {
                                log.Info("解压跳过目录外的文件:" + entry.Name);
                                continue;
                            }
                            string extractDirPath = Path.GetDirectoryName(extractFileName);
                            if (!Directory.Exists(extractDirPath))
                            {
                                Directory.CreateDirectory(extractDirPath);

                            }
                            // File.Create replaces any existing file, so unpacking again
                            // overwrites earlier results.
                            using (FileStream fWriter = File.Create(extractFileName))
                            {
                                int size = 2048;
                                byte[] data = new byte[2048];
                                // ZipInputStream.Read returns only the current entry's data and
                                // then 0 at its end, which ends this loop before the next entry is
                                // fetched.
                                while (true)
                                {
                                    size = zipInput.Read(data, 0, data.Length);
                                    if (size > 0)
                                    {
                                        fWriter.Write(data, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                fWriter.Flush();
                                fWriter.Close();
                            }
                        }
                    }
                    zipInput.Close();
                }
                // The archive is deleted only after every entry is processed; on any failure it
                // stays in place.
                if (deleteZipFile)
                {
                    File.Delete(zipPathAndFile);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Errors while reading or writing are logged and reported as false; files already
                // extracted remain.
                log.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 获取加密后的文件名
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static string GetFileZipName(string filename)
        {
            // Example: "ClientConfig.xml" gives "ClientConfig.xml.zip", the name UnZipFiles checks
            // for.
            return filename + DTSZipSuffix;
        }

        public static void DeleteFolder(string dir)
        {
            if (Directory.Exists(dir)) //如果存在这个文件夹删除之 
            {

                string[] files = Directory.GetFiles(dir);
                foreach (string f in files)
                {
                    FileInfo fileInfo = new FileInfo(f);

                    // File.Delete cannot remove a read-only file, so the flag is cleared first;
                    // the check reads the attribute flags as text.
                    if (fileInfo.Attributes.ToString().IndexOf("ReadOnly") != -1)
                    {
                        fileInfo.Attributes = FileAttributes.Normal;
                    }

                    File.Delete(f);
                }
                // Each subfolder is emptied by this same method first, so the read-only flags on
                // its files are cleared as well.
                foreach (string d in Directory.GetDirectories(dir))
                {
                    DeleteFolder(d);
                }

                // Deletes the folder, which now holds no files, along with anything left inside
                // it.
                Directory.Delete(dir, true);
            }
        }

       
        /// <summary>
        /// 删除file文件路径
        /// </summary>
        /// <param name="localFilePath"></param>
        public static void deleteFilePah(string localFilePath)
        {
          
            // Makes sure the file's folder exists, then removes the file if present, so a download
            // can create it fresh.
            string loacl_Path = Path.GetDirectoryName(localFilePath);
            if (!Directory.Exists(loacl_Path))
            {
                Directory.CreateDirectory(loacl_Path);
            }
            if (File.Exists(localFilePath))
            {
                File.Delete(localFilePath);
            }
        }

    }
}
