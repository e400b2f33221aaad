/*
 * Uploads a local file to a web service, or downloads one from it, and reports the outcome to a
 * Lua function as a status of "1" or "0" plus a message. Each class's Do runs on the thread
 * started by StartProcess. It reports only through InvokeCallBackFunc, so results reach Lua on the
 * main form's thread. Both classes pick the service the same way: the shared MainInterface when ip
 * or port is empty, otherwise a per-URL instance built from ip and port and cached in
 * WebServices4SM.Instance. Exceptions are logged and turned into failure callbacks rather than
 * rethrown.
 */
using System;
using System.Windows.Forms;
using System.IO;
using log4net;
using LuaFrameWork.SMGui.Utils;


namespace SMLibrary.SMGui.Utils
{
    //以异步方式调用WebServices实现文件上传
    internal class CUpLoadWSFileAsync : AsyncLuaProcessObj
    {
        private string m_key = string.Empty;
        private string m_fileName = string.Empty;
        private string m_inPutFileName = string.Empty;

        private string m_webserviceIp = string.Empty;
        private string m_webservicePort = string.Empty;
        private bool m_bPublicFile = false;

        //上传
        public CUpLoadWSFileAsync(string ip, string port, string key, string fileName, string inPutFileName, string guid, LuaTools luaTools, string luaCallBackFunc, bool bPublicFile)
            : base(guid, luaTools, luaCallBackFunc)
        {
            m_webserviceIp = ip;
            m_webservicePort = port;
            m_key = key;
            m_fileName = fileName;
            m_inPutFileName = inPutFileName;
            m_bPublicFile = bPublicFile;
        }

