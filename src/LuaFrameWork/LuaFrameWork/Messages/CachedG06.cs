/*
 * Caches Lua source fetched from the server as password-protected zip files under HOST_Data\<login
 * server>\LuaSourceBuffer, each named userID_strategyID_version.zip. GetInstance creates the
 * single shared instance, registers it with CallBackClass under "G06" and sets the shared cache
 * path, so it must run before the other calls. GetLuaContent returns cached text; on a miss or an
 * unreadable zip it sends a G05 request and returns an empty string. The server's reply arrives
 * later through OnSCSEventMessage, which writes the zip and passes the text to each listener
 * registered for that message type. One static lock serializes cache reads, deletes and incoming
 * replies.
 */
using System;
using System.Collections.Generic;

using LuaFrameWork.SCSMessage;
using System.Windows.Forms;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Reflection;
using log4net;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;

namespace LuaFrameWork.Messages
{
    /// <summary>
    /// lua源码本地化，避免重新下载,减少交互
    /// </summary>
    public class CachedG06 : ISCSEventListener
    {
        /// <summary>
        /// Logger named after the declaring type, used by the error paths below.
        /// </summary>
        protected readonly ILog log = LogManager.GetLogger
            (System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Matches the four-argument listener callback through which fetched content is handed out.
        /// </summary>
        public delegate void OnSCSG06EventHander(string userID, string strategyID, string version, string content);

        //自己的全局实例
        private static CachedG06 m_CachedG06;

        public CachedG06()
        {
        }

        /// <summary>
        /// Lazily creates the shared instance on the first call and returns it unchanged
        /// afterwards, so the cache path stays tied to the login server name seen at that first
        /// call.
        /// </summary>
        public static CachedG06 GetInstance()
        {
            if (m_CachedG06 == null)
            {
                m_CachedG06 = new CachedG06();
                CallBackClass.AddSCSListener("G06", m_CachedG06);
                // For example, login server S1 gives <startup path>\HOST_Data\S1\LuaSourceBuffer\,
                // which ends in a backslash so file names can be appended directly.
                m_cachedpath = Application.StartupPath + "\\HOST_Data\\" + CallBackClass.LoginServerName
                        + "\\LuaSourceBuffer\\";
            }
            return m_CachedG06;
        }

        /// <summary>
        /// Held by GetLuaContent, DeleteLuaCachInfo and OnSCSEventMessage, so a zip is not read
        /// while it is being rewritten or deleted.
        /// </summary>
        private static object m_lockObj = new object();
        /// <summary>
        /// Stays empty until GetInstance runs; IsInCacheDir then falls back to the working
        /// directory as the base.
        /// </summary>
        private static string m_cachedpath = "";

        /// <summary>
        /// Rejects paths that resolve outside the cache folder, such as an ID containing "..\", by
        /// comparing full paths case-insensitively. The separator is appended so that a sibling
        /// folder whose name only starts with the same text, such as LuaSourceBuffer2, does not
        /// pass. Any path that GetFullPath cannot handle counts as outside.
        /// </summary>
        private static bool IsInCacheDir(string path)
        {
            try
            {
                string baseDir = Path.GetFullPath(string.IsNullOrEmpty(m_cachedpath) ? "." : m_cachedpath);
                if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    baseDir += Path.DirectorySeparatorChar;
                }
                return Path.GetFullPath(path).StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 获取LUA代码
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="strategyID"></param>
        /// <param name="version"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public string GetLuaContent(string userID, string strategyID, string version, LuaContentType type)
        {
            lock (m_lockObj)
            {
                // The "ROOT" version has no source, so an empty string is returned without
                // touching disk or sending a request.
                if (version == "ROOT")
                {
                    return "";
                }

                string zipfile = m_cachedpath + userID + "_" + strategyID + "_" + version + ".zip";

                string scontent = "";
                if (IsInCacheDir(zipfile) && File.Exists(zipfile))
                {
                    // ReadZipFile returns empty both on failure and for an empty script. In either
                    // case the zip is deleted and a fresh copy is requested.
                    scontent = ReadZipFile(userID, strategyID, version);
                    if (scontent == "")
                    {
                        DeleteLuaCachInfo(userID, strategyID, version);
                        SendG05Msg(userID, strategyID, version, type);
                    }
                }
                else
                {
                    SendG05Msg(userID, strategyID, version, type);
                }

                // On a miss the caller gets an empty string now and receives the text later
                // through the registered listeners.
                return scontent;
            }
        }

        /// <summary>
        /// Bypasses the cache. It removes any cached zip for this key, sends G05, and returns the
        /// Details of the reply from GetResponse. It returns an empty string when there is no reply
        /// or when ResponseType is not "1". The reply is not written to the cache here, and
        /// m_lockObj is not taken.
        /// </summary>
        public string GetLuaContent_Sync(string userID, string strategyID, string version, LuaContentType type)
        {
            if (version == "ROOT")
            {
                return "";
            }

            string zipfile = m_cachedpath + userID + "_" + strategyID + "_" + version + ".zip";

            System.String rVal = "";
            if (IsInCacheDir(zipfile) && File.Exists(zipfile))
            {
                File.Delete(zipfile);
            }

            G05 gmsg = new G05();
            gmsg.CodeID = strategyID;
            gmsg.CodeType = "2";
            gmsg.MessageType = "G05";
            gmsg.UserID = userID;
            gmsg.VersionID = version;
            gmsg.SendMsg();

            gmsg = gmsg.GetResponse() as G05 as G05;
            if (gmsg == null)
            {
                return "";
            }
            if (gmsg.ResponseType != "1")
            {
                rVal = "";
            }
            else
            {
                rVal = gmsg.Details;
            }
            return rVal;

        }

        /// <summary>
        /// Sends a G05 request with CodeType "2" for one script version, holding
        /// CallBackClass.Lock4G05. Callers in GetLuaContent already hold m_lockObj, so the lock
        /// order is m_lockObj, then Lock4G05.
        /// </summary>
        private void SendG05Msg(string userID, string strategyID, string version, LuaContentType type)
        {
            lock (CallBackClass.Lock4G05)
            {
                G05 msg = new G05();
                msg.CodeID = strategyID;
                msg.CodeType = "2";
                msg.MessageType = "G05";
                msg.UserID = userID;
                msg.VersionID = version;
                msg.SendMsg();
            }
        }

        /// <summary>
        /// Builds the same G05 request as SendG05Msg without taking Lock4G05.
        /// </summary>
        private void SendG05Msg_NotLock(string userID, string strategyID, string version, LuaContentType type)
        {
            G05 msg = new G05();
            msg.CodeID = strategyID;
            msg.CodeType = "2";
            msg.MessageType = "G05";
            msg.UserID = userID;
            msg.VersionID = version;
            msg.SendMsg();
        }

        /// <summary>
        /// 接受数据
        /// </summary>
        /// <param name="callBackValue"></param>
        /// <returns></returns>
        public void OnSCSEventMessage(SCSBaseMessage callBackValue)
        {
            // Dispatches to the shared instance under m_lockObj, so writing a reply's zip cannot
            // overlap a cache read or delete.
            lock (m_lockObj)
            {
                m_CachedG06.SendData2UI(callBackValue);
            }
        }

        /// <summary>
        /// 接受数据
        /// </summary>
        /// <param name="callBackValue"></param>
        /// <returns></returns>
        private void SendData2UI(SCSBaseMessage callBackValue)
        {
            // "1" marks a successful reply; any other value is handled as a rejection.
            if (callBackValue.ResponseType == "1")
            {
                try
                {
                    string formatXmlDoc = callBackValue.Details;

                    // Created here because a reply can arrive before any cache file exists.
                    if (!Directory.Exists(m_cachedpath))
                    {
                        Directory.CreateDirectory(m_cachedpath);
                    }

                    //写入本地代码文件
                    WriteBufferFile(callBackValue.UserID, callBackValue.CodeID, callBackValue.VersionID, callBackValue.Details);

                    List<ISCSEventListener> SCSListeners;
                    // The dictionary stays locked while each listener runs. A listener that
                    // changes this same list during the loop would break the foreach.
                    lock (CallBackClass.SCSListenerDic)
                    {
                        if (CallBackClass.SCSListenerDic.ContainsKey(callBackValue.MessageType))
                        {
                            SCSListeners = CallBackClass.SCSListenerDic[callBackValue.MessageType];
                            if (SCSListeners != null && SCSListeners.Count > 0)
                            {
                                foreach (ISCSEventListener listener in SCSListeners)
                                {
                                    // Listeners get the raw Details text, which has just been
                                    // saved to the zip.
                                    listener.OnSCSEventMessage(callBackValue.UserID, callBackValue.CodeID, callBackValue.VersionID, formatXmlDoc);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LuaFrameWork.SMGui.Common.SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                    // On any failure the raw reply is written to Logs\Error.xml, replacing the
                    // previous dump. Listeners not yet reached when the failure occurred get no
                    // notice.
                    File.WriteAllText(Application.StartupPath + "\\Logs\\Error.xml", callBackValue.Details);
                }
            }
            else
            {
                //发送响应错误信息
                log.InfoFormat("G06 ResponseType :'{0}',StrategyID:'{1}' ,RejectReason:'{2}' ,Detail:'{3}',Msg:'{4}'", callBackValue.ResponseType, callBackValue.CodeID, callBackValue.RejectReason, callBackValue.Details, CommonClass.getMappingString(callBackValue.RejectReason));

                List<ISCSEventListener> SCSListeners;
                lock (CallBackClass.SCSListenerDic)
                {
                    if (CallBackClass.SCSListenerDic.ContainsKey(callBackValue.MessageType))
                    {
                        SCSListeners = CallBackClass.SCSListenerDic[callBackValue.MessageType];
                        if (SCSListeners != null && SCSListeners.Count > 0)
                        {
                            foreach (ISCSEventListener listener in SCSListeners)
                            {
                                // Listeners receive an empty content string, which tells them this
                                // request failed.
                                listener.OnSCSEventMessage(callBackValue.UserID, callBackValue.CodeID, callBackValue.VersionID, "");
                            }
                        }
                    }
                }

                // The warning shows the rejection code together with its mapped text.
                BaseMessageBox.Show(string.Format("取得策略/函数信息失败! 名称:{0} 版本:{1} 错误编号:{2} 原因:{3}", callBackValue.CodeID, callBackValue.VersionID, callBackValue.RejectReason, CommonClass.getMappingString(callBackValue.RejectReason)), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Both of these overloads do nothing; this class acts only on the SCSBaseMessage overload.
        /// </summary>
        public void OnSCSEventMessage(string strategyID, string xmlDoc)
        {
        }

        public void OnSCSEventMessage(string userID, string strategyID, string version, string content)
        {
        }

        /// <summary>
        /// 删除lua代码
        /// </summary>
        /// <param name="strategyID"></param>
        /// <param name="version"></param>
        public void DeleteLuaCachInfo(string userID, string strategyID, string version)
        {
            // Stops a delete from interleaving with a read in GetLuaContent. The lock is
            // reentrant, so the call made from inside GetLuaContent does not block.
            lock (m_lockObj)
            {
                LuaContentKey key = new LuaContentKey(userID, strategyID, version);
                string fileName = m_cachedpath + userID + "_" + strategyID + "_" + version + ".zip";

                try
                {
                    if (IsInCacheDir(fileName) && File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }
                }
                catch (Exception ex)
                {
                    // Delete failures, such as a file held open, are logged and otherwise ignored.
                    log.Error(ex);
                }
            }
        }

        /// <summary>
        ///  把内容写入本地文件
        /// </summary>
        /// <param name="versionID"></param>
        /// <param name="content"></param>
        public void WriteBufferFile(string userID, string strategyID, string version, string content)
        {
            // Packs the content as a single entry named userID_strategyID_version.lua inside the
            // zip of the same base name. The text first goes to a temp file under tmp and is then
            // streamed into the zip.
            string fileName = userID + "_" + strategyID + "_" + version;

            //临时文件存储目录
            string tmpFileDir = m_cachedpath + "\\tmp\\" + fileName + ".lua";

            // Both the temp file and the zip must resolve inside the cache folder; otherwise
            // nothing is written.
            if (!IsInCacheDir(tmpFileDir) || !IsInCacheDir(m_cachedpath + "\\" + fileName + ".zip"))
            {
                log.Error("Invalid cache file name: " + fileName);
                return;
            }

            try
            {
                if (!Directory.Exists(System.IO.Path.GetDirectoryName(tmpFileDir)))
                {
                    Directory.CreateDirectory(System.IO.Path.GetDirectoryName(tmpFileDir));
                }

                //生成临时lua文件，后面压缩到zip目录中
                using (StreamWriter writer = new StreamWriter(tmpFileDir))
                {
                    writer.Write(content);
                }


                //定义压缩文件实例
                using (ZipOutputStream ZipFile = new ZipOutputStream(File.Create(m_cachedpath + "\\" + fileName + ".zip")))
                {
                    // Level 9 is maximum compression. The password must match the one ReadZipFile
                    // sets.
                    ZipFile.SetLevel(9);
                    ZipFile.Password = "dts";

                    byte[] bufferByte = new byte[4096];


                    //把文件添加到压缩文件
                    ZipEntry ze = new ZipEntry(Path.GetFileName(tmpFileDir));
                    ze.DateTime = DateTime.Now;
                    ZipFile.PutNextEntry(ze);

                    using (FileStream FStream = File.OpenRead(tmpFileDir))
                    {
                        int S;
                        do
                        {
                            // Copies in 4096-byte chunks. For example, a 5000-byte file takes
                            // reads of 4096, then 904, then a final 0, which ends the loop after a
                            // zero-length write.
                            S = FStream.Read(bufferByte, 0, bufferByte.Length);
                            ZipFile.Write(bufferByte, 0, S);
                        } while (S > 0);
                    }

                    ZipFile.Finish();
                    ZipFile.Close();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex); //将错误信息记入日志文件中
            }
            finally
            {
                //发生临时文件是否存在
                if (File.Exists(tmpFileDir))
                {
                    // The temp file is removed whether or not zipping succeeded, so only the zip
                    // remains in the cache.
                    File.Delete(tmpFileDir);
                }
            }
        }

        /// <summary>
        /// 读取lua文件
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="strategyID"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        private string ReadZipFile(string userID, string strategyID, string version)
        {
            // Reverses WriteBufferFile: it extracts the entry to the same temp .lua path, reads it
            // as text and deletes the temp file. Any error is logged and yields an empty string,
            // which GetLuaContent treats as a bad cache entry.
            string fileName = userID + "_" + strategyID + "_" + version;

            string tmpFileDir = m_cachedpath + "\\tmp\\" + fileName + ".lua";

            if (!IsInCacheDir(tmpFileDir) || !IsInCacheDir(m_cachedpath + "\\" + fileName + ".zip"))
            {
                log.Error("Invalid cache file name: " + fileName);
                return "";
            }

            string strZipPath = "dts";
            try
            {

                using (ZipInputStream s = new ZipInputStream(File.OpenRead(m_cachedpath + "\\" + fileName + ".zip")))
                {
                    s.Password = strZipPath;

                    ZipEntry theEntry;

                    byte[] data = null;
                    int size = 2048;
                    // Every entry is extracted to the same temp path, which File.Create truncates
                    // each time, so with several entries only the last entry's bytes remain.
                    while ((theEntry = s.GetNextEntry()) != null)
                    {
                        size = 2048;
                        data = new byte[2048];

                        using (FileStream streamWriter = File.Create(tmpFileDir))
                        {
                            while (true)
                            {
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }

                            streamWriter.Flush();
                            streamWriter.Close();
                        }
                    }
                }

                if (!Directory.Exists(Path.GetDirectoryName(tmpFileDir)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(tmpFileDir));
                }

                string result = "";
                // The StreamWriter in WriteBufferFile writes UTF-8 by default, and this reader
                // also assumes UTF-8 when there is no byte order mark.
                using (StreamReader reader = new StreamReader(tmpFileDir))
                {
                    result = reader.ReadToEnd();
                }

                if (File.Exists(tmpFileDir))
                {
                    File.Delete(tmpFileDir);
                }

                return result;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return "";
            }
        }
    }

    /// <summary>
    /// Groups the same three values that form the cache file names.
    /// </summary>
    public struct LuaContentKey
    {
        public LuaContentKey(string userID, string strategyID,
            string version)
        {
            m_userID = userID;
            m_strategyID = strategyID;
            m_version = version;
        }
        private string m_userID;
        public string UserID
        {
            get { return m_userID; }
            set { m_userID = value; }
        }
        private string m_strategyID;
        public string StrategyID
        {
            get { return m_strategyID; }
            set { m_strategyID = value; }
        }
        private string m_version;
        public string Version
        {
            get { return m_version; }
            set { m_version = value; }
        }
    }
}
