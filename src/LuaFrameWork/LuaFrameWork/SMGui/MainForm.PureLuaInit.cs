/*
 * Sets up and rebuilds the main strategy window when it runs in pure-Lua mode, and records which
 * form was last active on each monitor. The constructor reads its settings from a
 * SystemDataHanlder, loads the workspace XML text through InitSMGUI4PureLua, builds the title bar
 * text and places the window. ProcessInit4PureLua blocks on two waits (the SCS connection signal
 * and a login reply) before it closes the progress bar, and it sends closeForm to the UI thread
 * with BeginInvoke. InitForm4PureLua disposes every popup, panel and Lua object of the current
 * workspace, reloads the XML and creates a new DialogWorkSpace, registered under a reformatted
 * Guid. Form activation and moves update the shared CallBackClass.CurrentScreenActiveSMHandle map,
 * and every access to it takes a lock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

using StrategyMonitor.SMGui.CustomerControls;
using ScintillaNet;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Common;


using LuaInterface;
using System.Diagnostics;

using log4net;
using Microsoft.Win32;
using SMLibrary.SMGui.Utils;
using System.ServiceProcess;
using LuaFrameWork.SystemFile;
using LuaFrameWork.LocalLuaVM;
using System.Management;
using System.Linq;
using LuaFrameWork.Server;
using System.Diagnostics.Eventing;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using Newtonsoft.Json;
using System.IO.Ports;

namespace LuaFrameWork.SMGui
{
    public partial class MainForm : XmlHandlerBaseForm, IEventListener, IDisplayGUIData
    {
        /// <summary>
        /// Sends an SS Query for every PSV entry in the shared G59 list that is not this form's own
        /// portfolio/strategy/version. The IDs are resolved to names first, and an entry is skipped
        /// only when all three names match this handler's values. The list stays locked for the
        /// whole loop, so other threads cannot change it mid-iteration.
        /// </summary>
        public void QueryG59PsvListStatus()
        {
            lock (systemDataHandler.AllG59PsvList)
            {
                foreach (CallBackClass.PSV psv in BaseForm.GetSystemDataHandler(this.Guid).AllG59PsvList)
                {
                    string portfolioName = BaseForm.GetSystemDataHandler(this.Guid).GetPortfolioID(psv.portfolioID);
                    string strategyName = BaseForm.GetSystemDataHandler(this.Guid).GetStrategyID(psv.strategyID);
                    string versionName = BaseForm.GetSystemDataHandler(this.Guid).GetVersionID(psv.versionID);
                    // A difference in any one of the three components is enough to send the query.
                    if (BaseForm.GetSystemDataHandler(this.Guid).GetPortfolioID(psv.portfolioID) != BaseForm.GetSystemDataHandler(this.Guid).PortfolioID || BaseForm.GetSystemDataHandler(Guid).GetStrategyID(psv.strategyID) != BaseForm.GetSystemDataHandler(this.Guid).StrategyID || BaseForm.GetSystemDataHandler(this.Guid).GetVersionID(psv.versionID) != BaseForm.GetSystemDataHandler(this.Guid).VersionID)
                    {
                        CallBackClass.ControlSS(SSEnum.Query, portfolioName, strategyName, versionName, CallBackClass.OwnerID.Trim());
                    }
                }
            }
        }

        /// <summary>
        /// Returns the index in Screen.AllScreens of the monitor that holds the centre of this
        /// form, and 0 when no monitor matches. The tests are strict, so a centre lying exactly on
        /// a monitor edge does not match it. Example: a form at (1920,0) sized 800x600 has its
        /// centre at (2320,300), which falls inside a second monitor whose working area starts at
        /// x=1920, so the result is 1.
        /// </summary>
        private int GetCurrentScreenIndex()
        {
            int index = 0;
            int centerX = this.Location.X + this.Width / 2;
            int centerY = this.Location.Y + this.Height / 2;
            for (int i = 0; i < Screen.AllScreens.Length; i++)
            {
                if (centerX > Screen.AllScreens[i].WorkingArea.Location.X && centerY > Screen.AllScreens[i].WorkingArea.Location.Y)
                {
                    if (centerX < Screen.AllScreens[i].WorkingArea.Location.X + Screen.AllScreens[i].Bounds.Width && centerY < Screen.AllScreens[i].WorkingArea.Location.Y + Screen.AllScreens[i].Bounds.Height)
                    {
                        index = i;
                        break;
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// Returns 1 when this form's handle is stored for any screen in the shared active-form
        /// map, and 0 otherwise. The result is an int flag, not a bool.
        /// </summary>
        private int CurrentFormIsActive()
        {
            int result = 0;
            lock (CallBackClass.CurrentScreenActiveSMHandle)
            {
                foreach (KeyValuePair<int, IntPtr> smScr in CallBackClass.CurrentScreenActiveSMHandle)
                {
                    if (smScr.Value == this.Handle)
                    {
                        result = 1;
                        break;
                    }

                }
            }
            return result;
        }
        

        /// <summary>
        /// Activating the form makes it the recorded form for the screen it is on.
        /// </summary>
        private void MainForm_Activated(object sender, EventArgs e)
        {
            SaveCurrentFormInScreenId();
        }

        /// <summary>
        /// Keeps at most one map entry that points to this form. Any key already holding this
        /// handle is removed (the last match found is used), then the form's current screen is set
        /// to this handle. That replaces whichever form was stored for that screen. Example: moving
        /// a form from screen 0 to screen 1 removes key 0 and sets key 1.
        /// </summary>
        private void SaveCurrentFormInScreenId()
        {
            lock (CallBackClass.CurrentScreenActiveSMHandle)
            {
                // -1 means "not found"; GetCurrentScreenIndex only returns values of 0 or more, so
                // -1 never clashes with a real key.
                int index = -1;
                foreach (KeyValuePair<int, IntPtr> smScr in CallBackClass.CurrentScreenActiveSMHandle)
                {
                    if (smScr.Value == this.Handle)
                    {
                        index = smScr.Key;
                    }
                }
                if (index != -1)
                {
                    CallBackClass.CurrentScreenActiveSMHandle.Remove(index);
                }
                CallBackClass.CurrentScreenActiveSMHandle[GetCurrentScreenIndex()] = this.Handle;
            }
        }

        /// <summary>
        /// Moving the form can change its monitor, so the per-screen map is refreshed here too.
        /// </summary>
        private void MainForm_LocationChanged(object sender, EventArgs e)
        {
            SaveCurrentFormInScreenId();
        }
        //MainForm Initial
        public MainForm(SystemDataHanlder systemDataHandler, EventHandler smForm_Shown)
        {
            log.InfoFormat("MainForm ,strategyName:{0}", systemDataHandler.StrategyName);
            // A strategy is hidden when it is a "2" type whose send-order visibility setting is
            // "0", or when its own visibility is "0". The flag is written back to the handler so
            // that later checks see it as hidden.
            if ((systemDataHandler.IsDzhSm == "2" && CallBackClass.DzhSendOrderStrategyVisible == "0")
                            || systemDataHandler.StrategyVisible == "0")
            {
                Visible = false;
                systemDataHandler.StrategyVisible = "0";
                ProgressBarVisible = false;
            }
            isLoginSS = false;
            isOldEventLib = false;
            IsDialog = false;
            // InitializeComponent must run before the menu, status strip and toolbar calls below,
            // because they use the designer-created controls.
            InitializeComponent();
            InitialMenuFontAndBorderColor();
            InitialStatusStrip();

            LuaFrameWork.LocalLuaVM.DZHDataManager.GetInstance().Initial();
            tmrModal.Start();
            // The Shown handler is kept in a field as well as being subscribed, so the same
            // delegate instance remains available.
            if (smForm_Shown != null)
            {
                this.m_smFormShownEvent = smForm_Shown;
                Shown += this.m_smFormShownEvent;
            }
            // Taken right after InitializeComponent, so it counts only the designer-defined items
            // of the function menu.
            this.functionToolStripCount = this.functionMenu.DropDownItems.Count;
    
            this.Guid = systemDataHandler.Guid;
            this.systemDataHandler = systemDataHandler;
            customerTableViewDialog = new CustomerTableViewDialog(this.Guid);
            // The maximum size is the working area of the monitor that holds the form at
            // construction time. It is also the default first-load size.
            this.MaximumSize = new Size(Screen.GetWorkingArea(this).Width, Screen.GetWorkingArea(this).Height);
            InitToolStrip();
            this.wsPortfolioID = systemDataHandler.PortfolioID;
            this.wsStrategyID = systemDataHandler.StrategyID;
            this.wsVersionID = systemDataHandler.VersionID;
            initUpdateMessageThread();

            // The handle is read here to store it in the handler. Reading Handle creates the
            // window handle, so it exists before the XML is loaded.
            systemDataHandler.MainFormHandler = this.Handle;
            m_ServerRunMode = systemDataHandler.StrategyRunMode;
            InitSMGUI4PureLua(systemDataHandler.XmlFileName);
            systemDataHandler.MainFormInstance = this;

            // Hidden strategies stop here. Their XML text is loaded and the instance is
            // registered, but the title, placement and border are never set.
            if ((systemDataHandler.IsDzhSm == "2" && CallBackClass.DzhSendOrderStrategyVisible == "0")
                            || systemDataHandler.StrategyVisible == "0")
            {
                HideMainForm();
                return;
            }
            // The title is built as host (or the local marker), then ".StrategyName", then
            // "[UserName]". Example: host "srv", strategy "Alpha", user "bob" gives
            // "srv.Alpha[bob]". An empty host gives ".Alpha[bob]".
            this.Text = string.Empty;
            if (systemDataHandler.ClientMode == ClientMode.LocalHostSMNotConnectServer)
            {
                this.Text += "[本]";
            }
            else
            {
                if (CallBackClass.HostName != null && CallBackClass.HostName != string.Empty)
                {
                    this.Text += CallBackClass.HostName;
                }
            }
            if (systemDataHandler.StrategyName != "")
            {
                if (this.Text.EndsWith("."))
                {
                    this.Text += systemDataHandler.StrategyName;
                }
                else
                {
                    this.Text += "." + systemDataHandler.StrategyName;
                }
            }
            if (systemDataHandler.UserName != "")
            {
                this.Text += "[" + systemDataHandler.UserName + "]";
            }
            logMonitorMenuItem.Visible = false;
            tsmiModifyCode.Visible = false;
            m_SystemControlIcon.Initial(this, toolStrip.Bounds);
            
            log.InfoFormat("AllScreens count :{0}",Screen.AllScreens.Length);
            // With one monitor, the saved position is reset to (0,0) when X or Y falls outside the
            // primary working area. With several monitors the saved position is kept as it is, so
            // negative coordinates on other monitors survive.
            if (Screen.AllScreens.Length == 1)
            {
                // A saved width or height of zero or less means no saved layout exists, so the
                // form fills the working area.
                if (systemDataHandler.Width <= 0 || systemDataHandler.Height <= 0 )
                {
                    this.Location = new Point(0, 0);
                    this.Size = new Size(Screen.GetWorkingArea(this).Width,
                               Screen.GetWorkingArea(this).Height);
                }
                else
                {
                    this.Location = new Point(systemDataHandler.LocationX, systemDataHandler.LocationY);
                    this.Size = new Size(systemDataHandler.Width, systemDataHandler.Height);
                }
                if (this.Location.X >= Screen.PrimaryScreen.WorkingArea.Width || this.Location.X < 0)
                {
                    this.Location = new Point(0, 0);
                }
                if (this.Location.Y >= Screen.PrimaryScreen.WorkingArea.Height || this.Location.Y < 0)
                {
                    this.Location = new Point(0, 0);
                }
            }
            else
            {
                if (systemDataHandler.Width <= 0 || systemDataHandler.Height <= 0)
                {
                    this.Location = new Point(0, 0);
                    this.Size = new Size(Screen.GetWorkingArea(this).Width,
                               Screen.GetWorkingArea(this).Height);
                }
                else
                {
                    this.Location = new Point(systemDataHandler.LocationX, systemDataHandler.LocationY);
                    this.Size = new Size(systemDataHandler.Width, systemDataHandler.Height);
                }
            }
            // When an SS login is required, the form is disabled until ProcessInit4PureLua has
            // checked the login.
            if (isLoginSS == true)
            {
                MainFormCanBeUse(false);
            }
            noneBorder();
            // Set after the size logic, from the working-area maximum, not from the size just
            // chosen.
            this.FirstLoadSize = new System.Drawing.Size(this.MaximumSize.Width, this.MaximumSize.Height);
            m_smFormMoveEvent = new EventHandler(MainForm_Move);
            this.Move += this.m_smFormMoveEvent;
        }

        /// <summary>
        /// Waits for the SCS connection signal when not yet connected, then, if the SS login check
        /// is on, registers with SS and waits for the reply. The progress bar is closed only when
        /// no login check applies or when the login succeeded. Every failure path returns early and
        /// leaves it open.
        /// </summary>
        private void ProcessInit4PureLua()
        {
            if (!CallBackClass.IsConnectSCS)
            {
                // Blocks this thread until SCSLock is signalled. If it is never signalled, the
                // wait never ends.
                SCSLock.WaitOne();
            }
            if (isLoginSS == true && CallBackClass.IsSMCheckLoginSS == "1")
            {
                // All three login IDs must be non-empty; otherwise registration is not attempted
                // and the method returns with only a log line.
                if (CallBackClass.Loginss_PortfolioID == null || CallBackClass.Loginss_PortfolioID.Length == 0 || CallBackClass.Loginss_StrategyID == null || CallBackClass.Loginss_StrategyID.Length == 0 || CallBackClass.Loginss_VersionID == null || CallBackClass.Loginss_VersionID.Length == 0)
                {
                    log.InfoFormat("LoginSS PSV拿不到！");
                    return;
                }
                // isValid is cleared before registering so that only a reply that arrives after
                // this point can set it.
                isValid = false;
                registerSS();

                System.TimeSpan ts = new TimeSpan(0, 0, 45);
                lock (loginLock)
                {
                    // Waits up to 45 seconds for another thread to pulse loginLock. A timeout
                    // leaves isValid false and is handled like a rejected login.
                    Monitor.Wait(loginLock, ts);
                }
                if (isValid == false && isNeedShowDialog == true)
                {
                    // closeForm must run on the UI thread, so it is posted with BeginInvoke. The
                    // IsDisposed check avoids posting to a form that is already gone.
                    if (!this.IsDisposed)
                        this.BeginInvoke(new CloseFormDelegate(closeForm));
                    return;
                }
                else if (isValid == false && isNeedShowDialog == false)
                {
                    return;
                }
            }
            CloseProcessBarFormDeletgate();
        }

        /// <summary>
        /// Loads the workspace XML text into the XmlHandler. A missing file shows a message and
        /// leaves the previous text unchanged.
        /// </summary>
        private void InitSMGUI4PureLua(string xmlFileName)
        {
            if (!File.Exists(xmlFileName))
            {
                LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show(xmlFileName + "不存在！");
                return;
            }
            string xmlString = File.ReadAllText(xmlFileName);
            // Encrypted files are AES/Base64 text; the key is derived from the strategy GUID.
            if (systemDataHandler.IsEncode == "1")
            {
                //表示是加密后的文件
                xmlString = AESHelper.AESBase64Decrypt(xmlString, AESHelper.GetPwdFromGuid(systemDataHandler.StrategyGUID));
            }
            systemDataHandler.XmlHandler.CurrentXMLTXT = xmlString;
            // One Replace pass does not fully collapse long runs: "\r\r\r" becomes "\r\r" after
            // one pass and "\r" after the next. The loop repeats until no doubled carriage return
            // remains.
            while(systemDataHandler.XmlHandler.CurrentXMLTXT.Contains("\r\r"))
            {
                systemDataHandler.XmlHandler.CurrentXMLTXT = systemDataHandler.XmlHandler.CurrentXMLTXT.Replace("\r\r","\r");
            }
        }

        /// <summary>
        /// Fully rebuilds the workspace from XML. The steps are: close popups, clear handler state
        /// and panels, reload the XML, discard the old DialogWorkSpace, create and register a new
        /// one, load its Lua script, restyle the toolbar, work out the first-load size, then hand
        /// over to subInitForm4PureLua. Any exception is logged and shown, and the form may then be
        /// left partly torn down.
        /// </summary>
        public void InitForm4PureLua(object obj)
        {
            try
            {
                       
                // obj must be an object array: item 0 is the file path, passed through unchanged,
                // and item 1 is an optional 1-based relation index.
                object[] objArray = (obj as object[]);
                object filePath = objArray[0];
                int relationIndex=-1;
                if (objArray[1] != null)
                {
                    // Converts the index to 0-based, for example "3" becomes 2. A null item leaves
                    // -1.
                    relationIndex = Convert.ToInt32(objArray[1]);
                    relationIndex = relationIndex -1;
                }
                systemDataHandler.isDateComingFlag = false;
                if (progressBarForm.IsDisposed && systemDataHandler.isDateComingFlag == false)
                {
                    ShowBar(string.Empty, 0);
                }
                // A Guid with no registered handler ends the rebuild here, after the progress bar
                // may already be shown.
                if (GetSystemDataHandler(Guid) == null)
                    return;

                valuesSettingMenuItem.Visible = true;
                if (BaseForm.GetDialogWorkSpace(Guid) != null)
                {
                    foreach (Form commonForm in BaseForm.GetDialogWorkSpace(Guid).PopupSubFormList)
                    {
                        // A popup sub-form whose Tag is a CustomPanel is popped down through that
                        // panel before disposal, so the panel's own state is updated as well.
                        var customerPanel = commonForm.Tag as CustomPanel;
                        if (customerPanel != null)
                            customerPanel.PopDown(commonForm);
                        commonForm.Dispose();
                    }
                    BaseForm.GetDialogWorkSpace(Guid).PopupSubFormList.Clear();
                    BaseForm.GetDialogWorkSpace(Guid).RegisterSSControlList.Clear();
                }
                //清空dialogWorkSpace弹出的窗口
                if (BaseForm.GetDialogWorkSpace(Guid) != null)
                {
                    // The keys are copied into a list first, so the loop does not enumerate the
                    // dictionary while forms are being disposed or closed.
                    List<IntPtr> ps = new List<IntPtr>();
                    foreach (IntPtr q in BaseForm.GetDialogWorkSpace(Guid).PopUpDialogs.Keys)
                    {
                        ps.Add(q);
                    }
                    foreach (IntPtr p in ps)
                    {
                        // UserControl popups are disposed, while anything else is treated as a
                        // Form and closed, which runs its closing logic.
                        if (BaseForm.GetDialogWorkSpace(Guid).PopUpDialogs[p] is UserControl)
                        {
                            if (!(BaseForm.GetDialogWorkSpace(Guid).PopUpDialogs[p] as UserControl).IsDisposed)
                            {
                                (BaseForm.GetDialogWorkSpace(Guid).PopUpDialogs[p] as UserControl).Dispose();
                            }
                        }
                        else
                        {
                            if (!(BaseForm.GetDialogWorkSpace(Guid).PopUpDialogs[p] as Form).IsDisposed)
                            {
                                (BaseForm.GetDialogWorkSpace(Guid).PopUpDialogs[p] as Form).Close();
                            }
                        }
                    }
                    BaseForm.GetDialogWorkSpace(Guid).PopUpDialogs.Clear();
                }
                BaseForm.GetSystemDataHandler(Guid).ShowOneWSDialogs.Clear();
                //把工作区信息装载进来，清除先前的信息
                XmlHandler xmlHandler = systemDataHandler.XmlHandler;
                xmlHandler.ClearXmlHandler();
                xmlHandler.xmlDoc.RemoveAll();
                this.visibleTreeNodeList.Clear();
                // New dictionaries are assigned instead of clearing the old ones, so code that
                // still holds the old instances keeps its own data.
                BaseForm.GetSystemDataHandler(Guid).SavedOutEventCallBackInfo = new Dictionary<string, SystemDataHanlder.ComboBoxInfo>();
                BaseForm.GetSystemDataHandler(Guid).GridViewEventCallBackInfo = new Dictionary<string, SystemDataHanlder.GridComboHelperInfo>();
                BaseForm.GetSystemDataHandler(Guid).EventDialogCallBackInfo = new Dictionary<string, SystemDataHanlder.EventDialogInfo>();
                // Panel children and the SS picture boxes are disposed before the reload so that
                // the new layout starts from an empty panel.
                foreach (Control c in wndPanel.Controls)
                {
                    c.Dispose();
                }
                wndPanel.Controls.Clear();

                foreach (PictureBox p in this.ssPictureBoxList)
                {
                    p.Dispose();
                    this.Controls.Remove(p);
                }

                if (this.toolStrip.BackgroundImage != null)
                {
                    // The old background bitmap is disposed and detached here, because a new one
                    // is built below only when a system menu style exists.
                    this.toolStrip.BackgroundImage.Dispose();
                    this.toolStrip.BackgroundImage = null;
                }

                // If the reload fails, the progress bar is closed and the method returns with the
                // old DialogWorkSpace still registered.
                if (!xmlHandler.XmlHandlerReLoad(relationIndex))
                {
                    CloseProcessBarFormDeletgate();
                    return;
                }
                //Loadxml之后Dispose之前清除dialogWorkSpace一些相关信息，防止Dispose报错
                if (dialogWorkSpace != null)
                {
                    dialogWorkSpace.AllFormSubInfoDic.Clear();
                    dialogWorkSpace.ChartSeriesFormList.Clear();
                    dialogWorkSpace.CmbTraderEntryPanel = null;
                    dialogWorkSpace.CurrentJSPTraderEntryPanel = null;
                    dialogWorkSpace.CurrentStandardTraderEntryPnl = null;
                    dialogWorkSpace.CurrentStandardTraderEntryPnlBS = null;
                    dialogWorkSpace.CustomerComboBoxList.Clear();
                    dialogWorkSpace.DicLuaDealWithForm.Clear();
                    dialogWorkSpace.DicPanelVisible.Clear();
                    dialogWorkSpace.EventPopupList.Clear();
                    dialogWorkSpace.WelrozoTraderEntryPnlDict.Clear();
                    dialogWorkSpace.ObvitiaTraderEntryPanel = null;
                    dialogWorkSpace.StandardTraderEntryPnlBSDict.Clear();
                    dialogWorkSpace.StandardTraderEntryPnlDict.Clear();
                    dialogWorkSpace.SubLayPanel.Clear();
                    dialogWorkSpace.Subs.Clear();
                    if (dialogWorkSpace.LuaTools != null)
                    {
                        dialogWorkSpace.LuaTools.Dispose();
                        dialogWorkSpace.LuaTools = null;
                    }
                    BaseForm.GetSystemDataHandler(Guid).DicDialogWorkSpace.Remove(Guid);
                }


                this.m_SystemControlIcon.IsStopPaintBackGround = false;
                // The Guid is rebuilt from the main workspace ID and the window handle. Every
                // lookup after this point uses the new value.
                Guid = StringHandler.GetFormatParameters(Guid, BaseForm.GetSystemDataHandler(this.Guid).MainWorkSpaceID, this.Handle);
                string strParameters4Process;
                // When the workspace depends on another strategy, an external upgrade executable
                // beside the application is started with "-c 4 -guid <depended GUID> -H <handle>
                // -U <user>". If the file is missing, this is only logged.
                if (!string.IsNullOrEmpty(BaseForm.GetSingleXmlPart(Guid).WorkSpacePart.DependedSMGUID))
                {
                    strParameters4Process = string.Format("-c {0} -guid {1} -H {2} -U {3}", 4
                        , BaseForm.GetSingleXmlPart(Guid).WorkSpacePart.DependedSMGUID
                       , CallBackClass.DZHMainFormHandle, CallBackClass.DZHUserID);
                    if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\DTSUpgrade.exe"))
                    {
                        System.Diagnostics.Process.Start(System.Windows.Forms.Application.StartupPath + "\\DTSUpgrade.exe", strParameters4Process);
                        log.InfoFormat("StartDTSUpgrade,parameter:{0}", strParameters4Process);
                    }
                    else
                    {
                        log.Info("找不到执行文件DTSUpgrade.exe");
                    }
                }
                // The new workspace is built from the workspace XML node. InitialPureLuaVM runs
                // before the workspace ID is set and before the workspace is registered in
                // DicDialogWorkSpace.
                dialogWorkSpace = new DialogWorkSpace(BaseForm.GetSingleXmlPart(Guid).ObjectXmlNode);
                dialogWorkSpace.Guid = Guid;
                dialogWorkSpace.FormHandler = this.Handle;
                dialogWorkSpace.FormInstance = this;
                InitialPureLuaVM();
                dialogWorkSpace.WorkSpaceID = BaseForm.GetSystemDataHandler(Guid).MainWorkSpaceID;
                BaseForm.GetSystemDataHandler(Guid).DicDialogWorkSpace[Guid] = dialogWorkSpace;
                // A splitter tree left on the workspace has its TreeView disposed and is then
                // dropped, so that LoadDataFromXml builds a fresh one.
                if (BaseForm.GetDialogWorkSpace(Guid).SplitterInfoTree != null)
                {
                    BaseForm.GetDialogWorkSpace(Guid).SplitterInfoTree.TreeView.Dispose();
                    BaseForm.GetDialogWorkSpace(Guid).SplitterInfoTree = null;
                }

                dialogWorkSpace.LoadDataFromXml();
                lockSplitter = BaseForm.GetSingleXmlPart(Guid).WorkSpacePart.LockSplitter;
                BaseForm.GetDialogWorkSpace(Guid).GetEventPopupList();
                BaseForm.GetDialogWorkSpace(Guid).GetLuaScript();
                try
                {
                    // If the Lua script fails to load, the user is told and initialisation
                    // continues with LuaTools left null.
                    dialogWorkSpace.LuaTools = new SMLibrary.SMGui.Utils.LuaTools(BaseForm.GetDialogWorkSpace(Guid).GetLuaScript(), Guid);
                }
                catch (System.Exception ex)
                {
                    log.Error(ex);
                    BaseMessageBox.Show("Lua脚本加载发生错误:" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // The custom toolbar style is applied only when TestOrProduction is neither "1"
                // nor "2" and the workspace defines a system menu.
                if (CallBackClass.TestOrProduction != "1" && CallBackClass.TestOrProduction != "2")
                {
                    SMSystemMenu sm = BaseForm.GetSingleXmlPart(Guid).WorkSpacePart.SysMenu;
                    if (sm != null)
                    {
                        if (this.m_imgTs != null)
                        {
                            try
                            {
                                this.m_imgTs.Dispose();
                            }
                            catch (Exception ex)
                            {
                                this.log.Error(ex);
                            }

                        }

                        // The background is a 10-pixel-wide strip as tall as the toolbar, filled
                        // with a vertical gradient from top to bottom.
                        this.m_imgTs = new System.Drawing.Bitmap(10, this.toolStrip.Height);
                        Graphics graphic = Graphics.FromImage(this.m_imgTs);
                        // A multi-stop blend is used only when the colour and position lists are
                        // both non-empty and the same length, because ColorBlend pairs them by
                        // index. Otherwise a two-colour 90-degree gradient is drawn.
                        if (sm.ColorList != null && sm.ColorList.Count > 0 && sm.PositionList != null && sm.PositionList.Count > 0 && sm.ColorList.Count == sm.PositionList.Count)
                        {
                            Point point = new Point(0, 0);
                            Point point2 = new Point(0, this.m_imgTs.Height);
                            Color[] colors = new Color[sm.ColorList.Count];
                            int i = 0;
                            foreach (Color c in sm.ColorList)
                            {
                                colors[i] = c;
                                i++;
                            }
                            float[] postions = new float[sm.PositionList.Count];
                            i = 0;
                            foreach (object o in sm.PositionList)
                            {
                                // Each position is unboxed straight to float, so the list entries
                                // must be boxed floats.
                                float v = (float)o;
                                postions[i] = v;
                                i++;
                            }
                            ColorBlend bl = new ColorBlend();
                            bl.Colors = colors;
                            bl.Positions = postions;
                            LinearGradientBrush brush = new LinearGradientBrush(point, point2, sm.ColorList[0], sm.ColorList[sm.ColorList.Count - 1]);
                            brush.InterpolationColors = bl;
                            graphic.FillRectangle(brush, new Rectangle(0, 0, this.m_imgTs.Width, this.m_imgTs.Height));
                            brush.Dispose();
                        }
                        else
                        {
                            LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, this.m_imgTs.Width, this.m_imgTs.Height), sm.BgBeginColor, sm.BgEndColor, 90f);
                            graphic.FillRectangle(brush, new Rectangle(0, 0, this.m_imgTs.Width, this.m_imgTs.Height));
                            brush.Dispose();
                        }
                        graphic.Dispose();
                        this.toolStrip.BackgroundImage = this.m_imgTs;
                        this.toolStrip.ForeColor = sm.ForeColor;
                        // When a menu font is given, its colour replaces the ForeColor set just
                        // above.
                        if (sm.MenuFont != null)
                        {
                            this.toolStrip.Font = StringHandler.ProcessCustomFont(sm.MenuFont);
                            this.toolStrip.ForeColor = sm.MenuFont.Color;
                        }
                        // Set only after a custom background has been applied; the icon helper's
                        // own background painting is turned off then.
                        this.m_SystemControlIcon.IsStopPaintBackGround = true;

                    }
                }

                bool isCustomSize = false;
                // CustomSize is "width,height". The height is reduced by the gap between the
                // screen bounds and its working area. Example: "1024,768" on a 1080-pixel screen
                // with a 1040-pixel working area gives 1024x728.
                if (BaseForm.GetSingleXmlPart(Guid).WorkSpacePart.CustomSize != null && BaseForm.GetSingleXmlPart(Guid).WorkSpacePart.CustomSize.Length > 0)
                {
                    try
                    {
                        string[] sizes = BaseForm.GetSingleXmlPart(Guid).WorkSpacePart.CustomSize.Split(',');
                        firstLoadSize = new Size(Convert.ToInt32(sizes[0]), Convert.ToInt32(sizes[1]) - (Screen.GetBounds(this).Height - Screen.GetWorkingArea(this).Height));
                        isCustomSize = true;
                    }
                    catch
                    {
                        // A value that does not parse, or that has fewer than two parts, falls
                        // back to the working-area maximum and is not treated as a custom size.
                        firstLoadSize = new Size(this.MaximumSize.Width, this.MaximumSize.Height);
                    }
                }
                else
                {
                    firstLoadSize = new Size(this.MaximumSize.Width, this.MaximumSize.Height);
                }
                this.systemDataHandler.CommonParamDic.Clear();
                // A running common-parameter thread is aborted and dropped, after the dictionary
                // it fills has been cleared, so that the new workspace starts with no old
                // parameters.
                if (threadCommonParam != null)
                {
                    if (threadCommonParam.IsAlive)
                    {
                        threadCommonParam.Abort();
                        threadCommonParam = null;
                    }
                }
                // The rest of the rebuild continues with the reloaded XML, the original file path
                // and the custom-size flag.
                subInitForm4PureLua(xmlHandler, filePath, isCustomSize);   
            }
            catch (Exception ex)
            {
                // Errors are logged under the name "InitForm", and the message shows both the
                // exception text and the stack trace.
                Common.SMExceptionLog.RecordExceptionLog(this.GetType().Name, "InitForm", ex);
                BaseMessageBox.Show(string.Format("InitForm时出错, 错误内容是：{0}", ex.Message + ex.StackTrace));
            }           
        }
        
    }
}
