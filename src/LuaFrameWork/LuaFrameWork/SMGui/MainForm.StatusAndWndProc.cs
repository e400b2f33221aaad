/*
 * Downloads and caches a strategy's XML when the form runs in background-VM mode, and keeps the
 * status strip's server-time, market-link and SS-state indicators current. It also dispatches
 * Windows messages from the parent process and handles the start/stop, property and query menu
 * actions. The download path runs web-service lookup, zip write, unzip, .gds lookup, XML path
 * resolution, then a copy into the XML cache, and the temp files are removed in a finally block.
 * Indicator updates can be called from any thread. Each posts a UI-thread delegate that reads
 * shared CallBackClass dictionaries under a lock and calls SetStripState, which caches the last
 * state in the label's Tag. Message 74 carries a COPYDATASTRUCT, and processLayout routes it by
 * its dwData value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;


using LuaInterface;
using LuaFrameWork.SystemFile;
using LuaFrameWork.Server;
using LuaFrameWork.LocalLuaVM;
using LuaFrameWork.SMGui.Utils;
using LuaFrameWork.SMGui.Common;
using StrategyMonitor.SMGui;
using static StrategyMonitor.SMGui.SystemDataHanlder;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.Utils;

#pragma warning disable 612,618
namespace LuaFrameWork.SMGui
{
    /// <summary>
    /// SM_CLI_Frame基类;
    /// </summary>
    public partial class MainForm :XmlHandlerBaseForm,IEventListener,IDisplayGUIData
    {
        /// <summary>
        /// Acts only in BackgroundRunVM mode. An empty StrategyGUID throws before the try block, so
        /// that exception reaches the caller, while every later exception is only logged. When the
        /// cached file already exists the method returns without downloading or copying anything.
        /// </summary>
        private void BackGroundRunStrategyVM()
        {
            if (this.systemDataHandler.ClientMode != ClientMode.BackgroundRunVM)
            {
                return;
            }

            if (string.IsNullOrEmpty(this.systemDataHandler.StrategyGUID))
            {
                throw new NullReferenceException("策略StrategyGuid不能为空。");
            }

            string tempFileDirectory = Application.StartupPath + TEMP_FILE_PATH;
            string strategyXMLDesDir = Application.StartupPath + XML_LUA_CACHE_PATH;
            string zipFileName = string.Empty;
            string unZipDir = string.Empty;
            string gsFilePath = string.Empty;
            // Cache file name is GUID, underscore, user version: GUID "abc" with version "3" gives
            // "abc_3.xml" under the XML cache directory.
            string targetFile = this.systemDataHandler.StrategyGUID + "_" + this.systemDataHandler.StrategyUserVersion + ".xml";
            try
            {
                {
                    #region
                    // 判断策略缓存目录中是否有目标文件，没有则下载并解压策略服务器文件，从解压包中获取临时缓存目录文件，有则直接再将此临时缓存
                    if (!File.Exists(strategyXMLDesDir + targetFile))
                    {
                        // The service client for the configured URL is registered lazily on first
                        // use; later calls reuse the same indexed instance.
                        if (WebServices4SM.Instance[CallBackClass.WebServiceURL] == null)
                        {
                            WebServices4SM.Instance.AddServicesInstance(CallBackClass.WebServiceURL);
                        }

                        // An empty result logs and returns; the finally block then has nothing to
                        // delete because zipFileName and gsFilePath are still empty.
                        DataTable strategySert = WebServices4SM.Instance[CallBackClass.WebServiceURL].VersionHistoryGetByStrategyGUID(this.systemDataHandler.StrategyGUID, this.systemDataHandler.StrategyUserVersion);
                        if (strategySert.Rows.Count < 1)
                        {
                            log.Info("服务器上不存在策略,策略ID" + this.systemDataHandler.StrategyGUID + "版本号" + this.systemDataHandler.StrategyUserVersion);
                            return;
                        }
                        // Only the first returned row is used. The zip name without extension
                        // becomes the extraction subfolder, so "S1.zip" extracts to TEMP_FILE_PATH
                        // + "S1". The same name later picks the right .gds among several.
                        string serverZipFileName = strategySert.Rows[0]["StrategyZIPFileName"].ToString();
                        unZipDir = Path.GetFileNameWithoutExtension(serverZipFileName);
                        // The second argument joins OwnerID and DZHUserID with a semicolon, e.g.
                        // "o1;u9".
                        byte[] myByteStrategyZipFile = WebServices4SM.Instance[CallBackClass.WebServiceURL].GetDTSStrategyZipFileBySV(serverZipFileName, CallBackClass.OwnerID + ";" + CallBackClass.DZHUserID, this.systemDataHandler.StrategyGUID, this.systemDataHandler.StrategyUserVersion);
                        if (myByteStrategyZipFile == null || myByteStrategyZipFile.Length == 0)
                        {
                            log.Info("服务器上不存在策略,策略ID" + this.systemDataHandler.StrategyGUID + "版本号" + this.systemDataHandler.StrategyUserVersion);
                            return;
                        }

                        // Each call writes to a newly generated GUID file name inside the temp
                        // directory.
                        zipFileName = tempFileDirectory + System.Guid.NewGuid().ToString() + ".zip";
                        // Same directory as tempFileDirectory, so the zip and its extracted folder
                        // sit side by side.
                        string zipFileDirectory = Application.StartupPath + TEMP_FILE_PATH;
                        try
                        {
                            // An existing file is deleted only when no other process holds it; a
                            // failure here is logged and the download continues.
                            if (File.Exists(zipFileName))
                            {
                                bool bIsUserd = DTSTools.IsFileUsedbyAnotherProcess(zipFileName);
                                if (!bIsUserd)
                                {
                                    File.Delete(zipFileName);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            log.Error(e);
                        }

                        // The bytes are written only when this check reports the path free.
                        // FileMode.Create overwrites any file left at that path.
                        bool finished = DTSTools.IsFileUsedbyAnotherProcess(zipFileName, 200);
                        if (!finished)
                        {
                            using (FileStream myFs = new FileStream(zipFileName, FileMode.Create))
                            {
                                myFs.Write(myByteStrategyZipFile, 0, myByteStrategyZipFile.Length);
                            }

                            log.InfoFormat("zip file :{0} download success,fileName :{1}", unZipDir, zipFileName);
                        }

                        // Extraction goes into zipFileDirectory under the unZipDir subfolder. One
                        // retry follows after 500 ms, and a second failure is only logged, so the
                        // .gds search below runs on whatever was extracted.
                        ZipHelper zip = new ZipHelper();
                        bool isSuccess = zip.UnZip(zipFileName, zipFileDirectory, unZipDir);
                        if (!isSuccess)
                        {
                            log.InfoFormat("文件'{0}'解压失败!", zipFileName);
                            Thread.Sleep(500); //解压失败就等500ms重试一次，还不行就不解析
                            isSuccess = zip.UnZip(zipFileName, zipFileDirectory, unZipDir);
                            if (!isSuccess)
                            {
                                log.Error("解压缩失败，将打不开策略xml和lua文件");
                            }
                        }

                        // Extraction folder; the finally block deletes it, read-only files
                        // included, on every exit once this is set.
                        gsFilePath = zipFileDirectory + unZipDir;  //解压后
                        #endregion
                    }
                    else
                    {
                        // Cached XML already present: nothing is downloaded, and the finally block
                        // has no temp files to remove.
                        return;
                    }
                }

                // .gds choice: none means fall back to the first .xml in the folder, and exactly
                // one means use it. With several, the one named like unZipDir wins, so "S1.gds"
                // beats "S1_old.gds" when unZipDir is "S1"; with no match it falls back as with
                // none.
                List<FileInfo> gdsFilist = DTSTools.GetDirectoryExtensionFiles(gsFilePath, ".gds");
                string gdsFile = string.Empty;
                bool isNotFoundGds = false;
                if (gdsFilist.Count == 0)
                {
                    isNotFoundGds = true;
                    log.Info("没有找到策略的gds文件，无法获取策略Xml文件内容,策略ID" + this.systemDataHandler.StrategyGUID + "版本号" + this.systemDataHandler.StrategyUserVersion);
                }
                else if (gdsFilist.Count > 1)
                {
                    bool isFind = false;
                    foreach (FileInfo fileInfo in gdsFilist)
                    {
                        if (Path.GetFileNameWithoutExtension(fileInfo.FullName) == unZipDir)
                        {
                            gdsFile = fileInfo.FullName;
                            isFind = true;
                            break;
                        }
                    }

                    if (!isFind)
                    {
                        isNotFoundGds = true;
                        log.Info("找到多个策略的gds文件，无法获取策略Xml文件内容,策略ID" + this.systemDataHandler.StrategyGUID + "版本号" + this.systemDataHandler.StrategyUserVersion);
                    }
                }
                else if (gdsFilist.Count == 1)
                {
                    gdsFile = gdsFilist[0].FullName;
                }

                #region
                string xmlFile = string.Empty;

                // 将目标文件从临时缓存目录复制到策略缓存目录中
                if (isNotFoundGds)
                {
                    // Fallback mode passes the extraction folder itself, and GetXmlFile then scans
                    // it for .xml files.
                    xmlFile = this.GetXmlFile(gsFilePath, isNotFoundGds);
                }
                else
                {
                    // Normal mode passes the .gds path, whose Strategy/XMLFile entry names the XML
                    // relative to the .gds folder.
                    xmlFile = this.GetXmlFile(gdsFile, isNotFoundGds);
                }

                // The cache directory is created on demand before the copy.
                if (!Directory.Exists(strategyXMLDesDir))
                {
                    Directory.CreateDirectory(strategyXMLDesDir);
                }

                // Up to three copy attempts, overwriting the target, with a 200 ms pause after
                // each exception. If xmlFile does not exist (including the empty string GetXmlFile
                // returns), no exception occurs and all three passes do nothing.
                bool complete = false;
                for (int i = 0; ((!complete) && (i < 3)); i++)
                {
                    try
                    {
                        if (File.Exists(xmlFile))
                        {                          
                            File.Copy(xmlFile, strategyXMLDesDir + targetFile, true);
                            complete = true; 
                        }
                    }
                    catch (System.Exception err)
                    {
                        log.Error(err);
                        complete = false;
                        Thread.Sleep(200);
                    }
                }

                #endregion
              
                // Reached only when no exception occurred, so a failed run leaves the progress
                // form to be closed elsewhere.
                this.CloseProcessBarFormDeletgate();
            }
            catch (System.Exception err)
            {
                log.Error("后台运行策略升级出错，具体信息如下：", err);
            }
            finally
            {
                // 删除临时策略文件夹
                if (!string.IsNullOrEmpty(zipFileName) && File.Exists(zipFileName))
                {
                    File.Delete(zipFileName);
                }

                if (!string.IsNullOrEmpty(gsFilePath) && Directory.Exists(gsFilePath))
                {
                    DTSTools.DeleteDirectoryWithReadOnlyFile(gsFilePath);
                }
            }
        }    

        /// <summary>
        /// Returns the server's latest PSV mapping for a strategy GUID and version. A service
        /// exception is logged at Info level and an empty new DataTable is returned. Client
        /// registration sits outside the try, so failures there propagate.
        /// </summary>
        public DataTable GetPSVInfoByStrategyInfo(string strategyguid, string strategyVersion)
        {
            if (WebServices4SM.Instance[CallBackClass.WebServiceURL] == null)
            {
                WebServices4SM.Instance.AddServicesInstance(CallBackClass.WebServiceURL);
            }

            DataTable psvData = new DataTable();
            try
            {
                psvData = WebServices4SM.Instance[CallBackClass.WebServiceURL].StrategyMapServerpsvGetLast(strategyguid, strategyVersion);
            }
            catch (System.Exception err)
            {
                log.Info(err);
            }

            return psvData;
        }

        /// <summary>
        /// Fetches the user's strategy list as a DataSet and writes it as XML to targetPath. Any
        /// failure, including the write, is logged with its message only and the target file is
        /// left untouched.
        /// </summary>
        public void GetVMStrategyList(string targetPath, string dtsSystemID, string dtsuserID)
        {          
            try
            {
                if (WebServices4SM.Instance[CallBackClass.WebServiceURL] == null)
                {
                    WebServices4SM.Instance.AddServicesInstance(CallBackClass.WebServiceURL);
                }

                DataSet ds = WebServices4SM.Instance[CallBackClass.WebServiceURL].GDTSUPGetAllStrategy(dtsuserID, 0, 10000, 1, "DTSUserID", "asc");
                ds.WriteXml(targetPath);
            }
            catch (System.Exception err)
            {
                log.Error("取VMStrategyList失败，具体信息如下：" + err.Message);
            }
        }

        /// <summary>
        /// Resolves the strategy XML path in one of two ways chosen by the flag. Returns an empty
        /// string when nothing is found, which the copy loop in BackGroundRunStrategyVM treats as a
        /// missing file.
        /// </summary>
        private string GetXmlFile(string filePath, bool isNotFoundGds)
        {
            // Here filePath is a directory, and the first .xml that GetDirectoryExtensionFiles
            // lists is returned.
            if (isNotFoundGds)
            {
                if (Directory.Exists(filePath))
                {
                    List<FileInfo> xmlFilist = DTSTools.GetDirectoryExtensionFiles(filePath, ".xml");
                    if (xmlFilist.Count > 0)
                    {
                        return xmlFilist[0].FullName;
                    }
                }
            }
            else
            {
                if (File.Exists(filePath))
                {
                    XmlDocument gdsxmlrewrited = new XmlDocument();
                    // With no resolver, Load does not fetch external resources referenced by the
                    // .gds document.
                    gdsxmlrewrited.XmlResolver = null;
                    gdsxmlrewrited.Load(filePath);
                    XmlNode strategyNode = gdsxmlrewrited.SelectSingleNode(@"DtsProject/Strategy");
                    if (strategyNode != null)
                    {
                        // The XMLFile text is appended to the .gds directory: "C:\t\S1\S1.gds"
                        // with XMLFile "a.xml" yields "C:\t\S1\a.xml".
                        string tempDir = Path.GetDirectoryName(filePath) + "\\";
                        return tempDir + strategyNode.SelectSingleNode(@"XMLFile").InnerText;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Initializes CallBackClass only once per process, guarded by IsInitialize. It then
        /// replaces m_TMsgDispatcher with a new dispatcher that hands string messages to
        /// SubProcessSMMessage.
        /// </summary>
        private void initUpdateMessageThread()
        {
            if (!CallBackClass.IsInitialize())
            {
                CallBackClass.Initialize(10);
            }          
            m_TMsgDispatcher = new TMsgDispatcher<string>(this.SubProcessSMMessage);
        }

        /// <summary>
        /// Run mode sets two menus: 0 hides both, 1 shows both, 2 shows only propertyMenu, 3 shows
        /// only ssServiceMenu. Other values leave them as they were.
        /// </summary>
        public override void InitToolStrip()
        {
            int runMode = ConfigFileHandler.GetInstance().GetRunMode();

            if (0 == runMode)
            {
                this.ssServiceMenu.Visible = false;
                this.propertyMenu.Visible = false;
            }
            else if (1 == runMode)
            {
                this.ssServiceMenu.Visible = true;
                this.propertyMenu.Visible = true;
            }
            else if (2 == runMode)
            {
                this.ssServiceMenu.Visible = false;
                this.propertyMenu.Visible = true;
            }
            else if (3 == runMode)
            {
                this.ssServiceMenu.Visible = true;
                this.propertyMenu.Visible = false;
            }

            // The TCP server items are only ever made visible here, never hidden.
            if (ConfigFileHandler.GetInstance().isTcpServer())
            {
                this.startTcpServerMenuItem.Visible = true;
                this.stopTcpServerMenuItem.Visible = true;
            }

            // Checked last so that this client mode hides propertyMenu whatever the run mode
            // chose.
            if (systemDataHandler != null && systemDataHandler.ClientMode == ClientMode.LocalHostSMNotConnectServer)
            {
                this.propertyMenu.Visible = false;
            }
        }

        /// <summary>
        /// Only ToolStripMenuItem senders are forwarded to DealDependSender; other senders are
        /// ignored.
        /// </summary>
        private void eventMenuItem_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem toolMenuItem = (ToolStripMenuItem)sender;
                this.DealDependSender(toolMenuItem, sender);
            }
        }

        /// <summary>
        /// Blocks in a loop, so it must run off the UI thread; the label is updated through
        /// statusStrip.BeginInvoke. The loop ends only when isUpdateServerTime becomes false. A
        /// thread abort is reset so the loop keeps polling once a second.
        /// </summary>
        private void UpdateServetTime()
        {
            while (this.isUpdateServerTime)
            {
                try
                {
                    Thread.Sleep(1000);
                    if (statusStrip.IsHandleCreated)
                    {
                        // Skips the update while the server time still equals DateTime.MinValue's
                        // text, formatted in the current culture.
                        if (CallBackClass.ServerDateTime != DateTime.MinValue.ToString())
                        {
                            this.statusStrip.BeginInvoke(new SetServerTimeDelegate(SetServerTimeText));
                        }
                    }
                }
                catch (System.Threading.ThreadAbortException tex)
                {
                    Thread.ResetAbort();
                }
                catch (Exception err)
                {
                    SMExceptionLog.RecordExceptionLog(this.GetType().Name, "UpdateServetTime", err);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. It does nothing while the strip is hidden or the label is
        /// disposed, and it stores the same time text in both Text and Tag.
        /// </summary>
        private void SetServerTimeText()
        {
            if (this.statusStrip.Visible == false)
            {
                return;
            }
            if (tsslServerTime != null && this.tsslServerTime.IsDisposed)
            {
                return;
            }
            this.tsslServerTime.Text = CallBackClass.ServerDateTime.ToString();
            this.tsslServerTime.Tag = CallBackClass.ServerDateTime.ToString();
        }
        
        /// <summary>
        /// Counts interested market codes once, while the count is still zero, from the list that
        /// GetMarketCodeInterest caches. The delegate is created on first use and then reused, and
        /// the update is posted to the UI thread only while the form handle exists.
        /// </summary>
        public void SetQutoStates()
        {
            if (this.statusStrip.Visible == false)
            {
                return;
            }

            if (this.marketCodeListCount == 0)
            {
                List<string> marketCodeList = this.GetMarketCodeInterest();
                this.marketCodeListCount = marketCodeList.Count;
            }

            if (this.IsHandleCreated && (!this.IsDisposed))
            {
                if (m_changeQutoStatesDelegate == null)
                {
                    m_changeQutoStatesDelegate = new ChangeQutoStatesDelegate(changeQutoStates);

                }
                this.BeginInvoke(m_changeQutoStatesDelegate);
            }
        }

        /// <summary>
        /// Iterates the shared quote-link table under its own lock so writers on other threads
        /// can't change it mid-loop. Keys "1" to "6" map to six labels and other keys are ignored.
        /// Each value must be a boxed bool or the cast throws.
        /// </summary>
        private void changeQutoStates()
        {
            lock (CallBackClass.QutoMarketCodeInterest)
            {
                foreach (DictionaryEntry de in CallBackClass.QutoMarketCodeInterest)
                {
                    switch (de.Key.ToString())
                    {
                        case "1":
                            this.SetStripState(toolStripStatusSZorder, (bool)de.Value);
                            break;
                        case "2":
                            this.SetStripState(toolStripStatusShengZorder, (bool)de.Value);
                            break;
                        case "3":
                            this.SetStripState(toolStripStatusZhongJorder, (bool)de.Value);
                            break;
                        case "4":
                            this.SetStripState(toolStripStatusSQorder, (bool)de.Value);
                            break;
                        case "5":
                            this.SetStripState(toolStripStatusZSorder, (bool)de.Value);
                            break;
                        case "6":
                            this.SetStripState(toolStripStatusDSorder, (bool)de.Value);
                            break;
                    }
                }
            }
        }

        private void RestoreWndPanelScrollPos()
        {
            // The stored position is negated before use, and AutoScrollPosition is assigned only
            // when it differs from that point, which avoids a needless scroll.
            Point pos = new Point(-this.m_WndPanelScrollBarPosition.X,
                      -this.m_WndPanelScrollBarPosition.Y);
            if (wndPanel.AutoScrollPosition != pos)
            {
                wndPanel.AutoScrollPosition = pos;
            }
        }

        /// <summary>
        /// Works like SetQutoStates but posts changeImStates with its own cached delegate; the
        /// market-code count is shared between the two.
        /// </summary>
        public void SetImStates()
        {
            if (this.statusStrip.Visible == false)
            {
                return;
            }

            if (this.marketCodeListCount == 0)
            {
                List<string> marketCodeList = this.GetMarketCodeInterest();
                this.marketCodeListCount = marketCodeList.Count;
            }

            if (this.IsHandleCreated && (!this.IsDisposed))
            {
                if (m_changeImStatesDelegate == null)
                {
                    m_changeImStatesDelegate = new ChangeImStatesDelegate(changeImStates);

                }
                this.BeginInvoke(m_changeImStatesDelegate);
            }
        }

        /// <summary>
        /// Works like changeQutoStates but for the ssl row of labels, reading
        /// CallBackClass.ImMarketCodeInterest under its lock.
        /// </summary>
        private void changeImStates()
        {
            lock (CallBackClass.ImMarketCodeInterest)
            {
                foreach (DictionaryEntry de in CallBackClass.ImMarketCodeInterest)
                {
                    switch (de.Key.ToString())
                    {
                        case "1":
                            this.SetStripState(toolStripStatusSZssl, (bool)de.Value);
                            break;
                        case "2":
                            this.SetStripState(toolStripStatusShengZssl, (bool)de.Value);
                            break;
                        case "3":
                            this.SetStripState(toolStripStatusZhongJssl, (bool)de.Value);
                            break;
                        case "4":
                            this.SetStripState(toolStripStatusSQssl, (bool)de.Value);
                            break;
                        case "5":
                            this.SetStripState(toolStripStatusZSssl, (bool)de.Value);
                            break;
                        case "6":
                            this.SetStripState(toolStripStatusDSssl, (bool)de.Value);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Queues the server label update, then the Im and quote updates, so the UI thread runs
        /// them in that order. The last two check the handle themselves, so they are called even
        /// when this method's own check fails.
        /// </summary>
        public void SetConnectionStates()
        {
            if (this.IsHandleCreated && (!this.IsDisposed))
            {
                this.BeginInvoke(new VoidHandle(SetConnectionStates_sub));
            }  

            this.SetImStates();
            this.SetQutoStates();
        }

        private void SetConnectionStates_sub()
        {
            // Shows "connected" only when both connection flags are true; either one false turns
            // the label red.
            if (CallBackClass.IsConnectState && CallBackClass.IsConnectSCS)
            {
                this.toolStripStatusLabelServerState.Text = "服务器连接正常";
                this.toolStripStatusLabelServerState.BackColor = SystemColors.Control;
            }
            else
            {
                this.toolStripStatusLabelServerState.Text = "服务器连接断开";
                this.toolStripStatusLabelServerState.BackColor = Color.Red;
            }
        }

        /// <summary>
        /// The label's Tag caches the last bool shown. The image is replaced only on the first call
        /// (Tag null) or when the state flips: Tag true with state false swaps in LinkState2, while
        /// true and true changes nothing. Tag is always rewritten.
        /// </summary>
        private void SetStripState(ToolStripStatusLabel toolStrip, bool state)
        {
            if (toolStrip.Tag == null || (toolStrip.Tag != null && (bool)toolStrip.Tag != state))
            {
                if (state)
                {
                    toolStrip.Image = Properties.Resources.LinkState1;
                }
                else
                {
                    toolStrip.Image = Properties.Resources.LinkState2;
                }
            }
            toolStrip.Tag = state;
        }

        /// <summary>
        /// Reads SOHS/MARKETINTEREST/MARKETCODE from ClientConfig.xml once and caches the list. The
        /// list is assigned before loading, so a failed load leaves an empty cached list that is
        /// never reloaded. Two MARKETCODE nodes give a two-item list.
        /// </summary>
        private List<string> GetMarketCodeInterest()
        {
            if (this.marketCodeInterest == null)
            {
                this.marketCodeInterest = new List<string>();
                XmlDocument configDoc = new XmlDocument();
                configDoc.XmlResolver = null;
                try
                {
                    configDoc.Load(Application.StartupPath + @"\ClientConfig.xml");
                    XmlNodeList MARKETINTERESTNodeList = configDoc.SelectNodes(@"SOHS/MARKETINTEREST/MARKETCODE");
                    if (MARKETINTERESTNodeList != null)
                    {
                        foreach (XmlNode MARKETINTERESTNode in MARKETINTERESTNodeList)
                        {
                            string marketCode = MARKETINTERESTNode.InnerText;
                            this.marketCodeInterest.Add(marketCode);
                        }
                    }
                }
                catch (Exception Err)
                {
                    SMExceptionLog.RecordExceptionLog(this.GetType().Name, "GetMarketCodeInterest", Err);
                }
            }

            return this.marketCodeInterest;
        }

        /// <summary>
        /// SS列表状态灯代理;
        /// </summary>
        public void ControlAllSSStatusLightDelegate()
        {
            // Posts controlAllSSStatusLight to the UI thread only while the handle exists; an
            // exception from posting is recorded, not rethrown.
            try
            {
                ControlSSStatusLightDel cssslDel = controlAllSSStatusLight;
                if (this.IsHandleCreated && (!this.IsDisposed))
                {
                    this.BeginInvoke(cssslDel);
                }
            }
            catch (Exception err)
            {
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "ControlSSStatusLightDelegate", err);
            }
        }

        /// <summary>
        /// SS列表状态灯控制;
        /// </summary>
        private void controlAllSSStatusLight()
        {
            // Each picture whose Tag is a PSV gets Run when its entry's SsStatus is 1 and Stop for
            // any other value. Pictures without a Tag PSV or without an entry keep their image.
            lock (systemDataHandler.AllPsvStatusDic)
            {
                foreach (PictureBox ssPic in ssPictureBoxList)
                {
                    if (ssPic.Tag is CallBackClass.PSV)
                    {
                        CallBackClass.PSV psv = (CallBackClass.PSV)ssPic.Tag;
                        if (BaseForm.GetSystemDataHandler(this.Guid).AllPsvStatusDic.ContainsKey(psv))
                        {
                            if (BaseForm.GetSystemDataHandler(this.Guid).AllPsvStatusDic[psv].SsStatus == 1)
                            {
                                ssPic.Image = Properties.Resources.Run;
                            }
                            else
                            {
                                ssPic.Image = Properties.Resources.Stop;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as ControlAllSSStatusLightDelegate, but posts controlSSStatusLight for this
        /// form's own indicator.
        /// </summary>
        public void ControlSSStatusLightDelegate()
        {
            try
            {
                ControlSSStatusLightDel cssslDel = controlSSStatusLight;
                if (this.IsHandleCreated && (!this.IsDisposed))
                {
                    this.BeginInvoke(cssslDel);
                }
            }
            catch (Exception err)
            {
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "ControlSSStatusLightDelegate", err);
            }
        }

        /// <summary>
        /// Status 1 shows Run and, when the config needs G59, requests it with the session found
        /// for this PSV. Status 2 shows Stop except in the two pure-Lua local modes, where the
        /// image is left as is. Other values change nothing.
        /// </summary>
        private void controlSSStatusLight()
        {
            log.Debug("PoseMessage Received,MethodFormCppDll.IsRun,status is " + systemDataHandler.SsStatus.ToString());
            if (systemDataHandler.SsStatus == 1)
            {
                picState.Image = Properties.Resources.Run;

                if (ConfigFileHandler.GetInstance().isNeedG59())
                {
                    // The PSV is built fresh and used as a dictionary key, so the lookup depends
                    // on PSV's equality over these three IDs.
                    CallBackClass.PSV psv = new CallBackClass.PSV();
                    psv.portfolioID = systemDataHandler.PortfolioID;
                    psv.strategyID = systemDataHandler.StrategyID;
                    psv.versionID = systemDataHandler.VersionID;
                    lock (CallBackClass.SsStatusDic)
                    {
                        if (CallBackClass.SsStatusDic.ContainsKey(psv))
                        {
                            SSInfo sSInfo = CallBackClass.SsStatusDic[psv];

                            CallBackClass.requestG59Message(systemDataHandler, sSInfo.SsSession);
                        }
                    }
                }
            }
            else if (systemDataHandler.SsStatus == 2)
            {
                if (systemDataHandler.StrategyRunMode == StrategyRunMode.PureLuaLocal || systemDataHandler.StrategyRunMode == StrategyRunMode.DebugPureLuaLocal)
                {
                    return;
                }
                picState.Image = Properties.Resources.Stop;
            }
        }
      
        protected override void DefWndProc(ref Message m)
        {
            // Keeps the tray icon's recorded window state in step with the form before any message
            // is handled.
            if (m_SystemControlIcon.FormWindowState != this.WindowState)
            {
                m_SystemControlIcon.FormWindowState = this.WindowState;
            }

            // Most cases break and then reach base.DefWndProc at the end. Case 19 returns on its
            // own and skips the default handling while the form stays locked.
            switch (m.Msg)
            {
                // This message's LParam is read as a COPYDATASTRUCT by processLayout.
                case 74:
                    this.processLayout(m);
                    break;
                case 1027:
                    {
                        SetImStates();
                    }
                    break;
                case 1028:
                    {
                        SetQutoStates();
                    }
                    break;
                case 19:
                    // When login before resume is required and the form is locked, the unlock
                    // dialog must return OK before default handling runs. On OK the parent is
                    // notified with message 142, dwData 10, and the form is marked unlocked.
                    if (this.needLoginBeforeResume == true)
                    {
                        if (!this.isFormLocked)
                        {
                            base.DefWndProc(ref m);
                            return;
                        }
                        DialogResult resultLock = CallBackClass.ShowUnlockForm();
                        if (resultLock == DialogResult.OK)
                        {
                            string hwnd = this.Handle.ToString();
                            IntPtr ptrCopyData = systemDataHandler.ParentHandle;
                            MethodFormCppDll.COPYDATASTRUCT parentCopyData = new MethodFormCppDll.COPYDATASTRUCT();
                            parentCopyData.dwData = (IntPtr)10;
                            parentCopyData.cbData = hwnd.Length * 2;
                            parentCopyData.lpData = ptrCopyData;
                            MethodFormCppDll.SendMessage(ptrCopyData, 142, 0, ref parentCopyData);

                            this.isFormLocked = false;
                            base.DefWndProc(ref m);
                        }
                    }
                    else
                    {
                        base.DefWndProc(ref m);
                    }
                    return;
                // Posts LockScrean instead of running it so the lock UI opens after this message
                // finishes.
                case 141:
                    if (this.needLoginBeforeResume == true)
                    {
                        this.BeginInvoke(new LockScreanHander(this.LockScrean));
                    }
                    break;
                case 142:
                    this.isFormLocked = false;
                    break;
                // Restores a minimized form before bringing it to the top, so the raised window is
                // visible.
                case 172:
                    log.Info("Set me active");
                    if (this.WindowState == FormWindowState.Minimized)
                    {
                        this.WindowState = FormWindowState.Normal;
                    }

                    BringFormTop();
                    break;
                // Event types are reloaded only while the SCS connection flag is set.
                case 1032:
                    if (CallBackClass.IsConnectSCS)
                    {
                        MethodFormCppDll.loadEventTypeFromDB(CallBackClass.ClientSession);
                    }
                    break;
                case 5124:
                    try
                    {
                        if (this.IsHandleCreated)
                        {
                            // WParam is packed with false into an object[], and that array is
                            // wrapped again so the init method receives it as one argument.
                            object initParam = new object[] { false, (int)m.WParam };
                            // DTSServerRunSS mode posts InitForm asynchronously. Other modes run
                            // InitForm4PureLua synchronously with Invoke, so the Lua VM's data
                            // request starts only after that init returns.
                            if (systemDataHandler.StrategyRunMode == StrategyRunMode.DTSServerRunSS)
                            {
                                this.BeginInvoke(new LoadMainFormDelegate(InitForm), new object[] { initParam });
                            }
                            else
                            {
                                this.Invoke(new LoadMainFormDelegate(InitForm4PureLua), new object[] { initParam });

                                this.StartLuaVMRequestAllData();
                            }
                        }
                    }
                    catch (Exception err)
                    {
                        SMExceptionLog.RecordExceptionLog(this.GetType().Name, "DefWndProc", err);
                    }
                    break;
                default:
                    break;
            }
            base.DefWndProc(ref m);
        }
       
        /// <summary>
        /// Routes by dwData. The value 10 reaches the debug Lua handler only in DebugPureLuaLocal
        /// mode, and the two registered message types go to their own handlers. Any other value
        /// decodes the UTF-16 payload and falls into the switch below. Only SEHException is caught
        /// here.
        /// </summary>
        private void processLayout(Message m)
        {
            string scriptInfo = string.Empty;
            int iValue = -1;
            try
            {
                MethodFormCppDll.COPYDATASTRUCT cps = new MethodFormCppDll.COPYDATASTRUCT();
                cps = (MethodFormCppDll.COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(MethodFormCppDll.COPYDATASTRUCT));
                iValue = (int)cps.dwData;

                if (iValue == 10)
                {
                    if (systemDataHandler.StrategyRunMode == StrategyRunMode.DebugPureLuaLocal)
                    {
                        this.ProcessDebugLuaVMData(ref cps);
                    }

                    return;
                }
                else if (iValue == (int)RegisterMsgType.SM_REGISTER_SMMESSAGE)
                {
                    this.ProcessSMMessage(ref cps);
                    return;
                }
                else if (iValue == (int)RegisterMsgType.DP_ANSWERBACK_MSG)
                {
                    this.ProcessDPCallBackMsg(ref cps);
                    return;
                }
                else
                {
                    if (cps.cbData > 0)
                    {
                        // cbData counts bytes of UTF-16 text, so it is halved to get characters,
                        // and the string read up to the first null is trimmed to that length:
                        // cbData 8 over "1,22xyz" yields "1,22".
                        int iLength = cps.cbData / 2;
                        string rawInfo = Marshal.PtrToStringUni(cps.lpData);
                        scriptInfo = rawInfo.Substring(0, Math.Min(iLength, rawInfo.Length));
                    }
                }
            }
            catch (System.Runtime.InteropServices.SEHException err)
            {
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "DefWndProc", err);
                return;
            }
            switch (iValue)
            {
                case 1:
                    {
                        // notifyClose is true only while the synchronous Close call runs and is
                        // reset right after.
                        this.notifyClose = true;
                        this.Close();
                        this.notifyClose = false;
                    }
                    break;
                case 6:
                    // Posted rather than called, so the close happens after this message returns;
                    // skipped once the form is disposed.
                    if (this.IsHandleCreated && (!this.IsDisposed))
                    {
                        this.BeginInvoke(new VoidHandle(this.CloseFormWithoutPrompting));
                    }

                    break;
                case 7:
                    // Only a visible, non-minimized form reports its info to the parent, sent back
                    // as message 74 with SM_RESPONSE_ISRUN_MSG.
                    if (this.WindowState != FormWindowState.Minimized && (this.Visible))
                    {
                        string info = this.GetFormInfo();
                        log.Debug("notify DTSClient to save location but not to close sm.");
                        IntPtr ptrToParent = Marshal.StringToHGlobalUni(info);
                        MethodFormCppDll.COPYDATASTRUCT toParentData = new MethodFormCppDll.COPYDATASTRUCT();
                        toParentData.dwData = (IntPtr)(int)RegisterMsgType.SM_RESPONSE_ISRUN_MSG;
                        toParentData.cbData = info.Length * 2;
                        toParentData.lpData = ptrToParent;
                        log.Debug("dwData:" + toParentData.dwData + " cbData:" + toParentData.cbData + " lpData:" + toParentData.lpData + " ph: " + this.systemDataHandler.ParentHandle);
                        MethodFormCppDll.SendMessage(systemDataHandler.ParentHandle, 74, 0, ref toParentData);
                        // SendMessage is synchronous, so the parent has finished with the
                        // unmanaged string before it is freed here.
                        Marshal.FreeHGlobal(ptrToParent);
                    }
                    break;
                case 8:
                    // Payload "portfolioID,strategyID" activates the form only when both parts
                    // exactly match this form's IDs: "P1,S2" with wsPortfolioID "P1" and
                    // wsStrategyID "S2".
                    string[] info1 = scriptInfo.Split(',');
                    if (info1.Length == 2)
                    {
                        if (info1[0] == this.wsPortfolioID && info1[1] == this.wsStrategyID)
                        {
                            this.log.InfoFormat("sm form active pid:{0} sid:{1}", this.wsPortfolioID, this.wsStrategyID);
                            this.Activate();
                            this.Focus();
                            this.Show();
                            MethodFormCppDll.SendMessage(this.Handle, WM_NCACTIVATE, 1, "");
                        }
                    }
                    break;
                case 9:
                    // In background-VM mode the stop request is ignored; otherwise the SS for this
                    // form's three IDs is stopped.
                    if (systemDataHandler.ClientMode == ClientMode.BackgroundRunVM)
                    {
                        return;
                    }

                    CallBackClass.ControlSS(SSEnum.Stop, systemDataHandler.PortfolioID, systemDataHandler.StrategyID, systemDataHandler.VersionID);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Clears the prompt and client-notification flags before Close, so closing proceeds
        /// without a dialog.
        /// </summary>
        private void CloseFormWithoutPrompting()
        {
            this.isNeedShowDialog = false;
            this.isNotify0ToDTSClient = false;
            this.Close();
        }

        /// <summary>
        /// Ignored in L2C client modes. Otherwise, once ConfirmSMPsv returns the string "true", the
        /// start request runs on a thread-pool thread.
        /// </summary>
        private void startSSMenuItem_Click(object sender, EventArgs e)
        {
            if (this.systemDataHandler != null && ClientModeHepler.IsL2C(this.systemDataHandler.ClientMode) == true)
            {
                return;
            }

            if (this.ConfirmSMPsv() == "true")
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(StartSS));
            }
        }

        /// <summary>
        /// Maps the form's ws IDs through systemDataHandler before sending the start request tagged
        /// with this form's Guid.
        /// </summary>
        private void StartSS(object obj)
        {
            string portfolioid = this.systemDataHandler.GetPortfolioID(this.wsPortfolioID);
            string strategyid = this.systemDataHandler.GetStrategyID(this.wsStrategyID);
            string versionid = this.systemDataHandler.GetVersionID(this.wsVersionID);

            CallBackClass.ControlSS(SSEnum.Start, portfolioid, strategyid, versionid, Guid);
        }

        /// <summary>
        /// In L2C client modes the menu closes the form instead of stopping. Otherwise the stop
        /// request is sent synchronously on the UI thread after the same confirmation as start.
        /// </summary>
        private void stopSSMenuItem_Click(object sender, EventArgs e)
        {
            if (this.systemDataHandler != null && ClientModeHepler.IsL2C(this.systemDataHandler.ClientMode) == true)
            {
                this.Close();
                return;
            }

            if (this.ConfirmSMPsv() == "true")
            {
                string portfolioid = this.systemDataHandler.GetPortfolioID(this.wsPortfolioID);
                string strategyid = this.systemDataHandler.GetStrategyID(this.wsStrategyID);
                string versionid = this.systemDataHandler.GetVersionID(this.wsVersionID);

                CallBackClass.ControlSS(SSEnum.Stop, portfolioid, strategyid, versionid, Guid);
            }
        }

        /// <summary>
        /// 策略参数设置;
        /// </summary>
        private void propertyExchangeMenuItem_Click(object sender, EventArgs e)
        {
            // The property form is owned by this form, and the main form is disabled through
            // MainFormCanBeUse(false) while it is open.
            GUIPropertyForm gf = new GUIPropertyForm(this.Guid);
            gf.Show(this);
            MainFormCanBeUse(false);
        }

        /// <summary>
        /// showModal gates creation: the first call builds the query modal, takes a new request ID
        /// and flips the flag to false, so later calls do nothing until the flag is set back.
        /// Registration runs on a background thread, which does not keep the process alive.
        /// </summary>
        public void showAccountModal(ReportConfig reportConfig)
        {
            if (showModal)
            {
                accountQueryModal = new AccountQueryModal(reportConfig, this.Guid);
                modalRequestID = CallBackClass.GetRequestID();
                this.accountQueryModal.FormClosing += new FormClosingEventHandler(this.accountQueryModal_FormClosing);
                showModal = !showModal;
                ThreadStart threadstart = new ThreadStart(() => registerModalSS(reportConfig));

                Thread thread = new Thread(threadstart);
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// Every call takes a new request ID and starts a new foreground thread for
        /// registerCommonParam. The thread gets an object[] of handler, layout and scroll flag, and
        /// threadCommonParam keeps only the latest thread.
        /// </summary>
        public void requestCommonParamOutEvent(XmlHandler xmlHandler, object useXmlLayOut, bool autoScrollFlag)
        {
            commonParamRequestID = CallBackClass.GetRequestID();            

            ParameterizedThreadStart paramThreadStart = new ParameterizedThreadStart(registerCommonParam);//多线程传参
            threadCommonParam = new System.Threading.Thread(paramThreadStart);

            object[] param = new object[] { xmlHandler, useXmlLayOut, autoScrollFlag };
            threadCommonParam.Start(param);   
        }        
    }
}