        public override void Do()
        {

            string strKey = m_key;
            string strVersion = "1.0";
            // An empty key ends the upload at once with a failure callback. A null key is not
            // equal to "" and passes this check.
            if (strKey == "")
            {
                InvokeCallBackFunc("0", "上传失败,key是空");
                return;
            }
            try
            {
                byte[] inputArray = null;
                using (FileStream fs = new FileStream(m_inPutFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // Size in MiB. The limit is strictly greater than 20, so a file of exactly
                    // 20971520 bytes (20.0) is accepted, while one byte more is refused.
                    double fileLen = fs.Length / 1024d / 1024d;
                    if (fileLen > 20)
                    {
                        InvokeCallBackFunc("0", "上传失败,上传文件大小不能超过20M");
                        return;
                    }
                    // The whole file is held in memory and sent as a single byte array.
                    inputArray = new byte[fs.Length];
                    fs.Read(inputArray, 0, inputArray.Length);
                    fs.Seek(0, SeekOrigin.Begin);
                }

                string strUserID = "0";
                // Public files are sent with user ID "0". Private files use the logged-in user's
                // ID, or "default" when that is empty.
                if (!m_bPublicFile)
                {
                    strUserID = LuaFrameWork.CallBackClass.DZHUserID;
                    if (strUserID == "")
                    {
                        log.Info("UpLoadWSFile userID is null,use default");
                        strUserID = "default";
                    }
                }

                WebServices4SM ws = WebServices4SM.Instance;
                bool bReturn = false;
                // Both ip and port are needed to pick a specific server; if either is empty, the
                // shared MainInterface is used.
                if (string.IsNullOrEmpty(m_webserviceIp) || string.IsNullOrEmpty(m_webservicePort))
                {

                    try
                    {
                        bReturn = WebServices4SM.MainInterface.StrategyAttachmentUpload(strKey, strVersion, strUserID, inputArray, m_fileName);

                    }
                    catch (Exception e)
                    {
                        // bReturn stays false after this, so the "上传失败" callback below still fires
                        // after the disconnection message.
                        log.Info(e);
                        StrategyMonitor.SMGui.Utils.DTSTools.ShowWebDisconMessage();
                    }
                }
                else
                {
                    string ips = m_webserviceIp.Trim();
                    if (!ips.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                    {
                        ips = "https://" + ips;
                    }
                    string wsUrl = string.Format("{0}:{1}/WebServices4SLSM.asmx", ips, m_webservicePort);
                    log.DebugFormat("UpLoadPublicWSFileAsyncWithIpPort url:{0}", wsUrl);
                    try
                    {
                        // Services are cached per URL, so only the first call for a URL adds an
                        // instance; later calls reuse it.
                        if (WebServices4SM.Instance[wsUrl] == null)
                        {
                            WebServices4SM.Instance.AddServicesInstance(wsUrl);
                        }
                        LuaFrameWork.WebServicesInterface4SM.WebServices4SLSM ws_4sm = WebServices4SM.Instance[wsUrl];
                        if (ws_4sm != null)
                        {
                            bReturn = ws_4sm.StrategyAttachmentUpload(strKey, strVersion, strUserID, inputArray, m_fileName);
                        }
                        else
                        {
                            log.InfoFormat("连接WebService失败，WebServiceUrl:{0}", wsUrl);
                            // bReturn stays false on this path and in the catch below, so the Lua
                            // function then receives a second "0" call from the check after this
                            // block.
                            InvokeCallBackFunc("0", string.Format("连接WebService失败，WebServiceUrl:{0}", wsUrl));
                        }
                    }
                    catch (Exception e)
                    {
                        log.Info(e);
                        InvokeCallBackFunc("0", "上传失败" + e.Message);
                        StrategyMonitor.SMGui.Utils.DTSTools.ShowWebDisconMessage();
                    }
                }
                if (bReturn)
                {
                    InvokeCallBackFunc("1", "上传成功");
                }
                else
                {
                    InvokeCallBackFunc("0", "上传失败");
                }
            }
            catch (Exception ex)
            {
                // Catches errors outside the inner service blocks, such as the input file failing
                // to open, and appends the exception message to the failure text.
                log.Info(ex);
                InvokeCallBackFunc("0", "上传失败" + ex.Message);
            }
        }
    }



    //添加以委托方式创建的异步调用,实现文件下载
    internal class CDownLoadWSFileAsync : AsyncLuaProcessObj
    {
        private string m_key = string.Empty;
        private string m_fileName = string.Empty;
        private string m_outPutFilePName = string.Empty;

        private string m_webserviceIp = string.Empty;
        private string m_webservicePort = string.Empty;
        private bool m_bPublicFile = false;

        //下载异步类的构造函数
        public CDownLoadWSFileAsync(string ip, string port, string key, string fileName, string outPutFilePName, string guid, LuaTools luaTools, string luaCallBackFunc, bool bPublicFile)
            : base(guid, luaTools, luaCallBackFunc)
        {
            m_webserviceIp = ip;
            m_webservicePort = port;
            m_key = key;
            m_fileName = fileName;
            m_outPutFilePName = outPutFilePName;
            m_bPublicFile = bPublicFile;
        }

        public override void Do()
        {
            string strKey = m_key;
            string strVersion = "1.0";
            // Same key check as the upload: for an empty key, no directory is created and no
            // service is called.
            if (strKey == "")
            {
                InvokeCallBackFunc("0", "下载失败,key是空");
                return;
            }
            try
            {
                string struserID = "0";
                if (!m_bPublicFile)
                {
                    struserID = LuaFrameWork.CallBackClass.DZHUserID;
                    if (struserID == "")
                    {
                        log.Info("DownLoadWSFileAsync userID is null,use default");
                        struserID = "default";
                    }
                }


                //创建目录
                FileInfo file = new FileInfo(m_outPutFilePName);
                // The output folder is created before the service call, so it exists even when the
                // download then fails.
                string pathtemp = file.DirectoryName;
                if (!Directory.Exists(pathtemp))
                {
                    Directory.CreateDirectory(pathtemp);
                }


                byte[] outPutByte = null;
                WebServices4SM ws = WebServices4SM.Instance;
                // Service selection matches the upload: the shared interface if ip or port is
                // empty, otherwise the cached per-URL instance.
                if (string.IsNullOrEmpty(m_webserviceIp) || string.IsNullOrEmpty(m_webservicePort))
                {

                    try
                    {
                        outPutByte = WebServices4SM.MainInterface.StrategyAttachmentDownload(strKey, strVersion, struserID, m_fileName);
                    }
                    catch (Exception e)
                    {
                        log.Info(e);
                        // outPutByte stays null after this, so Lua receives the "server returned
                        // empty" failure from the check below.
                        StrategyMonitor.SMGui.Utils.DTSTools.ShowWebDisconMessage();
                    }

                }
                else
                {
                    string ips = m_webserviceIp.Trim();
                    if (!ips.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                    {
                        ips = "https://" + ips;
                    }
                    string wsUrl = string.Format("{0}:{1}/WebServices4SLSM.asmx", ips, m_webservicePort);
                    log.DebugFormat("DownLoadPublicWSFileAsyncWithIpPort url:{0}", wsUrl);
                    try
                    {
                        if (WebServices4SM.Instance[wsUrl] == null)
                        {
                            WebServices4SM.Instance.AddServicesInstance(wsUrl);
                        }
                        LuaFrameWork.WebServicesInterface4SM.WebServices4SLSM ws_4sm = WebServices4SM.Instance[wsUrl];
                        if (ws_4sm != null)
                        {
                            outPutByte = ws_4sm.StrategyAttachmentDownload(strKey, strVersion, struserID, m_fileName);
                        }
                        else
                        {
                            log.InfoFormat("连接WebService失败，WebServiceUrl:{0}", wsUrl);
                            // outPutByte stays null on this path and in the catch below, so a
                            // second "0" callback follows from the null check.
                            InvokeCallBackFunc("0", string.Format("连接WebService失败，WebServiceUrl:{0}", wsUrl));
                        }
                    }
                    catch (Exception e)
                    {
                        log.Info(e);
                        InvokeCallBackFunc("0", "下载失败" + e.Message);
                        StrategyMonitor.SMGui.Utils.DTSTools.ShowWebDisconMessage();
                    }

                }
                // A null result, whether returned by the service or left by a caught error, is
                // reported as file not found. An empty array still counts as success and writes a
                // zero-length file.
                if (outPutByte != null)
                {
                    // FileMode.Create overwrites any existing file at the same path.
                    using (FileStream fs = new FileStream(m_outPutFilePName, FileMode.Create))
                    {
                        fs.Write(outPutByte, 0, outPutByte.Length);
                    }
                    InvokeCallBackFunc("1", "下载成功");
                }
                else
                {
                    InvokeCallBackFunc("0", "下载失败,服务器返回空,没找到文件!");
                }
            }
            catch (Exception ex)
            {
                // Covers failures outside the service calls, such as an invalid output path or an
                // error while writing the file.
                log.Info(ex);
                InvokeCallBackFunc("0", "下载失败" + ex.Message);
            }
        }
    }
}
