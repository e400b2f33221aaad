using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Web;
using System.Text;
using System.Windows.Forms;


using log4net;

#if NEWUFX
using TradeUI;
#endif

namespace LuaFrameWork.SMGui
{
    /// <summary>
    /// 策略监视器主窗口 
    /// </summary>
    public partial class MainForm : XmlHandlerBaseForm, StrategyMonitor.Server.IEventListener, LuaFrameWork.Server.IDisplayGUIData
    {
        #region 成员变量
        //标志参数
        private bool isLoginSS = true;

        private System.Threading.ManualResetEvent waitCommonParam = new System.Threading.ManualResetEvent(false);
        private ToolTip ssImageToolTip = new ToolTip();
        private List<PictureBox> ssPictureBoxList = new List<PictureBox>();
        private readonly int m_SSStatePicTop = 5;
        private volatile int m_CommonParaTimeOut = 3600;
        private LuaFrameWork.LocalLuaVM.StrategyRunMode m_ServerRunMode = LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS;

        private object loginLock = new object();
        private int loginSSReqeustID = int.MinValue;
        private string tryInitFormMsgID = string.Empty;
        private bool isUpdateServerTime = true;
        private bool showModal = true;
        private bool dealWith_ModalMsg = true;
        private int modalRequestID = int.MinValue;
        private int commonParamRequestID = int.MinValue;
        private DateTime m_mainForm_start = DateTime.Now;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="systemDataHandler">存储系统交互必须数据的类</param>
        public MainForm(StrategyMonitor.SMGui.SystemDataHanlder systemDataHandler,
                                                                string parameter, EventHandler smForm_Shown)
        {
            isBrarozaVersion = (CommonClass.CurrentVersion == QuaveTro.Braroza_Admin || CommonClass.CurrentVersion == QuaveTro.Braroza_Client) ? true : false;
            isLoginSS = CallBackClass.IsuserLB == 1 ? true : false;
            isOldEventLib = CallBackClass.IsuserLB == 0 ? true : false;

            this.IsDialog = false;
            InitializeComponent();


            if ((systemDataHandler.IsDzhSm == "2" && CallBackClass.DzhSendOrderStrategyVisible == "0") || systemDataHandler.StrategyVisible == "0")
            {
                this.Visible = false;
                systemDataHandler.StrategyVisible = "0";
                ProgressBarVisible = false;
            }
            InitialMenuFontAndBorderColor();
            
            //初始化状态条;
            InitialStatusStrip();

            //添加通用行情显示进程
            LuaFrameWork.LocalLuaVM.DZHDataManager.GetInstance().Initial();

            if(smForm_Shown != null)
            {
                m_smFormShownEvent = smForm_Shown;
                this.Shown += m_smFormShownEvent;
            }

            functionToolStripCount = this.functionMenu.DropDownItems.Count;

            if (isBrarozaVersion)
            {
                #region Kiiik处理
                monitorMenu.Text = "系统";
                ssHelpMenuItem.Text = "系统帮助";
                this.ssServiceMenu.Visible = false;
                aboutMenuItem.Visible = false;
                #endregion
            }

            #region 初始化成员变量
            this.Guid = parameter;
            this.systemDataHandler = systemDataHandler;
            customerTableViewDialog = new StrategyMonitor.SMGui.CustomerControls.CustomerTableViewDialog(Guid);
            #endregion

            this.MaximumSize = new Size(Screen.GetWorkingArea(this).Width, Screen.GetWorkingArea(this).Height);

            #region 初始化菜单

            InitToolStrip();
            #endregion
          
            wsPortfolioID = systemDataHandler.PortfolioID;
            wsStrategyID = systemDataHandler.StrategyID;
            wsVersionID = systemDataHandler.VersionID;
            this.Text = string.Empty;

            #region 委托消息线程初始化
            initUpdateMessageThread();
            #endregion

            systemDataHandler.MainFormHandler = this.Handle;

            CallBackClass.AddListener("G20", this);
			
			CallBackClass.AddListener("G38", this);
			
            processInitThread = new Thread(new ThreadStart(ProcessInit));
            processInitThread.IsBackground = true;
            processInitThread.Start();

            systemDataHandler.MainFormInstance = this;
            tmrModal.Start();
            if ((systemDataHandler.IsDzhSm == "2" && CallBackClass.DzhSendOrderStrategyVisible == "0") || systemDataHandler.StrategyVisible == "0")
            {
                HideMainForm();
            }
            else
            {
                if (CallBackClass.HostName != "")
                {
                    this.Text = this.Text + CallBackClass.HostName + ".";
                }

                {
                    if (systemDataHandler.StrategyName != "")
                    {
                        if (this.Text.EndsWith("."))
                        {
                            this.Text += systemDataHandler.StrategyName;
                        }
                        else
                        {
                            this.Text = this.Text + "." + systemDataHandler.StrategyName;
                        }

                    }

                    if (systemDataHandler.UserName != "")
                    {
                        this.Text = this.Text + "[" + systemDataHandler.UserName + "]";
                    }
                }
                
                //屏蔽ModifyCodeToolStripMenuItem
                logMonitorMenuItem.Visible = false;
                tsmiModifyCode.Visible = false;

                m_SystemControlIcon.Initial(this, toolStrip.Bounds);

                log.InfoFormat("AllScreens count :{0}", Screen.AllScreens.Length);

                #region 判断多屏幕

                if (Screen.AllScreens.Length == 1)
                {
                    if (systemDataHandler.Width <= 0 || systemDataHandler.Height <= 0)
                    {
                        this.Location = new Point(0, 0);
                        this.Size = new Size(Screen.GetWorkingArea(this).Width, Screen.GetWorkingArea(this).Height);
                    }
                    else
                    {
                        this.Location = new Point(systemDataHandler.LocationX, systemDataHandler.LocationY);
                        this.Size = new Size(systemDataHandler.Width, systemDataHandler.Height);
                    }

                    if (this.Location.X >= Screen.PrimaryScreen.WorkingArea.Width || Location.X < 0)
                    {
                        this.Location = new Point(0, 0);
                    }
                    if (this.Location.Y >= Screen.PrimaryScreen.WorkingArea.Height || Location.Y < 0)
                    {
                        this.Location = new Point(0, 0);
                    }
                }
                else
                {
                    if (systemDataHandler.Width <= 0 || systemDataHandler.Height <= 0)
                    {
                        this.Location = new Point(0, 0);
                        this.Size = new Size(Screen.GetWorkingArea(this).Width, Screen.GetWorkingArea(this).Height);
                    }
                    else
                    {
                        this.Location = new Point(systemDataHandler.LocationX, systemDataHandler.LocationY);
                        this.Size = new Size(systemDataHandler.Width, systemDataHandler.Height);
                    }
                }
                #endregion                


                if (isLoginSS)
                {
                    MainFormCanBeUse(false);
                }
                
                noneBorder();
                FirstLoadSize = new Size(this.MaximumSize.Width, this.MaximumSize.Height);			
				
                m_smFormMoveEvent = new EventHandler(MainForm_Move);
                this.Move += m_smFormMoveEvent;
            }

        }
		
        private void MainForm_Move(object sender, EventArgs e)
        {
            if (
                Screen.GetWorkingArea(this).Size.Width == MaximumSize.Width &&
                Screen.GetWorkingArea(this).Size.Height == MaximumSize.Height
                )
            {

            }
            else
            {
                MaximumSize = Screen.GetWorkingArea(this).Size;
            }
        }

        internal bool CloseFormFlag
        {
            get { return m_closeFormFlag; }
            set
            {
                m_closeFormFlag = value;

                if (m_closeFormFlag && this.IsHandleCreated && !this.IsDisposed)
                {
                    //窗口关闭
                    this.BeginInvoke(new CloseFormDelegate(this.Close));
                }
            }
        }
        #endregion

        #region 设置发布预览顶部菜单
        /// <summary>
        /// 设置发布预览顶部菜单
        /// </summary>
        public void SetPreViewMenu()
        {
            if (BaseForm.Preview_Flag)
            {
                //暂不设置的菜单都隐藏;
                propertyMenu.Visible = false;
                
                ssServiceMenu.Visible = false; //通讯菜单

                functionMenu.Visible = false;  //功能菜单

                helpMenu.Visible = false; //帮助菜单;

                //新增菜单数据;
                ToolStripDropDownButton StartMenu = new ToolStripDropDownButton();
                StartMenu.Text = "数据";
                this.toolStrip.Items.Add(StartMenu);

                //开始或继续(面向Preview，初始状态一定为"Start")
                tsmiStart = new ToolStripMenuItem();
                tsmiStart.Text = "开始";
                StartMenu.DropDownItems.Add(tsmiStart);
                tsmiStart.Click += new EventHandler(tsmiStart_Click);

                //结束
                tsmiStop = new ToolStripMenuItem();
                tsmiStop.Text = "结束";
                tsmiStop.Enabled = false;
                tsmiStop.Click += new EventHandler(tsmiStop_Click);
                StartMenu.DropDownItems.Add(tsmiStop);

                CloseProcessBarFormDeletgate();
            }

        }

        private void tsmiStop_Click(object sender, EventArgs e)
        {
            if (data_status == true)
            {
                data_status = false;
                tsmiStop.Enabled = false;
                tsmiStart.Enabled = true;

                if (dialogWorkSpace != null)
                {
                    foreach (StrategyMonitor.SMGui.FormSubInfo _fsi in dialogWorkSpace.AllFormSubInfoDic.Values)
                    {
                        foreach (StrategyMonitor.SMGui.CustomerControls.CustomPanel _scp in _fsi.SubPanelDic.Values)
                        {
                            _scp.StopVirtualData(_scp);
                        }
                    }
                }
            }
        }

        private void tsmiStart_Click(object sender, EventArgs e)
        {
            if (data_status == false)
            {
                if (dialogWorkSpace != null)
                {
                    foreach (StrategyMonitor.SMGui.FormSubInfo _fsi in dialogWorkSpace.AllFormSubInfoDic.Values)
                    {
                        foreach (StrategyMonitor.SMGui.CustomerControls.CustomPanel _scp in _fsi.SubPanelDic.Values)
                        {
                            _scp.AddVirtualData(_scp);
                        }
                    }
                }
                data_status = true;
                tsmiStop.Enabled = true;
                tsmiStart.Enabled = false;
            }
        }
        #endregion


        /// <summary>
        /// 当页面加载时屏蔽掉顶部的菜单。
        /// </summary>
        public void MainFormCanBeUse(bool flag)
        {
            this.monitorMenu.Enabled = flag;
            this.propertyMenu.Enabled = flag;
            this.ssServiceMenu.Enabled = flag;
            this.functionMenu.Enabled = flag;
            this.helpMenu.Enabled = flag;
            this.wndPanel.Enabled = flag;
        }

        #region 属性
        /// <summary>
        /// 窗口第一次载入大小
        /// </summary>
        public Size FirstLoadSize
        {
            get
            {
                return this.firstLoadSize;
            }
            set
            {
                this.firstLoadSize = value;
            }
        }

        #endregion

        #region 实现接口

        /// <summary>
        /// 获取窗体布局信息
        /// </summary>
        /// <returns>窗体布局信息</returns>
        public string GetFormInfo()
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Remove(0, strBuilder.Length);
            strBuilder.Append(this.Handle + ",");
            if (m_ServerRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.PureLuaLocal
                || m_ServerRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DebugPureLuaLocal)
            {
                strBuilder.Append(",");
                strBuilder.Append(this.systemDataHandler.StrategyGUID + ",");
                strBuilder.Append(this.systemDataHandler.StrategyUserVersion + ",");                
            }
            else
            {
                strBuilder.Append(this.systemDataHandler.PortfolioID + ",");
                strBuilder.Append(this.systemDataHandler.StrategyID + ",");
                strBuilder.Append(this.systemDataHandler.VersionID + ",");
            }
            strBuilder.Append(this.Location.X + ",");
            strBuilder.Append(this.Location.Y + ",");
            if (this.WindowState == FormWindowState.Minimized)
            {
                strBuilder.Append("-1,");
                strBuilder.Append("-1,");
            }
            else
            {
                strBuilder.Append(this.Width + ",");
                strBuilder.Append(this.Height + ",");
            }
            strBuilder.Append(this.CurrentFormIsActive() + ",");
            strBuilder.Append(((int)this.systemDataHandler.ClientMode).ToString() + ",");
            strBuilder.Append(this.systemDataHandler.StrategyGUID + ",");
            strBuilder.Append(this.systemDataHandler.StrategyUserVersion + ",");
            strBuilder.Append(this.systemDataHandler.XmlFileName + ",");
            strBuilder.Append(this.systemDataHandler.LuaFileName + ",");
            strBuilder.Append((int)this.systemDataHandler.StrategyRunMode + ",");
            strBuilder.Append(this.systemDataHandler.ModelName + ",");
            strBuilder.Append(this.systemDataHandler.StrategyName + ",");
            strBuilder.Append(this.systemDataHandler.LuaFileIsEncrypted ? "1," : "0,");
            strBuilder.Append((this.systemDataHandler.IsEncode == null) ? "" : this.systemDataHandler.IsEncode + ",");
            return strBuilder.ToString();
        }

        /// <summary>
        /// 获取窗体布局为无layout实例的XML格式片段
        /// </summary>
        /// <returns>XML片段</returns>
        public string GetFormLayout()
        {
            StringBuilder strFormInfo = new StringBuilder();

            try
            {
                strFormInfo.Append("<Form name=\"SM\">");
                strFormInfo.Append("<X>" + this.Location.X + "</X>");
                strFormInfo.Append("<Y>" + this.Location.Y + "</Y>");
                if (this.WindowState == FormWindowState.Minimized)
                {
                    strFormInfo.Append("<W>-1</W>");
                    strFormInfo.Append("<H>-1</H>");
                }
                else
                {
                    strFormInfo.Append("<W>" + this.Width + "</W>");
                    strFormInfo.Append("<H>" + this.Height + "</H>");
                }
                strFormInfo.Append("<A>" + this.CurrentFormIsActive() + "</A>");
                strFormInfo.Append("<ClientMode>" + ((int)this.systemDataHandler.ClientMode).ToString() + "</ClientMode>");
                strFormInfo.Append("<Tab>");
                strFormInfo.Append("<PID>" + this.systemDataHandler.PortfolioID + "</PID>");
                strFormInfo.Append("<SID>" + this.systemDataHandler.StrategyID + "</SID>");
                strFormInfo.Append("<VID>" + this.systemDataHandler.VersionID + "</VID>");
                strFormInfo.Append("<StrategyGUID>" + this.systemDataHandler.StrategyGUID + "</StrategyGUID>");
                strFormInfo.Append("<StrategyUserVersion>" + this.systemDataHandler.StrategyUserVersion + "</StrategyUserVersion>");
                strFormInfo.Append("<XmlFileName>" + this.systemDataHandler.XmlFileName + "</XmlFileName>");
                strFormInfo.Append("<LuaFileName>" + this.systemDataHandler.LuaFileName + "</LuaFileName>");
                strFormInfo.Append("<StrategyRunMode>" + (int)this.systemDataHandler.StrategyRunMode + "</StrategyRunMode>");
                strFormInfo.Append("<PortfolioCode>" + this.systemDataHandler.ModelName + "</PortfolioCode>");
                strFormInfo.Append("<StrategyName>" + this.systemDataHandler.StrategyName + "</StrategyName>");
                strFormInfo.Append("<LuaFileIsEncrypted>" + (systemDataHandler.LuaFileIsEncrypted ? "1" : "0") + "</LuaFileIsEncrypted>");
                strFormInfo.Append("<Encode>" + ((this.systemDataHandler.IsEncode == null) ? "" : this.systemDataHandler.IsEncode) + "</Encode>");
                strFormInfo.Append("<Visible>" + (this.Visible ? "1" : "0") + "</Visible>");
                strFormInfo.Append("</Tab>");
                strFormInfo.Append("</Form>");
            }
            catch (Exception e)
            {
                log.Debug(e);
            }

            return strFormInfo.ToString();
        }

        #endregion

        /// <summary>
        /// 保存窗口位置
        /// </summary>
        public void SaveFormsLoc()
        {
            if (BaseForm.GetSystemDataHandler(Guid) == null || BaseForm.GetDialogWorkSpace(Guid) == null)
                return;

            List<StrategyMonitor.SMGui.CustomerControls.CustomPanel> panelList = new List<StrategyMonitor.SMGui.CustomerControls.CustomPanel>();
            BaseForm.GetDialogWorkSpace(Guid).PopupSubFormList.Sort(new StrategyMonitor.SMGui.CustomerControls.PopupFormCompare());

            foreach (SMGui.SMForm form in BaseForm.GetDialogWorkSpace(Guid).PopupSubFormList)
            {
                StrategyMonitor.SMGui.CustomerControls.CustomPanel sPanel = form.Tag as StrategyMonitor.SMGui.CustomerControls.CustomPanel;
                if (sPanel != null)
                {
                    sPanel.ParentFormLocation = form.Location;
                    sPanel.ParentFormSize = form.Size;
                    sPanel.PopDown(form);
                    panelList.Add(sPanel);
                }
            }

            BaseForm.GetDialogWorkSpace(Guid).PopupSubFormList.Clear();

            //SavePanelSize

            string pIDANDsID = systemDataHandler.PortfolioID + "#" + systemDataHandler.StrategyID;
            StrategyMonitor.SMGui.Utils.LayoutConfig.GetInstance().DicFormSize[pIDANDsID] = new StrategyMonitor.SMGui.Common.FormLayOut();
            StrategyMonitor.SMGui.Common.FormLayOut f = StrategyMonitor.SMGui.Utils.LayoutConfig.GetInstance().DicFormSize[pIDANDsID];
            f.Key = pIDANDsID;
            if (BaseForm.GetDialogWorkSpace(Guid).AllFormSubInfoDic.ContainsKey(GetWorkSpaceID))
            {
                StrategyMonitor.SMGui.FormSubInfo fSubInfo = BaseForm.GetDialogWorkSpace(Guid).AllFormSubInfoDic[GetWorkSpaceID];
                if (fullScreenSubID != string.Empty)
                {
                    f.FullScressKey = fullScreenSubID;
                    foreach(string subKey in fSubInfo.SubPanelDic.Keys)
                    {
                        fSubInfo.SubPanelDic[subKey].Visible = true;
                    }
                }

            }
            BaseForm.GetDialogWorkSpace(Guid).LoadPanelSize(f, firstLoadSize, panelList);
            StrategyMonitor.SMGui.Utils.LayoutConfig.GetInstance().WriteXml();

        }

        /// <summary>
        /// 设置Panel的位置和大小
        /// </summary>
        /// <param name="useXmlLayOut">当Xml文件中布局信息于本地布局信息相同时,是否使用Xml文件的布局信息. true:使用 false:不使用</param>
        protected void SetPanelSize(bool useXmlLayOut)
        {
            if (BaseForm.GetSystemDataHandler(Guid) == null ) return;

            string pIDANDsID = systemDataHandler.PortfolioID + "#" + systemDataHandler.StrategyID;
            StrategyMonitor.SMGui.Common.FormLayOut f = null;
            if (StrategyMonitor.SMGui.Utils.LayoutConfig.GetInstance().DicFormSize.ContainsKey(pIDANDsID))
            {
                f = StrategyMonitor.SMGui.Utils.LayoutConfig.GetInstance().DicFormSize[pIDANDsID];
            }
            else if (BaseForm.GetSingleXmlPart(Guid).FormLayOut != null)
            {
                //使用XML文件的布局信息
                if (useXmlLayOut)
                    f = BaseForm.GetSingleXmlPart(Guid).FormLayOut;
            }

            if (f != null)
            {
                //检查布局信息与当前加载出的Panel是否匹配
                List<string[]> KeyList = new List<string[]>();
                foreach (string wsKey in BaseForm.GetDialogWorkSpace(Guid).AllFormSubInfoDic.Keys)
                {
                    StrategyMonitor.SMGui.FormSubInfo fSubInfo = BaseForm.GetDialogWorkSpace(Guid).AllFormSubInfoDic[wsKey];
                    foreach (string subKey in fSubInfo.SubPanelDic.Keys)
                    {
                        KeyList.Add(new string[] { subKey, wsKey });
                        StrategyMonitor.SMGui.Common.FormLayOut.FieldMap fMap = f.FindFieldMap(subKey, wsKey);
                        if (fMap == null)
                        {
                            return;
                        }
                    }
                }


                foreach (StrategyMonitor.SMGui.Common.FormLayOut.FieldMap fMap in f.FieldMaps)
                {
                    bool isExist = false;
                    foreach (string[] subKey in KeyList)
                    {
                        if (subKey.Length == 2)
                        {
                            string subId = subKey[0], formId = subKey[1];
                            if (fMap.SubId == subId && fMap.FormId == formId)
                            {
                                isExist = true;
                            }
                        }
                    }

                    if (!isExist)
                    {
                        return;
                    }
                }

                foreach (string wsKey in BaseForm.GetDialogWorkSpace(Guid).AllFormSubInfoDic.Keys)
                {
                    StrategyMonitor.SMGui.FormSubInfo fSubInfo = BaseForm.GetDialogWorkSpace(Guid).AllFormSubInfoDic[wsKey];
                    foreach (string subKey in fSubInfo.SubPanelDic.Keys)
                    {
                        StrategyMonitor.SMGui.Common.FormLayOut.FieldMap fMap = f.FindFieldMap(subKey, wsKey);

                        string percentValue = fMap.Value;
                        string[] percentSize = percentValue.Split(',');
                        if (percentSize.Length == 2)
                        {
                            fSubInfo.SubPanelDic[subKey].Size = new Size((int)(Convert.ToDouble(percentSize[0]) * firstLoadSize.Width), (int)(Convert.ToDouble(percentSize[1]) * firstLoadSize.Height));
                        }
                    }
                }

                foreach (string wsKey in BaseForm.GetDialogWorkSpace(Guid).AllFormSubInfoDic.Keys)
                {
                    StrategyMonitor.SMGui.FormSubInfo fSubInfo = BaseForm.GetDialogWorkSpace(Guid).AllFormSubInfoDic[wsKey];
                    foreach (string subKey in fSubInfo.SubPanelDic.Keys)
                    {
                        StrategyMonitor.SMGui.Common.FormLayOut.FieldMap fMap = f.FindFieldMap(subKey, wsKey);
                        bool pop = fMap.InPopupForm;
                        if (pop)
                        {
                            StrategyMonitor.SMGui.CustomerControls.CustomPanel panel = fSubInfo.SubPanelDic[subKey];
                            Form frm = panel.Popup();
                            StrategyMonitor.SMGui.Common.Position p = fMap.Position;
                            if (p != null)
                            {
                                if (p.Upleft != null)
                                    frm.Location = new Point(p.Upleft.X, p.Upleft.Y);
                                if (p.Size != null)
                                    frm.Size = new Size(p.Size.W, p.Size.H);
                            }
                        }
                    }
                }

                //根据f.FullScressKey来设置当前全屏的Panel
                string fullScreenKey = f.FullScressKey;
                if (fullScreenKey != null && fullScreenKey.Length > 0 && BaseForm.GetDialogWorkSpace(Guid).AllFormSubInfoDic.ContainsKey(GetWorkSpaceID))
                {
                    StrategyMonitor.SMGui.FormSubInfo fSubInfo = BaseForm.GetDialogWorkSpace(Guid).AllFormSubInfoDic[GetWorkSpaceID];

                    if (fSubInfo.SubPanelDic.ContainsKey(fullScreenKey))   //先判断是否包含，再作判断
                    {
                        foreach (string subKey in fSubInfo.SubPanelDic.Keys)
                        {
                            fSubInfo.SubPanelDic[subKey].Visible = false;
                        }
                        setPanelVisible(fullScreenKey);
                        fullScreenSubID = fullScreenKey;
                        StrategyMonitor.SMGui.CustomerControls.CustomPanel p = fSubInfo.SubPanelDic[fullScreenKey];

                        //将所有Panel中的右键"全屏显示"或"还原显示"的菜单文字修改为"还原显示"
                        foreach (System.Windows.Forms.Control ctrl in p.Controls)
                        {
                            if (ctrl is StrategyMonitor.SMGui.CustomerControls.DTSTabControl)
                            {
                                StrategyMonitor.SMGui.CustomerControls.DTSTabControl DTTCtr = ctrl as StrategyMonitor.SMGui.CustomerControls.DTSTabControl;
                                foreach (StrategyMonitor.SMGui.CustomerControls.DTSTabPage dtsPage in DTTCtr.TabPages)
                                {
                                    foreach (System.Windows.Forms.Control dtsCtrl in dtsPage.Controls)
                                    {
                                        if (dtsCtrl is StrategyMonitor.SMGui.CustomerControls.CDGVLayPanel)
                                        {
                                            StrategyMonitor.SMGui.CustomerControls.CDGVLayPanel cdgvCtrl = dtsCtrl as StrategyMonitor.SMGui.CustomerControls.CDGVLayPanel;
                                            if (cdgvCtrl.Cdgv != null && cdgvCtrl.Cdgv.rightMenu != null)
                                            {
                                                foreach (System.Windows.Forms.ToolStripItem item in cdgvCtrl.Cdgv.rightMenu.Items)
                                                {
                                                    if (item.Text == "还原显示" || item.Text == "全屏显示")
                                                    {
                                                        item.Text = "还原显示";
                                                    }
                                                }
                                            }
                                        }
                                        else if (dtsCtrl is StrategyMonitor.SMGui.CustomerControls.CustomStockChart)
                                        {
                                            StrategyMonitor.SMGui.CustomerControls.CustomStockChart chartCtrl = dtsCtrl as StrategyMonitor.SMGui.CustomerControls.CustomStockChart;

                                            if (chartCtrl.cmsChart != null)
                                            {
                                                foreach (System.Windows.Forms.ToolStripItem item in chartCtrl.cmsChart.Items)
                                                {
                                                    if (item.Text == "还原显示" || item.Text == "全屏显示")
                                                    {
                                                        item.Text = "还原显示";
                                                    }
                                                }
                                            }

                                        }
                                        else if (dtsCtrl is StockMonitor.Controls.ChartGraphObj)
                                        {
                                            StockMonitor.Controls.ChartGraphObj chartCtrl = dtsCtrl as StockMonitor.Controls.ChartGraphObj;
                                            if (chartCtrl.Cms != null)
                                            {
                                                foreach (System.Windows.Forms.ToolStripItem item in chartCtrl.Cms.Items)
                                                {
                                                    if (item.Text == "还原显示" || item.Text == "全屏显示")
                                                    {
                                                        item.Text = "还原显示";
                                                    }
                                                }
                                            }
                                        }
                                        else if (dtsCtrl is LuaFrameWork.SMGui.CustomerControls.DTSTreeControl)
                                        {
                                            LuaFrameWork.SMGui.CustomerControls.DTSTreeControl treeCtrl = dtsCtrl as LuaFrameWork.SMGui.CustomerControls.DTSTreeControl;
                                            if (treeCtrl.rightMenu != null)
                                            {
                                                foreach (System.Windows.Forms.ToolStripItem item in treeCtrl.rightMenu.Items)
                                                {
                                                    if (item.Text == "还原显示" || item.Text == "全屏显示")
                                                    {
                                                        item.Text = "还原显示";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (ctrl is StrategyMonitor.SMGui.CustomerControls.CDGVLayPanel)
                            {
                                StrategyMonitor.SMGui.CustomerControls.CDGVLayPanel cdgvCtrl = ctrl as StrategyMonitor.SMGui.CustomerControls.CDGVLayPanel;
                                if (cdgvCtrl.Cdgv != null && cdgvCtrl.Cdgv.rightMenu != null)
                                {
                                    foreach (System.Windows.Forms.ToolStripItem item in cdgvCtrl.Cdgv.rightMenu.Items)
                                    {
                                        if (item.Text == "还原显示" || item.Text == "全屏显示")
                                        {
                                            item.Text = "还原显示";
                                        }
                                    }
                                }
                            }
                            else if (ctrl is StrategyMonitor.SMGui.CustomerControls.CustomStockChart)
                            {
                                StrategyMonitor.SMGui.CustomerControls.CustomStockChart chartCtrl = ctrl as StrategyMonitor.SMGui.CustomerControls.CustomStockChart;
                                if (chartCtrl.cmsChart != null)
                                {
                                    foreach (System.Windows.Forms.ToolStripItem item in chartCtrl.cmsChart.Items)
                                    {
                                        if (item.Text == "还原显示" || item.Text == "全屏显示")
                                        {
                                            item.Text = "还原显示";
                                        }
                                    }
                                }

                            }
                            else if (ctrl is StockMonitor.Controls.ChartGraphObj)
                            {
                                StockMonitor.Controls.ChartGraphObj chartCtrl = ctrl as StockMonitor.Controls.ChartGraphObj;
                                if (chartCtrl.Cms != null)
                                {
                                    foreach (System.Windows.Forms.ToolStripItem item in chartCtrl.Cms.Items)
                                    {
                                        if (item.Text == "还原显示" || item.Text == "全屏显示")
                                        {
                                            item.Text = "还原显示";
                                        }
                                    }
                                }
                            }
                            else if (ctrl is LuaFrameWork.SMGui.CustomerControls.DTSTreeControl)
                            {
                                LuaFrameWork.SMGui.CustomerControls.DTSTreeControl treeCtrl = ctrl as LuaFrameWork.SMGui.CustomerControls.DTSTreeControl;
                                if (treeCtrl.rightMenu != null)
                                {
                                    foreach (System.Windows.Forms.ToolStripItem item in treeCtrl.rightMenu.Items)
                                    {
                                        if (item.Text == "还原显示" || item.Text == "全屏显示")
                                        {
                                            item.Text = "还原显示";
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
            }
        }

        #region 委托处理函数实现

        #region 进度条处理
        public StrategyMonitor.SMGui.ProgressBarForm progressBarForm = new StrategyMonitor.SMGui.ProgressBarForm();
        public bool showProcessBar = true;
        public bool isNeedShowDialog = true;
        public bool isNotify0ToDTSClient = true;

        internal void ShowBar(string prompt, int timeout)
        {
            if (systemDataHandler.StrategyRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DebugPureLuaLocal ||
                systemDataHandler.StrategyRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.PureLuaLocal ||
                systemDataHandler.StrategyRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS &&
                !GetSystemDataHandler(this.Guid).IsL2CStrategy()
                )
                return;
            if (!BaseForm.OptimizeFlag)
            {
                if (progressBarForm.IsDisposed)
                    progressBarForm = new StrategyMonitor.SMGui.ProgressBarForm();
                progressBarForm.StartPosition = FormStartPosition.CenterScreen;
                progressBarForm.Timeout = timeout;
                progressBarForm.Prompt = prompt;
                
                if (!isFirstHide || (systemDataHandler.IsNewsSm == null || systemDataHandler.IsNewsSm != "1"))
                {
                    progressBarForm.Visible = false;
                    progressBarForm.Show(this);
                    
                }
            }           
        }

        internal void ShowBar4BackgroundRunVM(string prompt)
        {
            if (systemDataHandler.ClientMode != ClientMode.BackgroundRunVM)
                return;
            //market_add_14.10.17
            if ((systemDataHandler.IsDzhSm == "2" &&
                CallBackClass.DzhSendOrderStrategyVisible == "0") || systemDataHandler.StrategyVisible == "0")
            {
                return;
            }
            //market_add_14.10.17
            if (!BaseForm.OptimizeFlag)
            {
                if (progressBarForm.IsDisposed)
                    progressBarForm = new StrategyMonitor.SMGui.ProgressBarForm();
                progressBarForm.StartPosition = FormStartPosition.CenterScreen;
                progressBarForm.Timeout = 0;
                progressBarForm.Prompt = prompt;
               
                if (!isFirstHide || (systemDataHandler.IsNewsSm == null || systemDataHandler.IsNewsSm != "1"))
                {
                    progressBarForm.Visible = false;
                    progressBarForm.Show(this);                   
                }
            }

        }

        public void ShowProgressBarFormDel(string prompt, int timeout)
        {
            if (this.IsHandleCreated)
            {
                object[] argList = { prompt};
                this.BeginInvoke(new ShowProgressBarFormDelegate(ShowBar4BackgroundRunVM), argList);
            }
        }


        private void CloseProgressBarForm()
        {
            if (progressBarForm != null && !progressBarForm.IsDisposed)
                progressBarForm.Close();
            if(isLoginSS)
                MainFormCanBeUse(true);
        }
    

        public void CloseProcessBarFormDeletgate()
        {

            if (this.IsHandleCreated && !progressBarForm.IsDisposed)
            {
                this.BeginInvoke(new CloseProgressBarFormDelegate(this.CloseProgressBarForm));
            }
        }
        #endregion

        #endregion
    }
}
