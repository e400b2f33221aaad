/*
 * Shows streamed records as a multi-level tree and runs configured actions when the user clicks
 * its nodes. Data comes from three sources: server subscriptions set up by RegisterSS, the
 * simulated feed in SendMsgLoop, and CSV import. Every source calls OnSSEventMessage, which queues
 * the message and schedules DealWithSSEventMessage on the thread pool. That method drains the
 * queue, can reshape each message through a configured Lua function, and passes the result to
 * UpdateTree, which moves to the UI thread and builds one NodeList level per UpdateNode call.
 * Input flows the other way: InitTree builds the context menu and the click tables from the
 * layout. Clicks then filter on the message stored in the selected node and send its values to
 * order panels, dialogs, panels, graphs or tables.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Data;
using Crownwood.DotNetMagic.Controls;

using StrategyMonitor.Server;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.SMGui.Common;
using LuaFrameWork.Server;
using LuaFrameWork.LocalLuaVM;

using LuaInterface;
using log4net;
namespace LuaFrameWork.SMGui.CustomerControls
{
    /// <summary>
    /// 与事件相关代码集中放在此类
    /// </summary>
    public partial class DTSTreeControl : TreeControl, IEventListener, IDisplayGUIData
    {
        #region 定义
        //与lua交互的utils类
        private SMLibrary.SMGui.Utils.LuaTools luaTools = null;

        /// <summary>
        /// Used by the queue worker, UpdateTree and the node methods, which catch their own
        /// exceptions and log them here so nothing escapes to the thread pool or the message loop.
        /// </summary>
        protected readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        //定义SSEventMessage事件
        private System.Threading.WaitCallback m_SSEventMessageProc;
        private delegate void SSEventMessageDelegate(SSMessageContainer ssMsgContainer);
        /// <summary>
        /// UpdateTree uses this signature to post itself back onto the control's UI thread through
        /// BeginInvoke when it is called from a pool thread.
        /// </summary>
        private delegate void UpdateTreeDelegate(SSMessageContainer ssMsgContainer);

        //双击动作，key为字段名
        private Dictionary<string, List<CommonAction>> doubleClickDic = new Dictionary<string, List<CommonAction>>();

        //单击动作，key为字段名
        private Dictionary<string, List<CommonAction>> singleClickDic = new Dictionary<string, List<CommonAction>>();

        //是否继续追加模拟数据
        private bool appendDataFlag = true;

        //SS消息队列
        private volatile Queue<SSMessageContainer> m_SSMessageQueue = new Queue<SSMessageContainer>();

        //树更新锁
        private object thisLock = new object();

        #endregion

        #region 方法

        /// <summary>
        /// 启动HArrayTableDataSrc获取数据
        /// </summary>
        public void StartGetData()
        {
            // RegisterSS runs on its own thread because in SS mode it can wait in a 10 ms polling
            // loop for a session. As a background thread it does not keep the process alive when
            // the application exits.
            new System.Threading.Thread(RegisterSS) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 启动模拟数据线程
        /// </summary>
        public void SetVirtualData()
        {
            // Starts the simulated feed on a background thread. It keeps producing until
            // StopAppendData clears appendDataFlag, and each message takes the same
            // OnSSEventMessage path as live data.
            new System.Threading.Thread(SendMsgLoop) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 停止追加模拟数据
        /// </summary>
        public void StopAppendData()
        {
            // The loop tests this flag only at the top of each pass, so one more message can still
            // be queued after this call, at most about 100 ms later.
            appendDataFlag = false;
        }

        /// <summary>
        /// 循环造数据加入更新队列中，供逻辑处理
        /// </summary>
        public void SendMsgLoop()
        {
            // One generator makes every random choice below: key depth, key values, colour parts
            // and the icon index all come from the same sequence.
            Random rand = new Random();
            // Each pass builds one message and then sleeps 100 ms, so the feed produces at most
            // about ten messages a second until the flag is cleared.
            while (appendDataFlag)
            {
                // i sets how many key levels this message fills. 0 fills only Key1, 1 fills Key1
                // and Key2, and 2 fills all three. Unfilled keys stay empty strings, and
                // UpdateNode reads an empty next-level value as the point where the message ends.
                // So with NodeList levels Key1, Key2, Key3, shallow messages restyle inner nodes
                // and full ones reach the leaves.
                int i = rand.Next(0, 3);

                string key1 = String.Empty;
                string key2 = String.Empty;
                string key3 = String.Empty;
                string FieldStr = String.Empty;

                // Key values are single digits 0 to 9, so under any parent each level has at most
                // ten distinct nodes, and repeated values land on existing nodes instead of adding
                // new ones.
                key1 = rand.Next(0, 10).ToString();

                if (i >= 1)
                {
                    key2 = rand.Next(0, 10).ToString();
                }
                if (i >= 2)
                {
                    key3 = rand.Next(0, 10).ToString();
                }

                // Data1 records the path as text. With key1 "4", key2 "7" and an empty key3 it is
                // "4-7-", and with all three filled, for example "4-7-1".
                FieldStr = key1 + "-" + key2 + "-" + key3;

                //此处模拟一条数据加入队列中
                SSMessageContainer ssMsgContainer = new SSMessageContainer();
                // Stamping this control's requestID lets CheckDataMatch accept the message in SS
                // mode. Until RegisterSS assigns an id the value is still -1.
                ssMsgContainer.RequestID = requestID;
                // A new dictionary is created here instead of using one from the container. Each
                // entry below repeats its key in FieldName, because UpdateNode, the filters and
                // the Lua step look fields up by dictionary key.
                ssMsgContainer.FieldInfoDic = new Dictionary<string, SSMessageContainer.FieldInfo>();
                ssMsgContainer.FieldInfoDic["Key1"] = new SSMessageContainer.FieldInfo();
                ssMsgContainer.FieldInfoDic["Key1"].FieldName = "Key1";
                ssMsgContainer.FieldInfoDic["Key1"].FieldValue = key1;
                ssMsgContainer.FieldInfoDic["Key2"] = new SSMessageContainer.FieldInfo();
                ssMsgContainer.FieldInfoDic["Key2"].FieldName = "Key2";
                ssMsgContainer.FieldInfoDic["Key2"].FieldValue = key2;
                ssMsgContainer.FieldInfoDic["Key3"] = new SSMessageContainer.FieldInfo();
                ssMsgContainer.FieldInfoDic["Key3"].FieldName = "Key3";
                ssMsgContainer.FieldInfoDic["Key3"].FieldValue = key3;
                ssMsgContainer.FieldInfoDic["Data1"] = new SSMessageContainer.FieldInfo();
                ssMsgContainer.FieldInfoDic["Data1"].FieldName = "Data1";
                ssMsgContainer.FieldInfoDic["Data1"].FieldValue = FieldStr;
                ssMsgContainer.FieldInfoDic["Data2"] = new SSMessageContainer.FieldInfo();
                ssMsgContainer.FieldInfoDic["Data2"].FieldName = "Data2";
                // Data2 is "R.G.B" text with each part in 0 to 254, usable as a colour field.
                ssMsgContainer.FieldInfoDic["Data2"].FieldValue = rand.Next(0, 255).ToString() + "." + rand.Next(0, 255).ToString() + "." + rand.Next(0, 255).ToString();
                ssMsgContainer.FieldInfoDic["Icon"] = new SSMessageContainer.FieldInfo();
                ssMsgContainer.FieldInfoDic["Icon"].FieldName = "Icon";
                // GetIcons lists the directory twice; with no .ico files, rand.Next(0, 0) returns
                // 0 and the index throws, which ends the thread.
                ssMsgContainer.FieldInfoDic["Icon"].FieldValue = GetIcons()[rand.Next(0, GetIcons().Length)];
                ssMsgContainer.FieldInfoDic["ClearFlag"] = new SSMessageContainer.FieldInfo();
                ssMsgContainer.FieldInfoDic["ClearFlag"].FieldName = "ClearFlag";
                // ClearFlag and Expand hold fixed numbers. They affect the tree only if the
                // layout's ClearTreeFilter or ExpandFilter refers to these field names.
                ssMsgContainer.FieldInfoDic["ClearFlag"].FieldValue = 2;
                ssMsgContainer.FieldInfoDic["Expand"] = new SSMessageContainer.FieldInfo();
                ssMsgContainer.FieldInfoDic["Expand"].FieldName = "1";
                ssMsgContainer.FieldInfoDic["Expand"].FieldValue = 2;

                // Goes through the queue and the thread pool like server data, so the simulated
                // feed exercises the same locking, optional Lua step and UI marshalling.
                OnSSEventMessage(ssMsgContainer);
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Throws if the Images folder beside the executable does not exist.
        /// </summary>
        public string[] GetIcons()
        {
            // Returns full file paths. SendMsgLoop stores them as Icon field values, and
            // UpdateNode later passes them to LoadImageFromFile, which caches one image per path
            // string.
            return Directory.GetFiles(Application.StartupPath + "\\Images", "*.ico");
        }

        /// <summary>
        /// 注册事件、SS等
        /// </summary>
        public void RegisterSS()
        {
            // This method builds no condition, so the empty string is what both the SS request and
            // the expression-mode listener registration receive.
            string condition = string.Empty;

            //如果是回放模式，则不进行DS或者SS的注册，退出
            if (BaseForm.Preview_Flag)
            {
                // In preview mode nothing is registered and requestID stays -1, so in SS mode only
                // RequestID 0 messages pass CheckDataMatch.
                return;
            }

            //如果页面已经关闭，则不进行DS或者SS的注册，退出
            if (BaseForm.GetDialogWorkSpace(Guid) == null)
            {
                // The workspace is checked once here. Later GetDialogWorkSpace calls in the SS
                // branch dereference its result directly.
                return;
            }
            Lay lay = layInformation;
            // The layout's portfolio, strategy and version ids are translated through the system
            // data handler. The three resulting strings identify the session below and go into
            // every registration record.
            string portfolioID = BaseForm.GetSystemDataHandler(Guid).GetPortfolioID(lay.PortfolioID);
            string strategyID = BaseForm.GetSystemDataHandler(Guid).GetStrategyID(lay.StrategyID);
            string versionID = BaseForm.GetSystemDataHandler(Guid).GetVersionID(lay.VersionID);
            string eventID = lay.EventID;

            //ss模式
            if (BaseForm.GetSystemDataHandler(Guid).MainFormInstance.TheServerRunMode == StrategyRunMode.DTSServerRunSS)
            {
                // Each registration gets a fresh request id from CallBackClass. This field is what
                // CheckDataMatch later compares with each incoming RequestID.
                requestID = CallBackClass.GetRequestID();

                // The portfolio, strategy and version triple is the key into SsStatusDic. Every
                // control registering the same triple therefore shares one SSInfo entry and its
                // session.
                CallBackClass.PSV ssStatusKey = new CallBackClass.PSV();
                ssStatusKey.portfolioID = portfolioID;
                ssStatusKey.strategyID = strategyID;
                ssStatusKey.versionID = versionID;

                // IntPtr.Zero means no session is known yet. The polling loop below waits until
                // the shared entry's SsSession becomes non-zero.
                IntPtr session = IntPtr.Zero;
                // The test and the insert run under one lock. For a given key, only the first
                // registering control creates the entry and sends the Query. Later controls take
                // whatever session the entry holds at that moment, which can still be zero.
                lock (CallBackClass.SsStatusDic)
                {
                    SSInfo sSInfo;
                    //DS session 信息
                    if (!CallBackClass.SsStatusDic.ContainsKey(ssStatusKey))
                    {
                        // The empty SSInfo is stored before ControlSS is called, so a concurrent
                        // registration for the same key takes the else branch instead of querying
                        // again. Its SsSession stays zero until the query result fills it.
                        sSInfo = new SSInfo();
                        CallBackClass.SsStatusDic[ssStatusKey] = sSInfo;
                        //ds注册
                        CallBackClass.ControlSS(SSEnum.Query, portfolioID, strategyID, versionID, Guid);
                    }
                    //如果有，则直接取得session
                    else
                    {
                        sSInfo = CallBackClass.SsStatusDic[ssStatusKey];
                        // Reads the session already stored for this key. If the first registering
                        // control is still waiting, this is zero and this thread polls as well.
                        session = sSInfo.SsSession;
                    }
                }

                //每10ms尝试再次获取session
                if (session == IntPtr.Zero)
                {
                    // Polls every 10 ms until the query callback fills SsSession. It exits only if
                    // the system data handler goes away, so a session that never arrives keeps
                    // this thread polling.
                    while (session == IntPtr.Zero)
                    {
                        // The handler is looked up on every pass, so the loop can end once the
                        // workspace's data handler has been removed.
                        if (BaseForm.GetSystemDataHandler(Guid) != null)
                        {
                            // Read without the SsStatusDic lock; the entry was added above, so the
                            // key exists.
                            SSInfo sSInfo = CallBackClass.SsStatusDic[ssStatusKey];
                            session = sSInfo.SsSession;
                        }
                        else
                        {//如果为空，则直接退出
                            return;
                        }
                        if (session == IntPtr.Zero)
                        {
                            // Sleeps only while no session has been seen. The loop condition then
                            // re-reads the shared entry on the next pass.
                            System.Threading.Thread.Sleep(10);
                        }
                    }

                }

                //事件信息登记
                if (!CallBackClass.EventFieldInfoDic.ContainsKey(requestID))
                {
                    // The receiver record is added only if none exists for this requestID yet. It
                    // links the request id to this control's Guid, the resolved ids, the event id,
                    // the fields to deliver and this control as receiver.
                    SSEventFieldInfo eventFieldInfo = new SSEventFieldInfo();
                    eventFieldInfo.Guid = Guid;
                    eventFieldInfo.PortfolioID = portfolioID;
                    eventFieldInfo.EventID = eventID;
                    eventFieldInfo.SvnVersion = versionID;
                    eventFieldInfo.RequestID = requestID;
                    eventFieldInfo.StrategyID = strategyID;
                    eventFieldInfo.ReceiverFormList.Add(this);

                    //增加字段
                    if (lay.ServerField != null && lay.ServerField.Length > 0)
                    {
                        // ServerField lists the fields to request, separated by ';' with empty
                        // parts dropped: "Code;;Price;" gives Code and Price. Without ServerField,
                        // every field in the tree's FieldList is requested.
                        string[] fields = lay.ServerField.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string field in fields)
                        {
                            eventFieldInfo.FieldNameList.Add(field);
                        }
                    }
                    else
                    {
                        foreach (TreeField fs in lay.Tree.FieldList)
                        {
                            eventFieldInfo.FieldNameList.Add(fs.Name);
                        }
                    }

                    lock (CallBackClass.EventFieldInfoDic)
                    {
                        CallBackClass.EventFieldInfoDic.Add(requestID, eventFieldInfo);
                    }
                }

                // Registers with the workspace's output dispatcher for this portfolio, strategy
                // and version. This runs whether or not the request below is sent.
                BaseForm.GetDialogWorkSpace(Guid).OutEventDispatcher.AutoRegistL2CSysOutputEvent(portfolioID, strategyID, versionID, Guid, false, null);

                //发送SS请求
                if (BaseForm.GetSystemDataHandler(Guid).ClientMode != ClientMode.BackgroundRunVM || eventID == "_LuaOutputEvent")
                {
                    // The request is sent unless the client runs in BackgroundRunVM mode, in which
                    // case only the _LuaOutputEvent event is requested. The session found above
                    // and this control's requestID go with it.
                    ControlSSInstance.GetInstance().SendSynRequestMethod(eventID, strategyID, versionID, condition, session, requestID, null);
                }

                //缓存查询的SS如果是new的SS的话，不会主动修改session信息，所以需要使用中级缓存的SsRequestIdDic来
                //存储该客户端的SS信息，以便调用CancleSS时，有requestID可以销毁
                lock (CallBackClass.SsStatusDic)
                {
                    // Each session key is added to the data handler's AllPsvList only once,
                    // however many controls share that key.
                    if (!BaseForm.GetSystemDataHandler(Guid).AllPsvList.Contains(ssStatusKey))
                    {
                        BaseForm.GetSystemDataHandler(Guid).AllPsvList.Add(ssStatusKey);
                    }

                    // If the key has disappeared by now, neither the request record nor the
                    // SsRequestIdDic entry is added.
                    if (CallBackClass.SsStatusDic.ContainsKey(ssStatusKey))
                    {
                        SSInfo sSInfo = CallBackClass.SsStatusDic[ssStatusKey];
                        // Each registration appends its own request record to the shared session,
                        // so one session can carry several event requests from different controls,
                        // each under its own request id.
                        SSInfo.RequestEventInfo requestEvent = new SSInfo.RequestEventInfo();
                        requestEvent.EventID = eventID;
                        requestEvent.Condition = condition;
                        requestEvent.RequestID = requestID;
                        requestEvent.IsDonetStock = true;   //true:Table Or Tree, false:Image
                        sSInfo.RequestEventInfoList.Add(requestEvent);

                        // SsRequestIdDic maps a session key to a dictionary that works as a set of
                        // request ids, holding each id as both key and value. The inner dictionary
                        // is created on first use for a key.
                        if (BaseForm.GetSystemDataHandler(Guid).SsRequestIdDic.ContainsKey(ssStatusKey))
                        {
                            Dictionary<int, int> ssRequestIdDic = BaseForm.GetSystemDataHandler(Guid).SsRequestIdDic[ssStatusKey];
                            ssRequestIdDic[requestID] = requestID;
                        }
                        else
                        {
                            Dictionary<int, int> ssRequestIdDic = new Dictionary<int, int>();
                            ssRequestIdDic[requestID] = requestID;
                            BaseForm.GetSystemDataHandler(Guid).SsRequestIdDic[ssStatusKey] = ssRequestIdDic;
                        }
                    }
                }
            }
            //expression模式
            else
            {
                // Expression mode: the dispatcher assigns requestID through the ref argument and
                // delivers data to this control.
                BaseForm.GetDialogWorkSpace(Guid).LuaDataDispatcher.RegistEventListener(eventID, condition, Guid, ref requestID, this);
            }
        }

        /// <summary>
        /// 构造Tree的RightMenu
        /// </summary>
        private void initRightMenu()
        {
            //排重，相同的GroupID将组织成一组
            Dictionary<int, List<CommonAction>> rightMenuTable = new Dictionary<int, List<CommonAction>>();
            // Only actions with a right-menu item whose text is not blank go into the menu. They
            // are grouped by GroupID, each group is sorted with CommonActionComparer, and groups
            // are divided by separators.
            if ((layInformation.Tree.TreeAction != null) && (layInformation.Tree.TreeAction.Count > 0))
            {
                foreach (CommonAction commonAction in layInformation.Tree.TreeAction)
                {
                    if (commonAction.RightMenuItem != null && commonAction.RightMenuItem.MenuItemText != null &&
                        commonAction.RightMenuItem.MenuItemText.Trim().Length > 0)
                    {
                        // GroupID decides which actions share a block of the menu. The first
                        // action seen for a group creates that group's list, and later ones join
                        // it in TreeAction order before sorting.
                        if (!rightMenuTable.ContainsKey(commonAction.RightMenuItem.GroupID))
                        {
                            List<CommonAction> actionList = new List<CommonAction>();
                            actionList.Add(commonAction);
                            rightMenuTable.Add(commonAction.RightMenuItem.GroupID, actionList);
                        }
                        else
                        {
                            List<CommonAction> actionList = rightMenuTable[commonAction.RightMenuItem.GroupID];
                            actionList.Add(commonAction);
                        }
                    }
                }
            }

            if (rightMenuTable.Count > 0)
            {
                // groupCounter lets the loop recognise the last group, which gets no separator
                // after it: three groups give two separators.
                int groupCounter = 0;
                //动态组织右键菜单
                foreach (int groupID in rightMenuTable.Keys)
                {
                    groupCounter++;
                    // Groups are visited in the order the dictionary enumerates its keys, not
                    // sorted by GroupID value.
                    List<CommonAction> commonActionList = rightMenuTable[groupID];

                    //根据OrderNO从小到大排序
                    commonActionList.Sort(new CommonActionComparer());
                    // Starts at -1 so the first action is always added; a real OrderNO of -1 would
                    // suppress it.
                    int orderNOTemp = -1;
                    //同组的按照OrderNO排序
                    foreach (CommonAction commonAction in commonActionList)
                    {
                        // After sorting, an action whose OrderNO equals the one just added is
                        // skipped. With OrderNO 1, 1, 2 only two items appear, and the second
                        // action with 1 gets no menu entry.
                        if (orderNOTemp != commonAction.RightMenuItem.OrderNO)
                        {
                            orderNOTemp = commonAction.RightMenuItem.OrderNO;
                            ToolStripMenuItem tstrip = new ToolStripMenuItem();
                            tstrip.Text = commonAction.RightMenuItem.MenuItemText;
                            tstrip.Click += new EventHandler(RightMenu_Click);
                            // The Tag carries the action to RightMenu_Click, and the right-click
                            // handler uses it to hide the item when its ActionFilter fails for the
                            // selected node.
                            tstrip.Tag = commonAction;
                            rightMenu.Items.Add(tstrip);
                        }
                    }
                    //不是最后一组，则加分割线
                    if (groupCounter != rightMenuTable.Count)
                    {
                        ToolStripSeparator tStriSep = new ToolStripSeparator();
                        rightMenu.Items.Add(tStriSep);
                    }
                }
            }

            // The CSV export item is always appended last and carries no CommonAction tag, so
            // ActionFilter never hides it.
            ToolStripMenuItem tsMenuItemExportCSV = new ToolStripMenuItem();
            // Added even when no action produced an item, so the menu always has at least this
            // entry, and it always comes last.
            tsMenuItemExportCSV.Text = "另存为csv文件";
            tsMenuItemExportCSV.Click += new EventHandler(ExportCSVFile_Click);
            rightMenu.Items.Add(tsMenuItemExportCSV);
        }

        //导出为csv文件
        private void ExportCSVFile_Click(object sender, EventArgs e)
        {
            // The menu entry and outside callers share ExportCSV, so both go through the same save
            // dialog.
            ExportCSV();
        }

        public void ExportCSV()
        {
            string tmpfilename = string.Empty;
            // Prompts for a target path with NewFile as the suggested name. CheckFileExists is off
            // so that a new file name is accepted.
            System.Windows.Forms.SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = "NewFile";
            dlg.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
            dlg.FilterIndex = 1;
            dlg.RestoreDirectory = true;
            dlg.CheckFileExists = false;
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string filename = dlg.FileName;
                tmpfilename = filename;
                // Nothing is written when the dialog is cancelled. On OK, DTSTools.ExportToCsv
                // receives this control and the chosen path.
                DTSTools.ExportToCsv(this, tmpfilename);
            }
        }

        public void AddRefreshGraph(RefreshOtherGraph refreshGraphEvent)
        {
            // The handler is subscribed to RefreshGraph and also recorded in RefreshGraphEvents,
            // so that list holds the same handlers DoClick raises through RefreshGraph.
            RefreshGraph += refreshGraphEvent;
            RefreshGraphEvents.Add(refreshGraphEvent);
        }

        public void AddRefreshTable(RefreshOtherTable refreshOtherTable)
        {
            // Same pattern for tables: the handler joins RefreshTable and is kept in
            // RefreshOtherTableEvents. Both DoClick and RightMenu_Click raise RefreshTable for
            // REFRESHTABLE receivers.
            RefreshTable += refreshOtherTable;
            RefreshOtherTableEvents.Add(refreshOtherTable);
        }

        /// <summary>
        /// 构造Tree鼠标点击
        /// </summary>
        private void initMouseClick()
        {
            // Fills doubleClickDic and singleClickDic, which map a field name to its bound
            // actions. DoClick looks up the selected node's Field in one of them, so an action
            // fires only on nodes of the levels it is bound to.
            CustomTree customTree = layInformation.Tree;
            if (customTree.TreeAction != null && customTree.TreeAction.Count > 0)
            {
                foreach (CommonAction comAct in customTree.TreeAction)
                {
                    // ActionType is compared without regard to case. An action whose Filed is null
                    // is skipped here entirely.
                    if ((comAct.ActionType != null) && (comAct.ActionType.Length > 0) && comAct.ActionType.ToUpper().Equals("TREEDOUBLECLICK") && comAct.Filed != null)
                    {
                        if (comAct.Filed.Length > 0)
                        {
                            // The split keeps empty parts, so "Code;" binds the action to Code and
                            // to an empty field name. A field can collect several actions, kept in
                            // TreeAction order.
                            string[] fields = comAct.Filed.Split(new char[] { ';' });
                            if (fields != null && fields.Length > 0)
                            {
                                foreach (string enameField in fields)
                                {
                                    if (doubleClickDic.ContainsKey(enameField))
                                    {
                                        List<CommonAction> commonActList = doubleClickDic[enameField];
                                        commonActList.Add(comAct);
                                    }
                                    else
                                    {
                                        List<CommonAction> commonActList = new List<CommonAction>();
                                        commonActList.Add(comAct);
                                        doubleClickDic[enameField] = commonActList;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // An empty Filed binds the action to every field in the tree's
                            // FieldList, so it fires on nodes of any level.
                            foreach (TreeField field in customTree.FieldList)
                            {
                                string enameField = field.Name;
                                if (doubleClickDic.ContainsKey(enameField))
                                {
                                    List<CommonAction> commonActList = doubleClickDic[enameField];
                                    commonActList.Add(comAct);
                                }
                                else
                                {
                                    List<CommonAction> commonActList = new List<CommonAction>();
                                    commonActList.Add(comAct);
                                    doubleClickDic[enameField] = commonActList;
                                }
                            }
                        }
                    }
                    // Single-click actions follow the same rules into singleClickDic. One action
                    // fits only one of the two dictionaries, because the two ActionType strings
                    // differ.
                    if ((comAct.ActionType != null) && (comAct.ActionType.Length > 0) && comAct.ActionType.ToUpper().Equals("TREESINGLECLICK") && comAct.Filed != null)
                    {
                        if (comAct.Filed.Length > 0)
                        {
                            string[] fields = comAct.Filed.Split(new char[] { ';' });
                            if (fields != null && fields.Length > 0)
                            {
                                foreach (string enameField in fields)
                                {
                                    if (singleClickDic.ContainsKey(enameField))
                                    {
                                        List<CommonAction> commonActList = singleClickDic[enameField];
                                        commonActList.Add(comAct);
                                    }
                                    else
                                    {
                                        List<CommonAction> commonActList = new List<CommonAction>();
                                        commonActList.Add(comAct);
                                        singleClickDic[enameField] = commonActList;
                                    }
                                }
                            }
                        }
                        else
                        {
                            foreach (TreeField field in customTree.FieldList)
                            {
                                string enameField = field.Name;
                                if (singleClickDic.ContainsKey(enameField))
                                {
                                    List<CommonAction> commonActList = singleClickDic[enameField];
                                    commonActList.Add(comAct);
                                }
                                else
                                {
                                    List<CommonAction> commonActList = new List<CommonAction>();
                                    commonActList.Add(comAct);
                                    singleClickDic[enameField] = commonActList;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 根据广内容初始化TreeCtrl
        /// </summary>
        public void InitTree()
        {
            //皮肤风格
            if (layInformation.Tree != null && layInformation.Tree.TreeStyle != null && layInformation.Tree.TreeStyle.Length > 0)
            {
                // TreeStyle must be an exact TreeControlStyles enum name; anything else makes
                // Enum.Parse throw out of InitTree.
                Crownwood.DotNetMagic.Controls.TreeControlStyles treeControlStyles = (Crownwood.DotNetMagic.Controls.TreeControlStyles)System.Enum.Parse(typeof(Crownwood.DotNetMagic.Controls.TreeControlStyles), layInformation.Tree.TreeStyle);
                SetTreeControlStyle(treeControlStyles);
            }


            //设置背景及字体
            this.BackColor = layInformation.BgColor;
            if (layInformation.DrawTxtfont != null)
            {
                // A configured font also sets the foreground colour. Without DrawTxtfont the
                // control keeps its current fore colour and font, and only the background changes.
                this.ForeColor = layInformation.DrawTxtfont.Color;
                this.Font = StringHandler.ProcessCustomFont(layInformation.DrawTxtfont);
            }
            // The control takes the tree's configured name, not a name of its own.
            this.Name = layInformation.Tree.Name;//外部窗体名冲突

            //是否可编辑
            this.AutoEdit = false;

            //右键菜单
            initRightMenu();

            //注册鼠标点击事件
            initMouseClick();

            //选中模式为Node
            SelectMode = SelectMode.Node;

            // InitTree must run once per control. A second call attaches these handlers again and
            // appends another copy of the menu items and click bindings.
            MouseClick += new MouseEventHandler(DTSTreeControl_MouseClick);
            MouseDoubleClick += new MouseEventHandler(DTSTreeControl_MouseDoubleClick);
        }


        /// <summary>
        /// Runs the actions bound to the selected node's Field in configuration order. Each
        /// action's filter must pass, then its Lua script runs and it dispatches on ReceiverObject.
        /// RefreshGraph actions are merged and fired once at the end.
        /// </summary>
        private void DoClick(object sender, MouseEventArgs e, Dictionary<string, List<CommonAction>> clickDic)
        {
            // Only left-button clicks run actions here. DTSTreeControl_MouseClick handles the
            // right button itself.
            if (e.Button == MouseButtons.Left)
            {
                // Actions work on SelectedNode, not on a node looked up from the mouse position.
                // With no selection, nothing happens.
                Node node = this.SelectedNode;
                if (node == null)
                {
                    return;
                }
                //检查field是否存在
                NodeInfo nodeInfo = node.Tag as NodeInfo;
                // A node whose Tag is not a NodeInfo makes this throw inside the mouse handler.
                if (!clickDic.ContainsKey(nodeInfo.Field))
                {
                    return;
                }
                // Actions run in the order initMouseClick bound them, which is the order of the
                // layout's TreeAction list.
                List<CommonAction> commonActionList = clickDic[nodeInfo.Field];

                // parameter stays null until a RefreshGraph action is met. This keeps the final
                // RefreshGraph call from firing when no such action exists.
                Dictionary<int, string> parameter = null;

                string receiverScope = string.Empty;

                foreach (CommonAction comAct in commonActionList)
                {
                    string filtExp = comAct.ActionFilter;
                    // An action whose filter fails on the node's stored message is skipped
                    // completely: neither its Lua script nor its receiver runs.
                    if (filtExp != null && filtExp.Length > 0)
                    {
                        bool flagAll = false;
                        // The filter reads nodeInfo.Msg, so it sees the values of the last message
                        // that ended at this node. For inner nodes, that is the first message that
                        // created them.
                        flagAll = GetActionFilterResult(filtExp, nodeInfo.Msg.FieldInfoDic);
                        if (!flagAll)
                        {
                            continue;
                        }
                    }

                    //执行Lua脚本
                    if (comAct.OnClick != null && comAct.OnClick.Length > 0)
                    {
                        // The script runs before the receiver branch below, so node values it
                        // changes are already in place when the field maps read the node's
                        // message.
                        ProcessLuaScript(comAct.OnClick);
                    }

                    // An action without a receiver leaves receiverObject empty. An empty string
                    // starts with none of the prefixes below, so only the action's Lua script
                    // runs.
                    string receiverObject = string.Empty;
                    if (comAct != null)
                    {
                        if (comAct.ActionReceiver != null && comAct.ActionReceiver.ReceiverObject != null && comAct.ActionReceiver.ReceiverObject.Length > 0)
                        {
                            receiverObject = comAct.ActionReceiver.ReceiverObject;
                        }
                    }
                    //下单面板
                    if (receiverObject.StartsWith("PopupOrderEntry"))
                    {
                        // With ShowOnlyOne the dialog comes from BaseForm by receiver name.
                        // Otherwise every click creates a new dialog.
                        PopupOrderEntryDialog popupOrderEntryDlg = null;
                        if (comAct.ActionReceiver.ShowOnlyOne)
                        {
                            popupOrderEntryDlg = BaseForm.GetPopupOrderEntryDlg(Guid, receiverObject);
                        }
                        else
                        {
                            popupOrderEntryDlg = new PopupOrderEntryDialog(Guid, receiverObject);
                        }
                        popupOrderEntryDlg.ShowDlg(this, nodeInfo, comAct.ActionReceiver);

                    }
                    else if (receiverObject.StartsWith("IssueSettingFrm"))
                    {
                        IssueSettingFrm issueSettingFrm = new IssueSettingFrm(Guid);
                        issueSettingFrm.ShowDlg(this, null, comAct.ActionReceiver);
                    }
                    else if (receiverObject.StartsWith("StandardTraderEntryBS"))
                    {
                        //各个的InitSTGEntryCtrl会根据参数不同，进而创建一个新的StandardTraderEntryPanelBS，以 产品组合名+配置下单块Name 为key
                        if (BaseForm.GetSystemDataHandler(Guid) != null && BaseForm.GetDialogWorkSpace(Guid).StandardTraderEntryPnlBSDict != null
                            && BaseForm.GetDialogWorkSpace(Guid).StandardTraderEntryPnlBSDict.Count > 0)
                        {
                            // This branch comes before the StandardTraderEntry test because every
                            // StandardTraderEntryBS receiver also starts with StandardTraderEntry.
                            // In the reverse order the BS panels would never be reached.
                            string dictKey = comAct.ActionReceiver.ReceiverEntryID;//配置下单块的Name
                            if ((dictKey == null) || (dictKey.Trim().Length < 1))
                            {//如果没有配置Name，如以前老的版本没有配置，则使用ReceiverObject作为Key，即原来的默认版本
                                dictKey = receiverObject;
                            }
                            if (BaseForm.GetDialogWorkSpace(Guid).StandardTraderEntryPnlBSDict.ContainsKey(dictKey))
                            {
                                StandardTraderEntryPanelBS standardTraderEntryPanel = BaseForm.GetDialogWorkSpace(Guid).StandardTraderEntryPnlBSDict[dictKey];
                                // The panel is filled and shown only when isCanShow agrees.
                                // Otherwise this action has no visible effect.
                                if (standardTraderEntryPanel != null && standardTraderEntryPanel.isCanShow())
                                {
                                    standardTraderEntryPanel.setDatasValue(nodeInfo, comAct.ActionReceiver);
                                    standardTraderEntryPanel.ShowPanel();
                                    // Returns focus to the tree after showing the panel; the
                                    // comment ties this to a hiding bug on focus loss.
                                    this.Focus();//失去焦点所自动添加的winform的隐藏方式有bug
                                }
                            }
                        }

                    }
                    else if (receiverObject.StartsWith("StandardTraderEntry"))
                    {
                        //各个的InitSTGEntryCtrl会根据参数不同，进而创建一个新的StandardTraderEntryPanel，以 产品组合名+配置下单块Name 为key
                        if (BaseForm.GetSystemDataHandler(Guid) != null && BaseForm.GetDialogWorkSpace(Guid).StandardTraderEntryPnlDict != null && BaseForm.GetDialogWorkSpace(Guid).StandardTraderEntryPnlDict.Count > 0)
                        {
                            string dictKey = comAct.ActionReceiver.ReceiverEntryID;//配置下单块的Name
                            if ((dictKey == null) || (dictKey.Trim().Length < 1))
                            {//如果没有配置Name，如以前老的版本没有配置，则使用ReceiverObject作为Key，即原来的默认版本
                                dictKey = receiverObject;
                            }
                            if (BaseForm.GetDialogWorkSpace(Guid).StandardTraderEntryPnlDict.ContainsKey(dictKey))
                            {
                                StandardTraderEntryPanel standardTraderEntryPanel = BaseForm.GetDialogWorkSpace(Guid).StandardTraderEntryPnlDict[dictKey];
                                if (standardTraderEntryPanel != null && standardTraderEntryPanel.isCanShow())
                                {
                                    standardTraderEntryPanel.setDatasValue(nodeInfo, comAct.ActionReceiver);
                                    standardTraderEntryPanel.ShowPanel();
                                    this.Focus();//失去焦点所自动添加的winform的隐藏方式有bug
                                }
                            }
                        }
                    }
                    else if (receiverObject.StartsWith("WELROZOTraderEntry"))
                    {
                        //各个的InitSTGEntryCtrl会根据参数不同，进而创建一个新的JSDTraderEntryPanel1，以 产品组合名+配置下单块Name 为key
                        if (BaseForm.GetSystemDataHandler(Guid) != null && BaseForm.GetDialogWorkSpace(Guid).WelrozoTraderEntryPnlDict != null && BaseForm.GetDialogWorkSpace(Guid).WelrozoTraderEntryPnlDict.Count > 0)
                        {
                            string dictKey = comAct.ActionReceiver.ReceiverEntryID;//配置下单块的Name
                            if ((dictKey == null) || (dictKey.Trim().Length < 1))
                            {//如果没有配置Name，如以前老的版本没有配置，则使用ReceiverObject作为Key，即原来的默认版本
                                dictKey = receiverObject;
                            }
                            if (BaseForm.GetDialogWorkSpace(Guid).WelrozoTraderEntryPnlDict.ContainsKey(dictKey))
                            {
                                WELROZOTraderEntryPanel1 welrozoTraderEntryPanel = BaseForm.GetDialogWorkSpace(Guid).WelrozoTraderEntryPnlDict[dictKey];
                                if (welrozoTraderEntryPanel != null && welrozoTraderEntryPanel.isCanShow())
                                {
                                    welrozoTraderEntryPanel.setDatasValue(nodeInfo, comAct.ActionReceiver);
                                    welrozoTraderEntryPanel.ShowPanel();
                                    this.Focus();//失去焦点所自动添加的winform的隐藏方式有bug
                                }
                            }
                        }
                    }
                    else if (receiverObject.StartsWith("ObviTiaTraderEntry"))
                    {
                        //各个的InitSTGEntryCtrl会根据参数不同，进而创建一个新的MoQiTraderEntryPanel和MoqiOrderQueueSimulate
                        if (BaseForm.GetDialogWorkSpace(Guid) != null && BaseForm.GetDialogWorkSpace(Guid).ObvitiaTraderEntryPanel != null)
                        {
                            // ObviTia and Combination entries use one panel per workspace, so
                            // unlike the dictionary-based entries there is no key lookup and no
                            // ReceiverEntryID fallback.
                            BaseForm.GetDialogWorkSpace(Guid).ObvitiaTraderEntryPanel.setDatasValue(nodeInfo, comAct.ActionReceiver);
                            BaseForm.GetDialogWorkSpace(Guid).ObvitiaTraderEntryPanel.ShowPanel();
                            this.Focus();//失去焦点所自动添加的winform的隐藏方式有bug
                        }
                    }
                    else if (receiverObject.StartsWith("CombinationTraderEntry"))
                    {
                        if (BaseForm.GetDialogWorkSpace(Guid) != null && BaseForm.GetDialogWorkSpace(Guid).CmbTraderEntryPanel != null)
                        {
                            BaseForm.GetDialogWorkSpace(Guid).CmbTraderEntryPanel.setDatasValue(nodeInfo, comAct.ActionReceiver);
                            BaseForm.GetDialogWorkSpace(Guid).CmbTraderEntryPanel.ShowPanel();
                            this.Focus();//失去焦点所自动添加的winform的隐藏方式有bug
                        }
                    }


                    //弹出Event窗体
                    else if (receiverObject.StartsWith("InEvent."))
                    {
                        //如：InEvent.LayOrderEntryAC.PopupOrderEntryQuick
                        int indexPoint = receiverObject.IndexOf(".");
                        // Everything after the first '.' is the event id:
                        // "InEvent.LayOrderEntryAC.PopupOrderEntryQuick" gives
                        // "LayOrderEntryAC.PopupOrderEntryQuick".
                        string eventID = receiverObject.Substring(indexPoint + 1, receiverObject.Length - indexPoint - 1);
                        // A dialog already registered in ShowOneEventDialogs under this id is
                        // closed first, so each click replaces it with a new dialog.
                        if (BaseForm.GetDialogWorkSpace(Guid).ShowOneEventDialogs.ContainsKey(eventID))
                        {
                            EventDialog oldEvtDlg = (EventDialog)BaseForm.GetDialogWorkSpace(Guid).ShowOneEventDialogs[eventID];
                            oldEvtDlg.Close();
                        }

                        Dictionary<string, string> FieldValDict = new Dictionary<string, string>();//字段-值对
                        // Each FieldMap entry names a target field and a source. A source starting
                        // with "Tree." is read from the node's message, so "Tree.Price" gives that
                        // message's Price value. Any other source is copied as literal text.
                        foreach (FieldMapField fmf in comAct.ActionReceiver.FieldMap.Values)
                        {//遍历FieldMap
                            string field = fmf.Field;
                            string valParam = fmf.Param;//字段值的来源
                            if (fmf.Param.StartsWith("Tree.") == true)
                            {//来自Tree层
                                int index = fmf.Param.IndexOf(".");
                                if (index != -1)
                                {
                                    string fieldName = fmf.Param.Substring(index + 1);
                                    // A field that is absent from the message, or holds null,
                                    // becomes an empty string, so the dialog still gets an entry
                                    // for every mapped field.
                                    valParam = nodeInfo.Msg.FieldInfoDic.ContainsKey(fieldName) && (nodeInfo.Msg.FieldInfoDic[fieldName].FieldValue != null) ? nodeInfo.Msg.FieldInfoDic[fieldName].FieldValue.ToString() : string.Empty;
                                }
                                // Functions apply only to values taken from the tree. A name other
                                // than the three listed leaves the value as read.
                                if(fmf.Function!=null)
                                {
                                    switch (fmf.Function)
                                    {
                                        case "GetReverseBS":
                                            valParam = DTSTools.GetReverseBS(valParam);
                                            break;
                                        case "GetSameSidePriceTypeByBS":
                                            valParam = DTSTools.GetSameSidePriceTypeByBS(valParam);
                                            break;
                                        case "GetReverseSidePriceTypeByBS":
                                            valParam = DTSTools.GetReverseSidePriceTypeByBS(valParam);
                                            break;
                                    }
                                }
                            }
                            FieldValDict[field] = valParam;
                        }

                        // The dialog receives the full receiver string, including the InEvent.
                        // prefix. It is registered with the workspace before it is shown.
                        EventDialog evtDlg = new EventDialog(receiverObject, FieldValDict, Guid);
                        BaseForm.GetDialogWorkSpace(Guid).AddLuaDealWithForm(receiverObject, evtDlg);
                        DTSTools.ShowFormByTopMost(evtDlg, comAct.ActionReceiver.TopMostType, Guid);
                    }
                    //刷新图表
                    else if (receiverObject.StartsWith("RefreshGraph"))
                    {
                        // Scopes from every RefreshGraph action are concatenated with ';' and
                        // parameters merged per lay id, so one RefreshGraph call covers them all.
                        receiverScope += comAct.ActionReceiver.ReceiverScope + ";";

                        // Created on the first RefreshGraph action, so later RefreshGraph actions
                        // in the same click add to the same dictionary.
                        if (parameter == null)
                        {
                            parameter = new Dictionary<int, string>();
                        }

                        bool flagAll = false;
                        // filtExp was already checked above, so this is a second evaluation with
                        // the same result; an empty filter yields true.
                        flagAll = GetActionFilterResult(filtExp, nodeInfo.Msg.FieldInfoDic);

                       
                        if (flagAll)
                        {
                            // DealGraphParmar adds this action's Tree.* mappings under each lay id
                            // named in its scope.
                            DealGraphParmar(comAct, parameter);
                        }
                    }
                    else if (receiverObject.ToUpper().StartsWith("REFRESHTABLE"))
                    {//刷新表格	
                        string receiverScopes = comAct.ActionReceiver.ReceiverScope;
                        string[] receiverScopesArry = receiverScopes.Split(new char[] { '.' });
                        string dialogGuid = string.Empty;
                        string componentGuid = string.Empty;
                        if (receiverScopesArry != null && receiverScopesArry.Length == 2)
                        {
                            dialogGuid = receiverScopesArry[0];
                            componentGuid = receiverScopesArry[1];//可以指定IDDynamicDataLay
                        }

                        Dictionary<string, string> eventfield = new Dictionary<string, string>();//贯穿传输的参数,key为TreeList的Field的Name,Value==Tree中对应field的Value,或者Tree中的对应的param的Value
                        // A null FieldMap here just gives RefreshTable an empty dictionary.
                        if (comAct.ActionReceiver.FieldMap != null)
                        {
                            foreach (FieldMapField fmf in comAct.ActionReceiver.FieldMap.Values)//遍历FieldMap
                            {
                                string field = fmf.Field;
                                string valParam = fmf.Param;//字段值的来源
                                // Values for REFRESHTABLE receivers go through no Function, unlike
                                // the dialog, panel and link branches.
                                if (fmf.Param.StartsWith("Tree.") == true)
                                {//来自Tree层
                                    int index = fmf.Param.IndexOf(".");
                                    if (index != -1)
                                    {
                                        string fieldName = fmf.Param.Substring(index + 1);
                                        valParam = nodeInfo.Msg.FieldInfoDic.ContainsKey(fieldName) && (nodeInfo.Msg.FieldInfoDic[fieldName].FieldValue != null) ? nodeInfo.Msg.FieldInfoDic[fieldName].FieldValue.ToString() : string.Empty;
                                    }
                                }
                                eventfield[field] = valParam;
                            }
                        }

                        // Throws NullReferenceException when no handler is subscribed to
                        // RefreshTable.
                        RefreshTable(receiverScopes, eventfield);
                    }
                    //弹出某页布局中的属性值面板
                    else if (receiverObject.StartsWith("Panel."))
                    {
                        Dictionary<string, string> FieldValDict = new Dictionary<string, string>();//字段-值对
                        foreach (FieldMapField fmf in comAct.ActionReceiver.FieldMap.Values)
                        {//遍历FieldMap
                            string field = fmf.Field;
                            string valParam = fmf.Param;//字段值的来源
                            if (fmf.Param.StartsWith("Tree.") == true)
                            {//来自Tree层
                                int index = fmf.Param.IndexOf(".");
                                if (index != -1)
                                {
                                    string fieldName = fmf.Param.Substring(index + 1);
                                    valParam = nodeInfo.Msg.FieldInfoDic.ContainsKey(fieldName) && (nodeInfo.Msg.FieldInfoDic[fieldName].FieldValue != null) ? nodeInfo.Msg.FieldInfoDic[fieldName].FieldValue.ToString() : string.Empty;
                                }
                                if(fmf.Function!=null)
                                {
                                    switch (fmf.Function)
                                    {
                                        case "GetReverseBS":
                                            valParam = DTSTools.GetReverseBS(valParam);
                                            break;
                                        case "GetSameSidePriceTypeByBS":
                                            valParam = DTSTools.GetSameSidePriceTypeByBS(valParam);
                                            break;
                                        case "GetReverseSidePriceTypeByBS":
                                            valParam = DTSTools.GetReverseSidePriceTypeByBS(valParam);
                                            break;
                                    }
                                }
                            }
                            FieldValDict[field] = valParam;
                        }

                        // panelid is the text after the first '.': "Panel.DialogLay.test" gives
                        // "DialogLay.test", which must be a key of SubLayPanel.
                        int indexPoint = receiverObject.IndexOf(".");
                        string panelid=receiverObject.Substring(indexPoint + 1, receiverObject.Length - indexPoint - 1);

                        if (BaseForm.GetSystemDataHandler(Guid) != null)
                        {
                            EventPanel evtPanel = null;
                            // The dictionary indexer throws when no panel has this id.
                            evtPanel = BaseForm.GetDialogWorkSpace(Guid).SubLayPanel[panelid];
                            // Field values are set before the panel is shown, so it first appears
                            // with the node's data.
                            evtPanel.SetFieldValues(FieldValDict);
                            evtPanel.ShowPanel();
                        }
                    }
                    //连接或者顺序插入监控面板
                    else if (receiverObject.StartsWith("link"))
                    {
                        Dictionary<string, string> FieldValDict = new Dictionary<string, string>();//字段-值对
                        foreach (FieldMapField fmf in comAct.ActionReceiver.FieldMap.Values)
                        {//遍历FieldMap
                            string field = fmf.Field;
                            string valParam = fmf.Param;//字段值的来源
                            if (fmf.Param.StartsWith("Tree.") == true)
                            {//来自Tree层
                                int index = fmf.Param.IndexOf(".");
                                if (index != -1)
                                {
                                    string fieldName = fmf.Param.Substring(index + 1);
                                    valParam = nodeInfo.Msg.FieldInfoDic.ContainsKey(fieldName) && (nodeInfo.Msg.FieldInfoDic[fieldName].FieldValue != null) ? nodeInfo.Msg.FieldInfoDic[fieldName].FieldValue.ToString() : string.Empty;
                                }
                                if (fmf.Function != null)
                                {
                                    switch (fmf.Function)
                                    {
                                        case "GetReverseBS":
                                            valParam = DTSTools.GetReverseBS(valParam);
                                            break;
                                        case "GetSameSidePriceTypeByBS":
                                            valParam = DTSTools.GetSameSidePriceTypeByBS(valParam);
                                            break;
                                        case "GetReverseSidePriceTypeByBS":
                                            valParam = DTSTools.GetReverseSidePriceTypeByBS(valParam);
                                            break;
                                    }
                                }
                            }
                            FieldValDict[field] = valParam;
                        }

                        // GetCCEPanel resolves ReceiverScope to one CustomerControlEvent and
                        // switches its tab into view if needed. If nothing matches, the mapped
                        // values are dropped.
                        CustomerControlEvent cce = GetCCEPanel(comAct.ActionReceiver.ReceiverScope);
                        if (cce != null)
                        {
                            cce.SetFieldValues(FieldValDict);
                        }
                    }
                    else if (receiverObject.StartsWith("Dialog"))
                    {
                        // Only a scope of the form "Dialog.<id>" opens a dialog. Any other scope
                        // makes this action do nothing.
                        string scope = comAct.ActionReceiver.ReceiverScope;
                        if (scope.StartsWith("Dialog."))
                        {
                            string wsId = scope.Split(new char[] { '.' })[1];                            
                            // The dialog key is the part of this control's guid before '◎', then
                            // '◎', then the workspace id from "Dialog.<id>". An existing dialog is
                            // shown again rather than duplicated.
                            string formGuid = guid.Split(new char[] {'◎'})[0] + "◎" + wsId;
                            if (BaseForm.GetSystemDataHandler(Guid).ShowOneWSDialogs.ContainsKey(formGuid))
                            {
                                DTSTools.ShowFormByTopMost( BaseForm.GetSystemDataHandler(Guid).ShowOneWSDialogs[formGuid],comAct.ActionReceiver.TopMostType,Guid);
                            }
                            else
                            {
                                // A new form is shown first and then registered in PopUpDialogs
                                // under its window handle.
                                DialogMainForm dlgForm = new DialogMainForm(formGuid);
                                DTSTools.ShowFormByTopMost(dlgForm, comAct.ActionReceiver.TopMostType, Guid);
                                BaseForm.GetDialogWorkSpace(Guid).PopUpDialogs.Add(dlgForm.Handle, dlgForm);
                            }
                        }
                    }
                }

                //刷新图表
                if (parameter != null && parameter.Count > 0 && receiverScope != null && receiverScope.Trim().Length > 0)
                {
                    // One call covers all RefreshGraph actions. Scopes "P1.3" and "P2.5" give
                    // receiverScope "P1.3;P2.5;" and parameter entries for lay ids 3 and 5.
                    RefreshGraph(receiverScope, parameter);
                }
            }
        }

        /// <summary>
        /// 返回Scope的某页布局中组件Guid和布局GUID
        /// </summary>
        /// <param name="receiverScope"></param>
        /// <returns></returns>
        private Dictionary<string, Dictionary<string, List<int>>> GetScopeDic(string receiverScope)
        {
            // Builds a map from form key to sub-panel to lay ids. "SubA.3;Dlg.SubB.7" gives
            // {workspace id: {SubA: [3]}, Dlg: {SubB: [7]}}. Two-part entries go under the current
            // workspace's id and three-part ones under their first part. Other shapes are ignored,
            // and a non-numeric lay id makes int.Parse throw.
            Dictionary<string, Dictionary<string, List<int>>> tDic = new Dictionary<string, Dictionary<string, List<int>>>();
            // A trailing ';' gives an empty entry, which splits into one part and is skipped.
            string[] scopes = receiverScope.Split(new char[] { ';' });
            if (scopes != null && scopes.Length > 0)
            {
                foreach (string scope in scopes)
                {
                    string[] scopeStrs = scope.Split(new char[] { '.' });
                    if (scopeStrs != null && scopeStrs.Length > 1)
                    {
                        if (scopeStrs.Length == 2)
                        {
                            Dictionary<string, List<int>> tDicSub = new Dictionary<string, List<int>>();
                            // Without a system data handler, a two-part entry is collected into a
                            // dictionary that is never put into tDic, so it drops out of the
                            // result.
                            if (BaseForm.GetSystemDataHandler(Guid) != null)
                            {
                                if (tDic.ContainsKey(BaseForm.GetDialogWorkSpace(Guid).WorkSpaceID))
                                {
                                    tDicSub = tDic[BaseForm.GetDialogWorkSpace(Guid).WorkSpaceID];
                                }
                                else
                                {
                                    tDicSub = new Dictionary<string, List<int>>();
                                    tDic[BaseForm.GetDialogWorkSpace(Guid).WorkSpaceID] = tDicSub;
                                }
                            }

                            string subPanelGuid = scopeStrs[0];
                            int layGuid = int.Parse(scopeStrs[1]);
                            // Repeated sub-panels collect their ids in one list: "S.1;S.2" gives
                            // S: [1, 2].
                            if (tDicSub.ContainsKey(subPanelGuid))
                            {
                                List<int> layGuidList = tDicSub[subPanelGuid];
                                layGuidList.Add(layGuid);
                            }
                            else
                            {
                                List<int> layGuidList = new List<int>();
                                layGuidList.Add(layGuid);
                                tDicSub[subPanelGuid] = layGuidList;
                            }
                        }
                        else if (scopeStrs.Length == 3)
                        {
                            string formGuid = scopeStrs[0];
                            Dictionary<string, List<int>> tDicSub = new Dictionary<string, List<int>>();
                            if (tDic.ContainsKey(formGuid))
                            {
                                tDicSub = tDic[formGuid];
                            }
                            else
                            {
                                tDicSub = new Dictionary<string, List<int>>();
                                tDic[formGuid] = tDicSub;
                            }

                            string subPanelGuid = scopeStrs[1];
                            int layGuid = int.Parse(scopeStrs[2]);
                            if (tDicSub.ContainsKey(subPanelGuid))
                            {
                                List<int> layGuidList = tDicSub[subPanelGuid];
                                layGuidList.Add(layGuid);
                            }
                            else
                            {
                                List<int> layGuidList = new List<int>();
                                layGuidList.Add(layGuid);
                                tDicSub[subPanelGuid] = layGuidList;
                            }
                        }
                    }
                }
            }
            return tDic;
        }

        /// <summary>
        /// Returns the first CustomerControlEvent whose lay id is listed for its sub-panel,
        /// searching the popup form if the sub-panel has one, otherwise its controls. A match
        /// inside a tab also brings that tab to the front.
        /// </summary>
        private CustomerControlEvent GetCCEPanel(string receiverScope)
        {
            // GetScopeDic always returns a dictionary, possibly empty, so scopes it cannot use
            // simply give no match below.
            Dictionary<string, Dictionary<string, List<int>>> _ScopeDic = GetScopeDic(receiverScope);
            FormSubInfo _FormSubInfo = null;
            if (_ScopeDic == null)
            {
                return null;
            }
            foreach (string panelName in _ScopeDic.Keys)
            {
                Dictionary<string, List<int>> tempDic = _ScopeDic[panelName];
                // The form key is looked up in the workspace's AllFormSubInfoDic. For two-part
                // scopes that key is the workspace id itself.
                if (BaseForm.GetSystemDataHandler(Guid) != null && BaseForm.GetDialogWorkSpace(Guid).AllFormSubInfoDic.ContainsKey(panelName))
                {
                    _FormSubInfo = BaseForm.GetDialogWorkSpace(Guid).AllFormSubInfoDic[panelName];
                }

                // _FormSubInfo is not reset per key, so a form name missing from AllFormSubInfoDic
                // reuses the previous form's info.
                if (_FormSubInfo != null)
                {
                    foreach (string subPanelGuid in tempDic.Keys)
                    {
                        List<int> layGuidList = tempDic[subPanelGuid];
                        CustomPanel subPanel = null;
                        if (_FormSubInfo.SubPanelDic.ContainsKey(subPanelGuid))
                        {
                            subPanel = _FormSubInfo.SubPanelDic[subPanelGuid];
                        }

                        if (subPanel != null)
                        {
                            // A sub-panel with a popup is searched through its popup form's
                            // controls instead of its own.
                            if (subPanel.HasPopup)
                            {
                                if (subPanel.PopupForm != null && subPanel.PopupForm.Controls != null && subPanel.PopupForm.Controls.Count > 0)
                                {
                                    foreach (Control ctrl in subPanel.PopupForm.Controls)
                                    {
                                        // Inside a tab control, every page's ControlList is
                                        // searched. The first match selects that page, so the
                                        // target control becomes visible before it receives
                                        // values.
                                        if (ctrl is DTSTabControl)
                                        {
                                            DTSTabControl subTabCtrl = (DTSTabControl)ctrl;
                                            if (subTabCtrl.TabPages.Count > 0)
                                            {
                                                foreach (DTSTabPage tabpage in subTabCtrl.TabPages)
                                                {
                                                    foreach (Control cc in tabpage.ControlList)
                                                    {
                                                        if (cc is CustomerControlEvent)
                                                        {
                                                            int ccGuid = ((CustomerControlEvent)cc).GetLayID();
                                                            if (layGuidList.Contains(ccGuid))// 找到该CustomControlEvent
                                                            {
                                                                subTabCtrl.ShowTabPages(tabpage.Index);
                                                                return (CustomerControlEvent)cc;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if (ctrl is CustomerControlEvent)
                                        {
                                            // Only top-level controls, and controls one level
                                            // inside tab pages, are searched. Controls nested
                                            // deeper are not reached.
                                            int layGUID = ((CustomerControlEvent)ctrl).GetLayID();
                                            if (layGuidList.Contains(layGUID))
                                            {
                                                return (CustomerControlEvent)ctrl;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (subPanel.Controls != null && subPanel.Controls.Count > 0)
                            {
                                foreach (Control ctrl in subPanel.Controls)
                                {
                                    if (ctrl is DTSTabControl)
                                    {
                                        DTSTabControl subTabCtrl = (DTSTabControl)ctrl;
                                        if (subTabCtrl.TabPages.Count > 0)
                                        {
                                            foreach (DTSTabPage tabpage in subTabCtrl.TabPages)
                                            {
                                                foreach (Control cc in tabpage.ControlList)
                                                {
                                                    if (cc is CustomerControlEvent)
                                                    {
                                                        int ccGuid = ((CustomerControlEvent)cc).GetLayID();
                                                        if (layGuidList.Contains(ccGuid))// 找到该CustomControlEvent
                                                        {
                                                            subTabCtrl.ShowTabPages(tabpage.Index);
                                                            return (CustomerControlEvent)cc;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (ctrl is CustomerControlEvent)
                                    {
                                        int layGUID = ((CustomerControlEvent)ctrl).GetLayID();
                                        if (layGuidList.Contains(layGUID))
                                        {
                                            return (CustomerControlEvent)ctrl;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Null when no searched sub-panel holds a control with a listed lay id.
            return null;
        }

        /// <summary>
        /// Appends "field#value" for each Tree.* mapping into parameter[layId], joined by ';', e.g.
        /// "Code#600000;Side#B". Non-Tree mappings are ignored, and non-numeric lay ids are
        /// skipped.
        /// </summary>
        private void DealGraphParmar(CommonAction comAct, Dictionary<int, string> parameter)
        {
            //检查field是否存在
            Node node = this.SelectedNode;
            // Reads the selected node again. DoClick has already checked that it is not null
            // before calling this.
            NodeInfo nodeInfo = node.Tag as NodeInfo;

            // Each ';'-separated scope adds to the result on its own, so one action can feed
            // several graphs.
            string[] receiverScopeStrArry = comAct.ActionReceiver.ReceiverScope.Split(new char[] { ';' });
            if (receiverScopeStrArry != null && receiverScopeStrArry.Length > 0)
            {
                foreach (string receiverScopeStr in receiverScopeStrArry)
                {
                    string[] receiverScopeArry = receiverScopeStr.Split(new char[] { '.' });
                    // A two-part scope is "Panel.LayId" and a three-part one is "Form.Sub.LayId".
                    // Only the numeric lay id keys parameter, so the same id under two panels
                    // shares one entry.
                    if (receiverScopeArry != null && receiverScopeArry.Length == 2)
                    {
                        string paneltemp = receiverScopeArry[0];
                        string layIdStr = receiverScopeArry[1];
                        if (DTSTools.IsNumber(layIdStr))
                        {
                            int layId = int.Parse(layIdStr);
                            if (comAct.ActionReceiver.FieldMap != null && comAct.ActionReceiver.FieldMap.Count > 0)
                            {
                                foreach (FieldMapField fmf in comAct.ActionReceiver.FieldMap.Values)
                                {
                                    string field = fmf.Field;
                                    string valParam = fmf.Param;//字段值的来源
                                    // Only Tree.* sources contribute. Literal sources in the
                                    // FieldMap are ignored for graphs.
                                    if (valParam.StartsWith("Tree.") == true)
                                    {//来自Tree层
                                        int index = valParam.IndexOf(".");
                                        string fieldname = string.Empty;
                                        string fieldval = string.Empty;
                                        if (index != -1)
                                        {
                                            fieldname = valParam.Substring(index + 1);
                                        }
                                        // A field absent from the message gives an empty value,
                                        // for example "Code#".
                                        if (nodeInfo.Msg.FieldInfoDic.ContainsKey(fieldname))
                                        {
                                            fieldval = nodeInfo.Msg.FieldInfoDic[fieldname].FieldValue != null ? nodeInfo.Msg.FieldInfoDic[fieldname].FieldValue.ToString() : string.Empty;
                                        }
                                        if (!parameter.ContainsKey(layId))
                                        {
                                            parameter[layId] = field + "#" + fieldval;
                                        }
                                        else
                                        {
                                            // Later mappings are appended after ';', including
                                            // mappings from other actions in the same click that
                                            // share the lay id.
                                            parameter[layId] = parameter[layId] + ";" + field + "#" + fieldval;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (receiverScopeArry != null && receiverScopeArry.Length == 3)
                    {
                        string panelGuid = receiverScopeArry[0];
                        string subpanelGuid = receiverScopeArry[1];
                        string layIdStr = receiverScopeArry[2];
                        if (DTSTools.IsNumber(layIdStr))
                        {
                            // Same accumulation as the two-part case. The form and sub-panel parts
                            // do not change the key.
                            int layId = int.Parse(layIdStr);
                            if (comAct.ActionReceiver.FieldMap != null && comAct.ActionReceiver.FieldMap.Count > 0)
                            {
                                foreach (FieldMapField fmf in comAct.ActionReceiver.FieldMap.Values)
                                {
                                    string field = fmf.Field;
                                    string valParam = fmf.Param;//字段值的来源
                                    if (valParam.StartsWith("Tree.") == true)
                                    {//来自Tree层
                                        int index = valParam.IndexOf(".");
                                        string fieldname = string.Empty;
                                        string fieldval = string.Empty;
                                        if (index != -1)
                                        {
                                            fieldname = valParam.Substring(index + 1);
                                        }
                                        if (nodeInfo.Msg.FieldInfoDic.ContainsKey(fieldname))
                                        {
                                            fieldval = nodeInfo.Msg.FieldInfoDic[fieldname].FieldValue != null ? nodeInfo.Msg.FieldInfoDic[fieldname].FieldValue.ToString() : string.Empty;
                                        }
                                        if (!parameter.ContainsKey(layId))
                                        {
                                            parameter[layId] = field + "#" + fieldval;
                                        }
                                        else
                                        {
                                            parameter[layId] = parameter[layId] + ";" + field + "#" + fieldval;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Evaluates a single action filter, either a like-test or one comparison; unlike
        /// getFilterFlag it has no '&amp;' or '|' handling, so a combined expression is read as one
        /// comparison. A null or blank filter passes.
        /// </summary>
        public bool GetActionFilterResult(string actionFilter, Dictionary<string, SSMessageContainer.FieldInfo> row)
        {
            if ((actionFilter == null) || (actionFilter.Trim().Length == 0))
            {
                return true;
            }

            // Trimming first means leading spaces affect neither the like test nor where the field
            // name starts.
            actionFilter = actionFilter.Trim();

            // A filter of the form Name like '%text%' is a substring test. It must end in "%'",
            // because the value is cut 8 characters after " like '%" and 2 characters before the
            // end. With Name like '%AB%' the value becomes AB.
            Regex reg = new Regex("(.*?) like '%(.*?)%'");
            // IsMatch is not anchored, so the like form is recognised wherever it appears in the
            // string.
            bool containsLike = reg.IsMatch(actionFilter);

            if (containsLike)
            {
                int likeIndex = actionFilter.IndexOf(" like '%");
                // The field name is everything before " like '%": "Name" from "Name like '%AB%'".
                string filedName = actionFilter.Substring(0, likeIndex);

                string filedVal = actionFilter.Substring(likeIndex + 8);
                filedVal = filedVal.Substring(0, filedVal.Length - 2);

                if (row.ContainsKey(filedName) && (row[filedName].FieldValue != null))
                {
                    string val = row[filedName].FieldValue.ToString();
                    // IndexOf(string) is case-sensitive, so "ab" does not match a value containing
                    // only "AB".
                    if (val.IndexOf(filedVal) != -1)
                    {
                        return true;
                    }
                    return false;
                }
                else
                {
                    // A field that is missing or null makes a like-filter pass, while a comparison
                    // filter on a missing field compares against 0.
                    return true;  
                }
            }

            StringBuilder sbField1 = new StringBuilder();
            StringBuilder sbSymbol = new StringBuilder();
            string field2 = String.Empty;
            char[] actionFilterExp = actionFilter.ToCharArray();
            if (actionFilterExp != null && actionFilterExp.Length > 0)
            {
                int i = 0;
                for (i = 0; i < actionFilterExp.Length; i++)
                {
                    // The operands are split as in GetRowFilterResult: text up to the first symbol
                    // or '!' is the left side, the following run of symbols is the operator, and
                    // the rest is the right side.
                    if (char.IsSymbol(actionFilterExp[i]) || actionFilterExp[i] == '!')
                    {
                        break;
                    }
                    sbField1.Append(actionFilterExp[i]);
                }
                while (i < actionFilterExp.Length)
                {
                    if (char.IsSymbol(actionFilterExp[i]) || actionFilterExp[i] == '!')
                    {
                        sbSymbol.Append(actionFilterExp[i]);
                        i++;
                    }
                    else
                    {
                        break;
                    }
                }
                // Unlike GetRowFilterResult, the right operand is trimmed here.
                field2 = actionFilter.Substring(i).Trim();
            }

            string field1 = sbField1.ToString().Trim();
            bool value = false;
            // Any double quote in the filter turns =, == and != into string comparisons. For other
            // operators the quotes are stripped and the values compared as numbers.
            if (actionFilter.Contains("\""))
            {
                string strV = string.Empty;
                string strC = string.Empty;
                // A quoted side is a literal and an unquoted side is a field name. Side="B"
                // compares the row's Side value with B, and a missing field compares as an empty
                // string.
                if (field1.Contains("\""))
                {
                    strV = field1.Replace("\"", string.Empty);
                }
                else if (row.ContainsKey(field1) && (row[field1].FieldValue != null))
                {
                    strV = row[field1].FieldValue.ToString();
                }
                if (field2.Contains("\""))
                {
                    strC = field2.Replace("\"", string.Empty);
                }
                else if (row.ContainsKey(field2) && (row[field2].FieldValue != null))
                {
                    strC = row[field2].FieldValue.ToString();
                }
                switch (sbSymbol.ToString())
                {
                    case "=":
                    case "==":
                        value = strV == strC;
                        return value;
                    case "!=":
                        value = strV != strC;
                        return value;
                }
            }

            double v = 0;
            double c = 0;

            // The left side is either a number literal or a field name read through GetFieldValue.
            if (DTSTools.IsNumber(field1.Trim()))
            {
                double.TryParse(field1.Trim(), out v);
            }
            else
            {
                // GetFieldValue leaves v at 0 when the field is missing, null or not numeric.
                GetFieldValue(field1.Trim(), ref v, row);
            }

            // Quotes are stripped before the number test, so Qty<"5" compares the row's Qty with 5
            // as numbers.
            if (DTSTools.IsNumber(field2.Trim().Replace("\"", string.Empty)))
            {
                double.TryParse(field2.Trim().Replace("\"", string.Empty), out c);
            }
            else
            {
                GetFieldValue(field2.Trim(), ref c, row);
            }

            // An operator outside this table, such as "=>", leaves value false.
            switch (sbSymbol.ToString())
            {
                case "<":
                    value = v < c;
                    break;
                case ">":
                    value = v > c;
                    break;
                case "=":
                case "==":
                    value = v == c;
                    break;
                case ">=":
                    value = v >= c;
                    break;
                case "<=":
                    value = v <= c;
                    break;
                case "!=":
                    value = v != c;
                    break;
            }
            return value;
        }

        /// <summary>
        /// A number is parsed directly; a field name reads from the row. A missing field or
        /// unparsable value leaves fieldValue unchanged.
        /// </summary>
        private void GetFieldValue(string fieldName, ref double fieldValue, Dictionary<string, SSMessageContainer.FieldInfo> row)
        {
            // double.TryParse sets its output to 0 when parsing fails. Only a missing or null
            // field leaves fieldValue as the caller passed it, which is 0 in
            // GetActionFilterResult.
            if (!DTSTools.IsNumber(fieldName))
            {
                if (row.ContainsKey(fieldName) && (row[fieldName].FieldValue != null))
                {
                    double.TryParse(row[fieldName].FieldValue.ToString(), out fieldValue);
                }
            }
            else
            {
                double.TryParse(fieldName, out fieldValue);
            }
        }

        /// <summary>
        /// 处理通知消息
        /// </summary>
        /// <param name="msg">消息对象</param>
        public void OnEventMessage(IEventMessage msg)
        {
        }

        /// <summary>
        /// 处理SS消息队列，统一修改SSMessageQueue
        /// </summary>
        /// <param name="obj"></param>
        public void DealWithSSEventMessage(object obj)
        {
            // Drains the whole queue under its lock, so OnSSEventMessage blocks on enqueue while a
            // batch is being processed. Several pool callbacks can be queued; any callback that
            // finds the queue empty does nothing.
            lock (m_SSMessageQueue)
            {
                // Every message queued before this callback took the lock is processed in arrival
                // order, unless a return below ends the pass early.
                while (m_SSMessageQueue.Count > 0)
                {
                    SSMessageContainer ssMsgContainer = m_SSMessageQueue.Dequeue();
                    
                    try
                    {
                        // The Lua transform runs only when both ServerField and ExecuteLua are
                        // configured; otherwise the raw message goes straight to UpdateTree.
                        if (layInformation.ServerField != null && layInformation.ServerField.Length > 0
                        && layInformation.ExecuteLua != null && layInformation.ExecuteLua.Length > 0)
                        {
                            // The incoming RequestID is copied onto each message built from the
                            // Lua result, so CheckDataMatch treats them like the message they came
                            // from.
                            int requestID = ssMsgContainer.RequestID;
                            // The Lua function receives all fields as one string dictionary keyed
                            // by field name.
                            Dictionary<string, string> filedValueDic = new Dictionary<string, string>();
                            foreach (SSMessageContainer.FieldInfo fieldInfo in ssMsgContainer.FieldInfoDic.Values)
                            {
                                // Any field with a null FieldValue throws here; the catch below
                                // logs it and the raw message is then applied untransformed.
                                filedValueDic[fieldInfo.FieldName] = fieldInfo.FieldValue.ToString();
                            }

                            string execLuaFunc = layInformation.ExecuteLua;
                            if (BaseForm.GetDialogWorkSpace(Guid).LuaTools == null)
                            {
                                // This return leaves the method and releases the lock, so this
                                // message and the rest of the queue wait until the next callback.
                                return;
                            }

                            // ExecuteFunction receives the configured function name, false, and
                            // the field dictionary as its only argument. Its return values come
                            // back as an object array.
                            object[] result = BaseForm.GetDialogWorkSpace(Guid).LuaTools.ExecuteFunction(execLuaFunc, false, new object[] { filedValueDic });
                            // Each returned LuaTable or Dictionary<string,string> becomes its own
                            // message with the original RequestID. A result of any other type
                            // still yields an empty message, which UpdateTree drops because the
                            // first NodeList field is missing from it.
                            if (result != null && result.Length > 0 && result[0] != null)
                            {
                                foreach (object obResult in result)
                                {
                                    SSMessageContainer ssMsgContainerNew = new SSMessageContainer();
                                    ssMsgContainerNew.RequestID = requestID;
                                    ssMsgContainerNew.FieldInfoDic = new Dictionary<string, SSMessageContainer.FieldInfo>();
                                    // A LuaTable's keys are iterated as strings and each value is
                                    // stored through ToString. A non-string key makes the cast
                                    // throw; the catch logs it, and results already applied stay
                                    // in the tree.
                                    if (obResult is LuaTable)
                                    {                                        
                                        LuaTable table = obResult as LuaTable;
                                        if (table != null)
                                        {
                                            foreach (string fieldKey in table.Keys)
                                            {
                                                SSMessageContainer.FieldInfo newFieldInfo = new SSMessageContainer.FieldInfo();
                                                newFieldInfo.FieldName = fieldKey;
                                                newFieldInfo.FieldValue = table[fieldKey].ToString();
                                                ssMsgContainerNew.FieldInfoDic[fieldKey] = newFieldInfo;
                                            }
                                        }
                                    }
                                    else if (obResult is Dictionary<string, string>)
                                    {
                                        Dictionary<string, string> dicResult = obResult as Dictionary<string, string>;
                                        if (dicResult != null)
                                        {
                                            // A dictionary result replaces the empty container
                                            // made above with a fresh one carrying the same
                                            // RequestID.
                                            ssMsgContainerNew = new SSMessageContainer();
                                            ssMsgContainerNew.RequestID = requestID;
                                            ssMsgContainerNew.FieldInfoDic = new Dictionary<string, SSMessageContainer.FieldInfo>();
                                            foreach (string fieldKey in dicResult.Keys)
                                            {
                                                SSMessageContainer.FieldInfo newFieldInfo = new SSMessageContainer.FieldInfo();
                                                newFieldInfo.FieldName = fieldKey;
                                                newFieldInfo.FieldValue = dicResult[fieldKey].ToString();
                                                ssMsgContainerNew.FieldInfoDic[fieldKey] = newFieldInfo;
                                            }
                                        }
                                    }
                                    if (ssMsgContainerNew != null)
                                    {
                                        // Results are applied one at a time, in the order the Lua
                                        // function returned them.
                                        UpdateTree(ssMsgContainerNew);
                                    }
                                }
                                // After a non-empty Lua result the method returns, so the rest of
                                // the queued messages are left until the next pool callback. The
                                // original message is not applied to the tree.
                                return;
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        log.Error(ex);
                    }

                    // Reached when Lua is not configured, when Lua returns nothing, or after an
                    // exception, so the raw message is still applied.
                    UpdateTree(ssMsgContainer);
                }
            }
        }

        /// <summary>
        /// 使用队列,线程池响应SS事件，本消息由线程池触发
        /// </summary>
        /// <param name="ssMsgContainer">消息体</param>
        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            // The callback delegate is created once and reused for every pool work item.
            if (m_SSEventMessageProc == null)
            {
                m_SSEventMessageProc = new System.Threading.WaitCallback(DealWithSSEventMessage);
            }
            lock (m_SSMessageQueue)
            {
                // Enqueue takes the same lock as the drain, so a producer waits while a batch is
                // being processed.
                m_SSMessageQueue.Enqueue(ssMsgContainer);
            }

            // Messages are always queued, but a worker is scheduled only once the window handle
            // exists. Anything enqueued before that is processed by the next message's callback.
            if (IsHandleCreated && (!IsDisposed))
            {
                // Each message schedules its own work item. When several run, the first to get the
                // lock drains the queue and the rest find it empty.
                System.Threading.ThreadPool.QueueUserWorkItem(m_SSEventMessageProc);
            }
        }

        /// <summary>
        /// 处理Lua脚本
        /// </summary>
        /// <param name="scope">脚本</param>
        private void ProcessLuaScript(string scope)
        {
            // Runs a script string, a function call with its arguments, through the workspace's
            // LuaTools. With no workspace or no LuaTools nothing runs.
            if ((scope != null) && (scope.Length > 0))
            {
                StrategyMonitor.SMGui.Common.DialogWorkSpace _dialogWorkSpace = BaseForm.GetDialogWorkSpace(guid);
                if (_dialogWorkSpace == null) return;
                // The workspace's LuaTools is stored in the luaTools field on each call, so the
                // field always reflects the most recent script run.
                luaTools = _dialogWorkSpace.LuaTools;
                if (luaTools == null)
                {
                    return;
                }

                string fun = string.Empty;
                string[] args = null;

                // Arguments written CURRENTNODE.<property> are replaced with
                // GetValueFromTree(<property>) for the selected node before the call; other
                // arguments pass through unchanged.
                this.luaTools.GetFunctionAndArgs(scope, ref fun, ref args);

                if (args != null)
                {
                    //find the node values
                    for (int i = 0; i < args.Length; i++)
                    {
                        string cpScope = args[i];
                        if (cpScope.Contains("."))
                        {
                            // The prefix test ignores case, so "currentNode.Text" qualifies. The
                            // rest after the first '.' is the property: "CURRENTNODE.Code.Value"
                            // becomes GetValueFromTree("Code.Value"), which returns the node's
                            // Code value.
                            string scopeHeader = cpScope.Substring(0, cpScope.IndexOf(".")).Trim().ToUpper();
                            string filedName = cpScope.Remove(0, cpScope.IndexOf(".") + 1);
                            if (scopeHeader == "CURRENTNODE")
                            {
                                args[i] = GetValueFromTree(filedName);
                            }
                        }
                    }
                }
                // Arguments not rewritten above are passed unchanged as text.
                luaTools.Execute(fun, args);
            }
        }


        /// <summary>
        /// 清除Tree控件的数据
        /// </summary>
        public void ClearTree()
        {
            // Clears under the collection's SyncRoot, the same object UpdateNode and RemoveNode
            // lock when they change the top-level nodes.
            lock (Nodes.SyncRoot)
            {
                Nodes.Clear();
            }
        }

        /// <summary>
        /// 更新Tree控件的数据
        /// </summary>
        /// <param name="ssMsgContainer">message condition</param>
        private void UpdateTree(SSMessageContainer ssMsgContainer)
        {
            try
            {
                // A pool thread posts the update to the UI thread with BeginInvoke and returns at
                // once. Messages are applied in posting order, and the worker does not wait for
                // them.
                if (InvokeRequired)
                {
                    BeginInvoke(new UpdateTreeDelegate(UpdateTree), ssMsgContainer);
                    return;
                }
                // thisLock serialises tree updates; node collections are also
                // locked on their SyncRoot inside UpdateNode.
                lock (this.thisLock)
                {
                    // In SS mode only messages for this control's requestID, or update messages
                    // with RequestID 0, are applied; in other modes every message is applied.
                    if (this.CheckDataMatch(ssMsgContainer.RequestID))
                    {
                        // A message matching ClearTreeFilter empties the tree and is not itself
                        // added, so the clearing message never appears as a node.
                        if (layInformation.Tree.ClearTreeFilter != null && layInformation.Tree.ClearTreeFilter.Length > 0)
                        {
                            // ClearTreeFilter goes through getFilterFlag, so it can combine
                            // conditions with '&' and '|'.
                            bool flagAll = getFilterFlag(layInformation.Tree.ClearTreeFilter, ssMsgContainer.FieldInfoDic);

                            if (flagAll)
                            {
                                //清除树的所有数据
                                ClearTree();
                                return;
                            }
                        }

                        // A message must carry a non-empty value for the first level's field to
                        // touch the tree at all. ExpandFilter is checked even when NodeFilter
                        // rejected the node.
                        if (layInformation.Tree.NodeList.Count > 0)
                        {
                            // The first NodeList level's field decides whether a message belongs
                            // in the tree. A message without it, or with a null or empty value, is
                            // logged at debug level and dropped.
                            string field = layInformation.Tree.NodeList[0].Name;
                            if (ssMsgContainer.FieldInfoDic.ContainsKey(field) && ssMsgContainer.FieldInfoDic[field].FieldValue != null 
                                && ssMsgContainer.FieldInfoDic[field].FieldValue.ToString() != string.Empty)
                            {
                                bool flagAll = true;
                                if (layInformation.Tree.NodeFilter != null && layInformation.Tree.NodeFilter.Length > 0)
                                {
                                    flagAll = getFilterFlag(layInformation.Tree.NodeFilter, ssMsgContainer.FieldInfoDic);
                                }
                                if (flagAll)
                                {
                                    // Updating starts at level 0 with the control itself as parent
                                    // and goes down one NodeList level per recursive call.
                                    UpdateNode(this, 0, ssMsgContainer);
                                }

                                //树展开处理
                                bool expandFlag = false;
                                if (layInformation.Tree.ExpandFilter != null && layInformation.Tree.ExpandFilter.Length > 0)
                                {
                                    // ExpandAll expands every node in the tree, not only the path
                                    // this message touched.
                                    expandFlag = getFilterFlag(layInformation.Tree.ExpandFilter, ssMsgContainer.FieldInfoDic);                                    
                                }
                                if (expandFlag)
                                {
                                    //展开树中所有子项
                                    ExpandAll();
                                }
                            }
                            else
                            {
                                log.Debug("Give up Message Of Tree:" + ssMsgContainer.ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }


        /// <summary>
        /// //根据规则字符串判断数据是否满足
        /// </summary>
        /// <param name="filterString">过滤器</param>
        /// <param name="dr">数据行</param>
        /// <returns>是否满足所有条件</returns>
        internal static bool getFilterFlag(string filterString, Dictionary<string, SSMessageContainer.FieldInfo>  dr)
        {
            // Evaluates left to right, keeping the running result in flagAll, which starts as
            // true. "A>1&B<2" means A>1 and B<2. "A>1|B<2|C=3" means (A>1 or B<2) or C=3.
            bool flagAll = true;
            string filtString = filterString;
            char[] filtStringArry = filtString.ToCharArray();
            StringBuilder sb = new StringBuilder();
            bool beforeAnd = true;

            // Splits the filter on single '&' and '|' characters; "&&" yields an empty operand,
            // and GetRowFilterResult returns false for an empty string, so "a&&b" is always false.
            for (int i = 0; i < filtStringArry.Length; i++)
            {
                char ch = filtStringArry[i];
                if (ch != '&' && ch != '|')
                {
                    sb.Append(ch);
                    continue;
                }
                if (ch == '&')
                {
                    // An '&' ANDs the operand before it onto the running result, even after a '|',
                    // so "a|b&c" evaluates as a and b and c.
                    flagAll = flagAll && GetRowFilterResult(sb.ToString(), dr);
                    sb = new StringBuilder();
                    beforeAnd = true;
                }
                else//遇到"|"
                {
                    // The first '|' in the string joins its left operand into what was
                    // accumulated with '&&', so "a&b|c" evaluates as (a&b)|c. Evaluation is
                    // strictly left to right with no precedence and no parentheses.
                    if (filtString.IndexOf("|") == i)
                    {
                        flagAll = flagAll && GetRowFilterResult(sb.ToString(), dr);
                    }
                    else
                    {
                        flagAll = flagAll || GetRowFilterResult(sb.ToString(), dr);
                    }
                    sb = new StringBuilder();
                    beforeAnd = false;
                }
            }
            //处理最后一种情况
            if (beforeAnd)
            {
                // When the last operator was '&', or there was none, the last operand is ANDed on.
                // A filter with no operator is therefore just that one comparison.
                flagAll = flagAll && GetRowFilterResult(sb.ToString(), dr);
            }
            else
            {
                if (filtString.Contains("|"))
                {
                    // After a final '|' the last operand is ORed onto the running result.
                    flagAll = flagAll || GetRowFilterResult(sb.ToString(), dr);
                }
                else
                {
                    flagAll = GetRowFilterResult(sb.ToString(), dr);
                }
            }
            return flagAll;
        }

        /// <summary>
        /// 获取过滤器判断结果
        /// </summary>
        /// <param name="rowFilter">过滤器</param>
        /// <param name="dr">数据行</param>
        /// <returns>是否满足条件</returns>
        private static bool GetRowFilterResult(string rowFilter, Dictionary<string, SSMessageContainer.FieldInfo> dr)
        {
            // An empty operand is false here, while GetActionFilterResult treats an empty filter
            // as true; the two evaluators differ on this edge.
            if ((rowFilter == null) || (rowFilter.Length == 0))
            {
                return false;
            }

            // After trimming, the left side runs to the first symbol or '!'. "Price >= 10" gives
            // "Price ", operator ">=" and right side "10", and both sides are trimmed before use.
            rowFilter = rowFilter.Trim();

            StringBuilder sbField1 = new StringBuilder();
            StringBuilder sbSymbol = new StringBuilder();
            string field2 = String.Empty;
            char[] rowFilterExp = rowFilter.ToCharArray();
            if (rowFilterExp != null && rowFilterExp.Length > 0)
            {
                int i = 0;
                // Everything before the first symbol character or '!' is the left operand.
                // char.IsSymbol is true for '<', '>', '=' and '+', but not for '-', so "a-1>0"
                // keeps "a-1" as the left operand text.
                for (i = 0; i < rowFilterExp.Length; i++)
                {
                    if (char.IsSymbol(rowFilterExp[i]) || rowFilterExp[i] == '!')
                    {
                        break;
                    }
                    sbField1.Append(rowFilterExp[i]);
                }
                // Collects the whole run of symbol characters as the operator, e.g. ">=" or "!=";
                // an unknown run such as "=>" matches no case below and the result stays false.
                while (i < rowFilterExp.Length)
                {
                    if (char.IsSymbol(rowFilterExp[i]) || rowFilterExp[i] == '!')
                    {
                        sbSymbol.Append(rowFilterExp[i]);
                        i++;
                    }
                    else
                    {
                        break;
                    }
                }
                field2 = rowFilter.Substring(i).Trim();
            }

            string field1 = sbField1.ToString().Trim();
            bool value = false;

            //如果存在引号，则按字符串处理
            if (rowFilter.Contains("\""))
            {
                // Strings are compared only for =, == and !=. Any other operator falls through to
                // the numeric comparison below, with the quotes stripped.
                string strV = string.Empty;
                string strC = string.Empty;
                if (field1.Contains("\""))
                {
                    strV = field1.Replace("\"", string.Empty);
                }
                else if(dr.ContainsKey(field1) && (dr[field1].FieldValue!=null))
                {//是字段
                    strV = dr[field1].FieldValue.ToString();
                }

                if (field2.Contains("\""))
                {
                    strC = field2.Replace("\"", string.Empty);
                }
                else if (dr.ContainsKey(field2) && (dr[field2].FieldValue != null))
                {//是字段
                    strC = dr[field2].FieldValue.ToString();
                }
                switch (sbSymbol.ToString())
                {
                    case "=":
                    case "==":
                        value = strV == strC;
                        return value;
                    case "!=":
                        value = strV != strC;
                        return value;
                }
            }

            // A value that fails to parse, or a field missing from the row, leaves 0, so
            // "Missing>=0" is true and "Missing=0" is true.
            double v = 0;
            double c = 0;

            // Unlike GetActionFilterResult, this reads the row directly. A literal number is
            // parsed; otherwise the named field is parsed if present and not null.
            if (DTSTools.IsNumber(field1.Trim()))
            {
                double.TryParse(field1.Trim(), out v);
            }
            else if (dr.ContainsKey(field1.Trim()) && (dr[field1.Trim()].FieldValue != null))
            {
                double.TryParse(dr[field1.Trim()].FieldValue.ToString(), out v);
            }

            if (DTSTools.IsNumber(field2.Trim().Replace("\"", string.Empty)))
            {
                double.TryParse(field2.Trim().Replace("\"", string.Empty), out c);
            }
            else if (dr.ContainsKey(field2.Trim()) && (dr[field2.Trim()].FieldValue != null))
            {
                double.TryParse(dr[field2.Trim()].FieldValue.ToString(), out c);
            }

            // = and != use exact double equality, so "1.0" and "1" compare equal, but values that
            // differ only by rounding do not.
            switch (sbSymbol.ToString())
            {
                case "<":
                    value = v < c;
                    break;
                case ">":
                    value = v > c;
                    break;
                case "=":
                case "==":
                    value = v == c;
                    break;
                case ">=":
                    value = v >= c;
                    break;
                case "<=":
                    value = v <= c;
                    break;
                case "!=":
                    value = v != c;
                    break;
            }
            return value;
        }

        /// <summary>
        /// 树删除节点Node.
        /// </summary>
        /// <param name="parent">父亲节点：DTSTreeControl或Node</param>
        /// <param name="level">层次</param>
        /// <param name="ssMsgContainer">消息体</param>
        public void RemoveNode(Object parent, int level, SSMessageContainer ssMsgContainer)
        {
            try
            {
                // The placeholder collection is replaced at once by the parent's own Nodes: the
                // control's for level 0, or a Node's for deeper levels.
                NodeCollection nodes = new NodeCollection();
                if (parent is DTSTreeControl)
                {
                    nodes = (parent as DTSTreeControl).Nodes;
                }
                else
                {
                    nodes = (parent as Node).Nodes;
                }

                lock (nodes.SyncRoot)
                {
                    // Nothing happens for a parent without children, or for a level beyond the
                    // last NodeList entry.
                    if ((nodes != null) && nodes.Count > 0 && layInformation.Tree.NodeList.Count >= (level + 1))
                    {
                        TreeField tf = layInformation.Tree.NodeList[level];
                        // A message without this level's field removes nothing and does not go
                        // deeper.
                        if (ssMsgContainer.FieldInfoDic.ContainsKey(tf.Name))
                        {
                            //如果是最后一层，或者下一层的field为空时，此时删除符合条件节点,
                            //上层的node调用RemoveNode，则会遍历该节点下的所有node进行检查，如果发现符合上述条件的则删除remove node
                            bool DelChildFlag = false;
                            // Deletion happens at the level where the message ends: the last
                            // level, or the level whose next field is present and empty.
                            if (level == layInformation.Tree.NodeList.Count - 1)
                            {
                                DelChildFlag = true;
                            }
                            else if (level < layInformation.Tree.NodeList.Count - 1)
                            {
                                TreeField tfNext = layInformation.Tree.NodeList[level + 1];
                                // A null next-level value throws here; the error is logged and
                                // nothing is removed.
                                if (ssMsgContainer.FieldInfoDic.ContainsKey(tfNext.Name) && ssMsgContainer.FieldInfoDic[tfNext.Name].FieldValue.ToString() == string.Empty)
                                {
                                    DelChildFlag = true;
                                }
                            }

                            // Deletions are collected first because the collection cannot change
                            // while the foreach enumerates it.
                            List<Node> deleteList = new List<Node>();
                            foreach (Node nd in nodes)
                            {
                                if (DelChildFlag)
                                {
                                    NodeInfo ni = nd.Tag as NodeInfo;
                                    if (ni != null && ni.Value == ssMsgContainer.FieldInfoDic[tf.Name].FieldValue.ToString())
                                    {
                                        deleteList.Add(nd);
                                    }
                                }
                                else
                                {
                                    // Above that level the call goes into every child, not only
                                    // the one matching this level's value. Key1 4, Key2 7 and an
                                    // empty Key3 remove second-level nodes valued 7 under every
                                    // first-level node.
                                    RemoveNode(nd, level + 1, ssMsgContainer);
                                }
                            }
                            // Nodes are removed through the parent's Nodes only after the
                            // enumeration above has finished.
                            foreach (Node nd in deleteList)
                            {
                                if (parent is DTSTreeControl)
                                {
                                    (parent as DTSTreeControl).Nodes.Remove(nd);
                                }
                                else
                                {
                                    (parent as Node).Nodes.Remove(nd);
                                }
                            }

                        }//end root.
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so removal simply stops where the exception
                // occurred.
                log.Error(ex);
            }
        }

        /// <summary>
        /// 更新树Node
        /// </summary>
        /// <param name="parent">父亲节点：DTSTreeControl或Node</param>
        /// <param name="level">层次</param>
        /// <param name="ssMsgContainer">SS消息包</param>
        public void UpdateNode(Object parent, int level, SSMessageContainer ssMsgContainer)
        {
            try
            {
                Crownwood.DotNetMagic.Controls.NodeCollection nodes = new Crownwood.DotNetMagic.Controls.NodeCollection();
                if (parent is DTSTreeControl)
                {
                    nodes = (parent as DTSTreeControl).Nodes;
                }
                else
                {
                    nodes = (parent as Crownwood.DotNetMagic.Controls.Node).Nodes;
                }

                lock (nodes.SyncRoot)
                {
                    // Recursion ends once level passes the last NodeList entry, so a tree never
                    // grows deeper than its configured levels.
                    if (layInformation.Tree.NodeList.Count >= (level + 1))
                    {
                        TreeField field = layInformation.Tree.NodeList[level];

                        //Tree的空节点不处理                        
                        if (ssMsgContainer.FieldInfoDic.ContainsKey(field.Name) && ssMsgContainer.FieldInfoDic[field.Name].FieldValue.ToString().Trim() != string.Empty
                            && ssMsgContainer.FieldInfoDic[field.Name].FieldValue.ToString().Trim() != "nil")
                        {
                            // This level's node is found by value: an existing child whose
                            // NodeInfo.Value equals the message's field value is reused, otherwise
                            // a new child is appended. Empty and "nil" values stop the descent
                            // here.
                            Crownwood.DotNetMagic.Controls.Node findNode = null;

                            // No break is taken, so with duplicate values the last matching child
                            // wins.
                            foreach (Node nd in nodes)
                            {
                                NodeInfo ni = nd.Tag as NodeInfo;
                                if (ni != null && ni.Value == ssMsgContainer.FieldInfoDic[field.Name].FieldValue.ToString())
                                {
                                    findNode = nd;
                                }
                            }
                            if (findNode == null)
                            {
                                // New nodes are appended at the end, so siblings appear in the
                                // order their values first arrived.
                                findNode = new Crownwood.DotNetMagic.Controls.Node();
                                // An empty Text marks a new node; its text is set once below from
                                // the key value and, for leaf nodes, possibly overwritten by
                                // DisplayValue.
                                findNode.Text = string.Empty;
                                if (parent is DTSTreeControl)
                                {
                                    (parent as DTSTreeControl).Nodes.Add(findNode);
                                }
                                else
                                {
                                    (parent as Crownwood.DotNetMagic.Controls.Node).Nodes.Add(findNode);
                                }
                            }

                            bool updateCurNode = false;
                            // Display text, colour, icon and the stored message are refreshed only
                            // for the node this message ends at: the last level, or a level whose
                            // next-level field is present and empty.
                            if (level == layInformation.Tree.NodeList.Count - 1)
                            {
                                updateCurNode = true;
                            }
                            else if (level < layInformation.Tree.NodeList.Count - 1)
                            {
                                TreeField tfNext = layInformation.Tree.NodeList[level + 1];
                                if (ssMsgContainer.FieldInfoDic.ContainsKey(tfNext.Name) && ssMsgContainer.FieldInfoDic[tfNext.Name].FieldValue.ToString() == string.Empty)
                                {
                                    updateCurNode = true;
                                }
                            }

                            if (findNode.Text == string.Empty)
                            {
                                findNode.Text = ssMsgContainer.FieldInfoDic[field.Name].FieldValue.ToString();
                            }

                            NodeInfo ni1 = findNode.Tag as NodeInfo;
                            // Field, Level and Msg are fixed when the node is first tagged; later
                            // messages replace Msg only on the ending node, so an intermediate
                            // node keeps the first message that created it.
                            if (ni1 == null)
                            {
                                ni1 = new NodeInfo();
                                ni1.Field = field.Name;
                                ni1.Level = level;
                                ni1.Msg = ssMsgContainer;
                                findNode.Tag = ni1;
                            }
                            // Value is written on every pass. For a reused node it already equals
                            // the matched value.
                            ni1.Value = ssMsgContainer.FieldInfoDic[field.Name].FieldValue.ToString();

                            if (updateCurNode)
                            {
                                //显示值
                                if (layInformation.Tree.DisplayValue != null && layInformation.Tree.DisplayValue.Length > 0
                                    && ssMsgContainer.FieldInfoDic.ContainsKey(layInformation.Tree.DisplayValue) && ssMsgContainer.FieldInfoDic[layInformation.Tree.DisplayValue].FieldValue.ToString() != string.Empty)
                                {
                                    // DisplayValue replaces the key text only when that field is
                                    // present and not empty. Otherwise the node keeps its current
                                    // text.
                                    findNode.Text = ssMsgContainer.FieldInfoDic[layInformation.Tree.DisplayValue].FieldValue.ToString();
                                }

                                //前景色
                                if (layInformation.Tree.ForeColor != null && layInformation.Tree.ForeColor.Length > 0
                                    && ssMsgContainer.FieldInfoDic.ContainsKey(layInformation.Tree.ForeColor) && ssMsgContainer.FieldInfoDic[layInformation.Tree.ForeColor].FieldValue.ToString() != string.Empty)
                                {
                                    int red = 0;
                                    int green = 0;
                                    int blue = 0;
                                    // The colour is given as "R.G.B", e.g. "255.0.0" for red.
                                    // Fewer than three parts leave the colour unchanged. A part
                                    // over 255 makes Color.FromArgb throw, and the catch then
                                    // skips the icon and the recursion.
                                    string[] strColor = ssMsgContainer.FieldInfoDic[layInformation.Tree.ForeColor].FieldValue.ToString().Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                                    if (strColor.Length >= 3)
                                    {
                                        int.TryParse(strColor[0], out red);
                                        int.TryParse(strColor[1], out green);
                                        int.TryParse(strColor[2], out blue);
                                        // Alpha is fixed at 255, so the colour is always opaque. A
                                        // part that fails to parse counts as 0, so "255.x.0" gives
                                        // red.
                                        findNode.ForeColor = Color.FromArgb(255, red, green, blue);
                                    }
                                }


                                //图标
                                if (layInformation.Tree.Icon != null && layInformation.Tree.Icon.Length > 0
                                    && ssMsgContainer.FieldInfoDic.ContainsKey(layInformation.Tree.Icon) && ssMsgContainer.FieldInfoDic[layInformation.Tree.Icon].FieldValue.ToString() != string.Empty)
                                {
                                    // The icon field's value is passed to LoadImageFromFile. If no
                                    // image can be loaded the result is null and the node shows no
                                    // icon.
                                    findNode.Image = LoadImageFromFile(ssMsgContainer.FieldInfoDic[layInformation.Tree.Icon].FieldValue.ToString());
                                }
                                else
                                {
                                    // With no icon field in this message, any previous icon is
                                    // removed.
                                    findNode.Image = null;
                                }

                                // Only the node where the message ends takes the new message, so
                                // its click actions and filters see the latest values.
                                ni1.Msg = ssMsgContainer;
                            }
                            //递归更新子节点
                            UpdateNode(findNode, level + 1, ssMsgContainer);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        //Image列表
        private Dictionary<string, Image> images = new Dictionary<string, Image>();

        //图片载入锁
        private Object lockImport = new Object();

        /// <summary>
        /// The open-file dialog is a field so that ImportStatements, on its background thread, can
        /// read the FileName chosen in RightMenu_Click.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog ofd = new OpenFileDialog();

        /// <summary>
        /// Caches images by file string for the life of the control, and Dispose clears the cache.
        /// A failed load is not cached, so it is retried on every message.
        /// </summary>
        public Image LoadImageFromFile(string file)
        {
            // A null or empty name returns null without touching the cache.
            if (file != null && file.Length > 0)
            {
                if (images.ContainsKey(file))
                {
                    return images[file];
                }
                else
                {
                    // DTSTools.GetImagePath resolves and loads the image. Only non-null results
                    // are cached, keyed by the exact string passed in.
                    Image img = DTSTools.GetImagePath(file);
                    if (img != null)
                    {
                        images[file] = img;
                        return img;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Exposes the cache dictionary itself, so callers can read it, share it or replace it with
        /// another.
        /// </summary>
        public Dictionary<string, Image> Images
        {
            get { return images; }
            set { images = value; }
        }

        /// <summary>
        /// 给树设置值
        /// </summary>
        /// <param name="property">属性</param>
        /// <param name="value">值</param>
        public void SetValueToTree(string property, string value)
        {
            CustomTree ct = layInformation.Tree;
            // Writes to the selected node, and nothing happens when there is none. FIELD and TEXT
            // change the node itself. ICON and FORECOLOR change both the display and the stored
            // message, but only when the tree defines that field and the message already holds a
            // non-null value for it.
            if (SelectedNode != null)
            {
                Node node = this.SelectedNode;
                NodeInfo nodeInfo = node.Tag as NodeInfo;
                SSMessageContainer msgContainer = nodeInfo.Msg;
                switch (property.ToUpper())
                {
                    case "FIELD":
                        nodeInfo.Field = value;
                        break;
                    case "TEXT":
                        node.Text = value;
                        break;
                    case "ICON":
                        if (ct.Icon != null && ct.Icon.Length > 0 && msgContainer.FieldInfoDic.ContainsKey(ct.Icon) && msgContainer.FieldInfoDic[ct.Icon].FieldValue != null)
                        {
                            // The new icon value is stored in the message too, so
                            // GetValueFromTree("ICON") returns it afterwards.
                            msgContainer.FieldInfoDic[ct.Icon].FieldValue = value;
                            node.Image = LoadImageFromFile(value);
                        }
                        break;
                    case "FORECOLOR":
                        if (ct.ForeColor != null && ct.ForeColor.Length > 0 && msgContainer.FieldInfoDic.ContainsKey(ct.ForeColor) && msgContainer.FieldInfoDic[ct.ForeColor].FieldValue != null)
                        {
                            msgContainer.FieldInfoDic[ct.ForeColor].FieldValue = value;


                            // "255.0.0" becomes "RGB(255,0,0)" for ColorHandler.
                            string color = value.Replace('.', ',');
                            color = "RGB(" + color + ")";
                            node.ForeColor = ColorHandler.GetColor(color);
                        }
                        break;
                }
                //Field.Value
                if (property.IndexOf(".") != -1)
                {
                    // A property "Code.Value", with VALUE in any case, replaces Code's value in
                    // the node's message. Only a field that already exists with a non-null value
                    // is written, and no new field is added.
                    string[] propertyItems = property.Split(new String[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                    if (propertyItems.Length == 2)
                    {
                        string field = propertyItems[0];
                        string method = propertyItems[1];
                        if (method.ToUpper() == "VALUE")
                        {
                            if (msgContainer.FieldInfoDic.ContainsKey(field) && msgContainer.FieldInfoDic[field].FieldValue != null)
                            {
                                msgContainer.FieldInfoDic[field].FieldValue = value;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 从树获取值
        /// </summary>
        /// <param name="property">属性</param>
        public string GetValueFromTree(string property)
        {
            // Reads from the selected node. Returns an empty string when nothing is selected or
            // the requested value is absent.
            string result = string.Empty;
            CustomTree ct = layInformation.Tree;
            if (SelectedNode != null)
            {
                Node node = this.SelectedNode;
                NodeInfo nodeInfo = node.Tag as NodeInfo;
                SSMessageContainer msgContainer = nodeInfo.Msg;
                // Property names are matched without regard to case, so "text" and "TEXT" read the
                // same thing.
                switch (property.ToUpper())
                {
                    case "FIELD":
                        result = nodeInfo.Field;
                        break;
                    case "TEXT":
                        result = node.Text;
                        break;
                    case "ICON":
                        if (ct.Icon != null && ct.Icon.Length > 0 && msgContainer.FieldInfoDic.ContainsKey(ct.Icon) && msgContainer.FieldInfoDic[ct.Icon].FieldValue != null)
                        {
                            result = msgContainer.FieldInfoDic[ct.Icon].FieldValue.ToString();
                        }
                        break;
                    case "FORECOLOR":
                        if (ct.ForeColor != null && ct.ForeColor.Length > 0 && msgContainer.FieldInfoDic.ContainsKey(ct.ForeColor) && msgContainer.FieldInfoDic[ct.ForeColor].FieldValue != null)
                        {
                            result = msgContainer.FieldInfoDic[ct.ForeColor].FieldValue.ToString();
                            // The colour comes back as "RGB(r,g,b)": a stored "255.0.0" gives
                            // "RGB(255,0,0)", the same form SetValueToTree builds for
                            // ColorHandler.
                            result = result.Replace('.', ',');
                            result = "RGB(" + result + ")";
                        }
                        break;
                }
                //Field.Value
                if (property.IndexOf(".") != -1)
                {
                    // "Code.Value" returns the message's Code value as text. A property with two
                    // dots, such as "a.b.Value", splits into three parts and matches nothing.
                    string[] propertyItems = property.Split(new String[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                    if (propertyItems.Length == 2)
                    {
                        string field = propertyItems[0];
                        string method = propertyItems[1];
                        if (method.ToUpper() == "VALUE")
                        {
                            if (msgContainer.FieldInfoDic.ContainsKey(field) && msgContainer.FieldInfoDic[field].FieldValue != null )
                            {
                                result = msgContainer.FieldInfoDic[field].FieldValue.ToString();
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 从文本文件载入属性信息初始化属性列表，原始数据已经为库表形式
        /// 第1列是field，其他列是属性
        /// </summary>
        public void ImportStatements()
        {
            // lockImport keeps two imports from interleaving; a second import waits for the first
            // to finish.
            lock (lockImport)
            {
                // Opens the file chosen in the dialog for reading. FileMode.Open throws if the
                // file no longer exists.
                using (FileStream fs = new FileStream(ofd.FileName, FileMode.Open, FileAccess.Read))
                {
                    using (StreamReader sr = new StreamReader(fs, Encoding.Default))
                    {
                        // The seek puts the stream at the start of the file before the first line
                        // is read.
                        sr.BaseStream.Seek(0, SeekOrigin.Begin);
                        int counter = 0;
                        List<string> titles = new List<string>();
                        // Peek returns -1 at end of file, so the loop reads every line, including
                        // a last line with no newline.
                        while (sr.Peek() > -1)
                        {
                            // A plain comma split, so quoted cells containing commas shift
                            // columns. A row shorter than the title row throws IndexOutOfRange and
                            // ends the import.
                            string[] str = sr.ReadLine().Split(new String[] { "," }, StringSplitOptions.None);
                            // The first line is the header. Its cells are the column names matched
                            // against tree field names.
                            if (counter == 0)
                            {
                                foreach (string title in str)
                                {
                                    titles.Add(title);
                                }
                            }
                            else
                            {
                                SSMessageContainer ssMsgContainer = new SSMessageContainer();
                                ssMsgContainer.RequestID = requestID;

                                // Only the tree's FieldList fields are copied. A field whose name
                                // is not a header gets no FieldValue here, and extra CSV columns
                                // are ignored.
                                foreach (TreeField fs1 in layInformation.Tree.FieldList)
                                {
                                    ssMsgContainer.FieldInfoDic[fs1.Name] = new SSMessageContainer.FieldInfo();
                                    ssMsgContainer.FieldInfoDic[fs1.Name].FieldName = fs1.Name;
                                    ssMsgContainer.FieldInfoDic[fs1.Name].FieldType = 3;
                                    int index = titles.IndexOf(fs1.Name);
                                    if (index != -1)
                                    {
                                        ssMsgContainer.FieldInfoDic[fs1.Name].FieldValue = str[index];
                                    }
                                }
                                // Each data row becomes one message, stamped with this control's
                                // requestID, through the same queue as live data.
                                OnSSEventMessage(ssMsgContainer);

                            }
                            //时间间隔
                            if (layInformation.ImportInterval != null && layInformation.ImportInterval.Length > 0)
                            {
                                // The pause follows every line, the header included.
                                // ImportInterval "500" spaces rows 500 ms apart;
                                // DTSTools.ConvertToInt receives 1000 as its second argument.
                                System.Threading.Thread.Sleep(DTSTools.ConvertToInt(layInformation.ImportInterval, 1000));
                            }
                            counter++;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 右键菜单的单击事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        private void RightMenu_Click(object sender, EventArgs e)
        {
            // Runs one menu item's action. Unlike DoClick it checks no ActionFilter, because the
            // right-click handler already hid items whose filter fails, and it runs the Lua script
            // after the receiver instead of before.
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem item = (ToolStripMenuItem)sender;
                if (item.Tag is CommonAction)
                {
                    CommonAction commonAction = (CommonAction)item.Tag;
                    string receiverObject = string.Empty;
                    if (commonAction != null)
                    {
                        if (commonAction.ActionReceiver != null && commonAction.ActionReceiver.ReceiverObject != null && commonAction.ActionReceiver.ReceiverObject.Length > 0)
                        {
                            receiverObject = commonAction.ActionReceiver.ReceiverObject;
                        }
                    }
                    if (receiverObject != null)
                    {
                        //导入时间序列数据
                        if (receiverObject.ToUpper() == "IMPORTSTATEMENTS")
                        {
                            // IMPORTSTATEMENTS needs no selected node. Once a file is chosen the
                            // import runs on a background thread, and no Lua script runs for this
                            // item.
                            ofd.Filter = "CSV Files(*.csv)|*.csv|All Files(*.*)|*.*";
                            ofd.FilterIndex = 1;
                            ofd.CheckFileExists = true;
                            ofd.RestoreDirectory = true;

                            DialogResult result = ofd.ShowDialog();
                            if (result == DialogResult.OK)
                            {
                                new System.Threading.Thread(ImportStatements) { IsBackground = true }.Start();
                            }
                            return;
                        }


                        // Every other receiver works on the selected node and does nothing without
                        // one.
                        Node node = this.SelectedNode;
                        if (node == null)
                        {
                            return;
                        }
                        //检查field是否存在
                        NodeInfo nodeInfo = node.Tag as NodeInfo;

                        //下单面板
                        if (receiverObject.StartsWith("PopupOrderEntry"))
                        {
                            PopupOrderEntryDialog popupOrderEntryDlg = null;
                            if (commonAction.ActionReceiver.ShowOnlyOne)
                            {
                                popupOrderEntryDlg = BaseForm.GetPopupOrderEntryDlg(Guid, receiverObject);
                            }
                            else
                            {
                                popupOrderEntryDlg = new PopupOrderEntryDialog(Guid, receiverObject);
                            }
                            popupOrderEntryDlg.ShowDlg(this, nodeInfo, commonAction.ActionReceiver);
                        }
                        else if (receiverObject.StartsWith("IssueSettingFrm"))
                        {
                            IssueSettingFrm issueSettingFrm = new IssueSettingFrm(Guid);
                            issueSettingFrm.ShowDlg(this, null, commonAction.ActionReceiver);
                        }
                        else if (receiverObject.StartsWith("StandardTraderEntryBS"))
                        {
                            //各个的InitSTGEntryCtrl会根据参数不同，进而创建一个新的StandardTraderEntryPanelBS，以 产品组合名+配置下单块Name 为key
                            if (BaseForm.GetSystemDataHandler(Guid) != null && BaseForm.GetDialogWorkSpace(Guid).StandardTraderEntryPnlBSDict != null && BaseForm.GetDialogWorkSpace(Guid).StandardTraderEntryPnlBSDict.Count > 0)
                            {
                                string dictKey = commonAction.ActionReceiver.ReceiverEntryID;//配置下单块的Name
                                if ((dictKey == null) || (dictKey.Trim().Length < 1))
                                {//如果没有配置Name，如以前老的版本没有配置，则使用ReceiverObject作为Key，即原来的默认版本
                                    dictKey = receiverObject;
                                }
                                if (BaseForm.GetDialogWorkSpace(Guid).StandardTraderEntryPnlBSDict.ContainsKey(dictKey))
                                {
                                    StandardTraderEntryPanelBS standardTraderEntryPanel = BaseForm.GetDialogWorkSpace(Guid).StandardTraderEntryPnlBSDict[dictKey];
                                    // Panels opened from the menu are shown without moving focus
                                    // back to the tree.
                                    if (standardTraderEntryPanel != null && standardTraderEntryPanel.isCanShow())
                                    {
                                        standardTraderEntryPanel.setDatasValue(nodeInfo, commonAction.ActionReceiver);
                                        standardTraderEntryPanel.ShowPanel();
                                    }
                                }
                            }

                        }
                        else if (receiverObject.StartsWith("StandardTraderEntry"))
                        {
                            //各个的InitSTGEntryCtrl会根据参数不同，进而创建一个新的StandardTraderEntryPanel，以 产品组合名+配置下单块Name 为key
                            if (BaseForm.GetSystemDataHandler(Guid) != null && BaseForm.GetDialogWorkSpace(Guid).StandardTraderEntryPnlDict != null && BaseForm.GetDialogWorkSpace(Guid).StandardTraderEntryPnlDict.Count > 0)
                            {
                                string dictKey = commonAction.ActionReceiver.ReceiverEntryID;//配置下单块的Name
                                if ((dictKey == null) || (dictKey.Trim().Length < 1))
                                {//如果没有配置Name，如以前老的版本没有配置，则使用ReceiverObject作为Key，即原来的默认版本
                                    dictKey = receiverObject;
                                }
                                if (BaseForm.GetDialogWorkSpace(Guid).StandardTraderEntryPnlDict.ContainsKey(dictKey))
                                {
                                    StandardTraderEntryPanel standardTraderEntryPanel = BaseForm.GetDialogWorkSpace(Guid).StandardTraderEntryPnlDict[dictKey];
                                    if (standardTraderEntryPanel != null && standardTraderEntryPanel.isCanShow())
                                    {
                                        standardTraderEntryPanel.setDatasValue(nodeInfo, commonAction.ActionReceiver);
                                        standardTraderEntryPanel.ShowPanel();
                                    }
                                }
                            }
                        }
                        else if (receiverObject.StartsWith("WELROZOTraderEntry"))
                        {
                            //各个的InitSTGEntryCtrl会根据参数不同，进而创建一个新的JSDTraderEntryPanel1，以 产品组合名+配置下单块Name 为key
                            if (BaseForm.GetDialogWorkSpace(Guid) != null && BaseForm.GetDialogWorkSpace(Guid).WelrozoTraderEntryPnlDict != null && BaseForm.GetDialogWorkSpace(Guid).WelrozoTraderEntryPnlDict.Count > 0)
                            {
                                string dictKey = commonAction.ActionReceiver.ReceiverEntryID;//配置下单块的Name
                                if ((dictKey == null) || (dictKey.Trim().Length < 1))
                                {//如果没有配置Name，如以前老的版本没有配置，则使用ReceiverObject作为Key，即原来的默认版本
                                    dictKey = receiverObject;
                                }
                                if (BaseForm.GetDialogWorkSpace(Guid).WelrozoTraderEntryPnlDict.ContainsKey(dictKey))
                                {
                                    WELROZOTraderEntryPanel1 welrozoTraderEntryPanel = BaseForm.GetDialogWorkSpace(Guid).WelrozoTraderEntryPnlDict[dictKey];
                                    if (welrozoTraderEntryPanel != null && welrozoTraderEntryPanel.isCanShow())
                                    {
                                        welrozoTraderEntryPanel.setDatasValue(nodeInfo, commonAction.ActionReceiver);
                                        welrozoTraderEntryPanel.ShowPanel();
                                    }
                                }
                            }
                        }
                        else if (receiverObject.StartsWith("ObviTiaTraderEntry"))
                        {
                            //各个的InitSTGEntryCtrl会根据参数不同，进而创建一个新的MoQiTraderEntryPanel和MoqiOrderQueueSimulate
                            if (BaseForm.GetDialogWorkSpace(Guid) != null && BaseForm.GetDialogWorkSpace(Guid).ObvitiaTraderEntryPanel != null)
                            {
                                BaseForm.GetDialogWorkSpace(Guid).ObvitiaTraderEntryPanel.setDatasValue(nodeInfo, commonAction.ActionReceiver);
                                BaseForm.GetDialogWorkSpace(Guid).ObvitiaTraderEntryPanel.ShowPanel();
                            }
                        }
                        else if (receiverObject.StartsWith("CombinationTraderEntry"))
                        {
                            if (BaseForm.GetDialogWorkSpace(Guid) != null && BaseForm.GetDialogWorkSpace(Guid).CmbTraderEntryPanel != null)
                            {
                                BaseForm.GetDialogWorkSpace(Guid).CmbTraderEntryPanel.setDatasValue(nodeInfo, commonAction.ActionReceiver);
                                BaseForm.GetDialogWorkSpace(Guid).CmbTraderEntryPanel.ShowPanel();
                            }
                        }

                        //弹出Event窗体
                        else if (receiverObject.StartsWith("InEvent."))
                        {
                            //XXXInstrument.PopupOrderEntryQuick
                            int indexPoint = receiverObject.IndexOf(".");
                            // The event id is the text after the first '.', the same rule as the
                            // click path.
                            string eventID = receiverObject.Substring(indexPoint + 1, receiverObject.Length - indexPoint - 1);

                            if (BaseForm.GetDialogWorkSpace(Guid).ShowOneEventDialogs.ContainsKey(eventID))
                            {
                                EventDialog oldEvtDlg = (EventDialog)BaseForm.GetDialogWorkSpace(Guid).ShowOneEventDialogs[eventID];
                                oldEvtDlg.Close();
                            }

                            // visiableEventDialogList allows one right-menu dialog per event id;
                            // dlg_Disposed removes the entry when it closes. Panel entries added
                            // at 2447 are never removed, so each panel opens from the menu only
                            // once.
                            if (!visiableEventDialogList.Contains(eventID))
                            {
                                visiableEventDialogList.Add(eventID);//已经显示此SS的Dialog

                                Dictionary<string, string> FieldValDict = new Dictionary<string, string>();//字段-值对
                                foreach (FieldMapField fmf in commonAction.ActionReceiver.FieldMap.Values)
                                {//遍历FieldMap
                                    string field = fmf.Field;
                                    string valParam = fmf.Param;//字段值的来源
                                    if (fmf.Param.StartsWith("Tree.") == true)
                                    {//来自Tree层
                                        int index = fmf.Param.IndexOf(".");
                                        if (index != -1)
                                        {
                                            string fieldName = fmf.Param.Substring(index + 1);
                                            // A field absent from the message leaves the literal
                                            // source text, for example "Tree.Price" itself, as the
                                            // value.
                                            if (nodeInfo.Msg.FieldInfoDic.ContainsKey(fieldName))
                                            {
                                                valParam = nodeInfo.Msg.FieldInfoDic[fieldName].FieldValue != null ? nodeInfo.Msg.FieldInfoDic[fieldName].FieldValue.ToString() : string.Empty;
                                            }
                                            if (fmf.Function != null)
                                            {
                                                switch (fmf.Function)
                                                {
                                                    case "GetReverseBS":
                                                        valParam = DTSTools.GetReverseBS(valParam);
                                                        break;
                                                    case "GetSameSidePriceTypeByBS":
                                                        valParam = DTSTools.GetSameSidePriceTypeByBS(valParam);
                                                        break;
                                                    case "GetReverseSidePriceTypeByBS":
                                                        valParam = DTSTools.GetReverseSidePriceTypeByBS(valParam);
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                    FieldValDict[field] = valParam;
                                }

                                EventDialog evtDlg = new EventDialog(receiverObject, FieldValDict, Guid);
                                BaseForm.GetDialogWorkSpace(Guid).AddLuaDealWithForm(receiverObject, evtDlg);
                                // The Disposed handler is attached before the dialog is shown, so
                                // its id leaves the list however the dialog closes.
                                evtDlg.Disposed += new EventHandler(dlg_Disposed);
                                DTSTools.ShowFormByTopMost(evtDlg, commonAction.ActionReceiver.TopMostType, Guid);
                            }
                        }
                        else if (receiverObject.StartsWith("ChangeTableProperty"))
                        {
                        }
                        //弹出某页布局中的属性值面板
                        else if (receiverObject.StartsWith("Panel."))
                        {//“Panel.DialogLay.test”
                            int indexPoint = receiverObject.IndexOf(".");
                            // The scope is everything after "Panel.", for example
                            // "DialogLay.test". It serves both as the guard key and as the
                            // SubLayPanel key.
                            string scope = receiverObject.Substring(indexPoint + 1, receiverObject.Length - indexPoint - 1);
                            if (!visiableEventDialogList.Contains(scope))
                            {
                                visiableEventDialogList.Add(scope);//已经显示此Event的Dialog
                                Dictionary<string, string> FieldValDict = new Dictionary<string, string>();//字段-值对
                                foreach (FieldMapField fmf in commonAction.ActionReceiver.FieldMap.Values)
                                {//遍历FieldMap
                                    string field = fmf.Field;
                                    string valParam = fmf.Param;//字段值的来源
                                    if (fmf.Param.StartsWith("Tree.") == true)
                                    {//来自Tree层
                                        int index = fmf.Param.IndexOf(".");
                                        if (index != -1)
                                        {
                                            string fieldName = fmf.Param.Substring(index + 1);
                                            if (nodeInfo.Msg.FieldInfoDic.ContainsKey(fieldName))
                                            {
                                                valParam = nodeInfo.Msg.FieldInfoDic[fieldName].FieldValue != null ? nodeInfo.Msg.FieldInfoDic[fieldName].FieldValue.ToString() : string.Empty;
                                            }
                                            if (fmf.Function != null)
                                            {
                                                switch (fmf.Function)
                                                {
                                                    case "GetReverseBS":
                                                        valParam = DTSTools.GetReverseBS(valParam);
                                                        break;
                                                    case "GetSameSidePriceTypeByBS":
                                                        valParam = DTSTools.GetSameSidePriceTypeByBS(valParam);
                                                        break;
                                                    case "GetReverseSidePriceTypeByBS":
                                                        valParam = DTSTools.GetReverseSidePriceTypeByBS(valParam);
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                    FieldValDict[field] = valParam;
                                }

                                string panelid = receiverObject.Substring(indexPoint + 1, receiverObject.Length - indexPoint - 1);
                                if (BaseForm.GetSystemDataHandler(Guid) != null)
                                {
                                    EventPanel evtPanel = null;
                                    evtPanel = BaseForm.GetDialogWorkSpace(Guid).SubLayPanel[panelid];
                                    evtPanel.SetFieldValues(FieldValDict);
                                    evtPanel.ShowPanel();
                                }
                                // A panel has no Disposed to release its name, so it is released
                                // once the panel is shown.
                                visiableEventDialogList.Remove(scope);
                            }
                        }
                        else if (receiverObject.StartsWith("Dialog"))
                        {
                            string scope = commonAction.ActionReceiver.ReceiverScope;
                            if (scope.StartsWith("Dialog."))
                            {
                                string wsId = scope.Split(new char[] { '.' })[1];
                                // For a guid "a◎b" and scope "Dialog.w2" the form key is "a◎w2". A
                                // guid without '◎' is used whole before the separator.
                                string formGuid = guid.Split(new char[] { '◎' })[0] + "◎" + wsId;
                                if (BaseForm.GetSystemDataHandler(Guid).ShowOneWSDialogs.ContainsKey(formGuid))
                                {
                                    DTSTools.ShowFormByTopMost(BaseForm.GetSystemDataHandler(Guid).ShowOneWSDialogs[formGuid], commonAction.ActionReceiver.TopMostType, Guid);
                                }
                                else
                                {
                                    DialogMainForm dlgForm = new DialogMainForm(formGuid);
                                    DTSTools.ShowFormByTopMost(dlgForm, commonAction.ActionReceiver.TopMostType, Guid);
                                    // New dialog forms are registered by window handle after being
                                    // shown, as in the click path.
                                    BaseForm.GetDialogWorkSpace(Guid).PopUpDialogs.Add(dlgForm.Handle, dlgForm);
                                }
                            }
                        }
                        //连接或者顺序插入监控面板
                        else if (receiverObject.StartsWith("link"))
                        {
                            Dictionary<string, string> FieldValDict = new Dictionary<string, string>();//字段-值对
                            foreach (FieldMapField fmf in commonAction.ActionReceiver.FieldMap.Values)
                            {//遍历FieldMap
                                string field = fmf.Field;
                                string valParam = fmf.Param;//字段值的来源
                                if (fmf.Param.StartsWith("Tree.") == true)
                                {//来自Tree层
                                    int index = fmf.Param.IndexOf(".");
                                    if (index != -1)
                                    {
                                        string fieldName = fmf.Param.Substring(index + 1);
                                        // Unlike the click path, a missing field here throws
                                        // KeyNotFoundException.
                                        valParam = nodeInfo.Msg.FieldInfoDic[fieldName].FieldValue != null ? nodeInfo.Msg.FieldInfoDic[fieldName].FieldValue.ToString() : string.Empty;
                                        if (fmf.Function != null)
                                        {
                                            switch (fmf.Function)
                                            {
                                                case "GetReverseBS":
                                                    valParam = DTSTools.GetReverseBS(valParam);
                                                    break;
                                                case "GetSameSidePriceTypeByBS":
                                                    valParam = DTSTools.GetSameSidePriceTypeByBS(valParam);
                                                    break;
                                                case "GetReverseSidePriceTypeByBS":
                                                    valParam = DTSTools.GetReverseSidePriceTypeByBS(valParam);
                                                    break;
                                            }
                                        }
                                    }
                                }
                                FieldValDict[field] = valParam;
                            }

                            // GetCCEPanel resolves the target as in the click path. If no control
                            // matches, the values are dropped.
                            CustomerControlEvent cce = GetCCEPanel(commonAction.ActionReceiver.ReceiverScope);
                            if (cce != null)
                            {
                                cce.SetFieldValues(FieldValDict);
                            }
                        }
                        //刷新表格
                        else if (receiverObject.ToUpper().StartsWith("REFRESHTABLE"))
                        {
                            // The whole ReceiverScope string goes to RefreshTable.
                            string receiverScope = commonAction.ActionReceiver.ReceiverScope;
                            string[] receiverScopeArry = receiverScope.Split(new char[] { '.' });
                            string dialogGuid = string.Empty;
                            string componentGuid = string.Empty;
                            if (receiverScopeArry != null && receiverScopeArry.Length == 2)
                            {
                                dialogGuid = receiverScopeArry[0];
                                componentGuid = receiverScopeArry[1];//可以指定IDDynamicDataLay
                            }

                            Dictionary<string, string> eventfield = new Dictionary<string, string>();//贯穿传输的参数,key为TreeList的Field的Name,Value==Tree中对应field的Value,或者Tree中的对应的param的Value
                            if (commonAction.ActionReceiver.FieldMap != null)
                            {
                                foreach (FieldMapField fmf in commonAction.ActionReceiver.FieldMap.Values)//遍历FieldMap
                                {
                                    string field = fmf.Field;
                                    string valParam = fmf.Param;//字段值的来源
                                    if (fmf.Param.StartsWith("Tree.") == true)
                                    {//来自Tree层
                                        int index = fmf.Param.IndexOf(".");
                                        if (index != -1)
                                        {
                                            string fieldName = fmf.Param.Substring(index + 1);
                                            valParam = nodeInfo.Msg.FieldInfoDic[fieldName].FieldValue != null ? nodeInfo.Msg.FieldInfoDic[fieldName].FieldValue.ToString() : string.Empty;
                                        }
                                    }
                                    eventfield[field] = valParam;
                                }                            
                            }

                            RefreshTable(receiverScope, eventfield);
                        }
                    }

                    //执行菜单对应的Lua脚本
                    if (commonAction.RightMenuItem.OnClick != null && commonAction.RightMenuItem.OnClick.Length > 0)
                    {
                        // The menu item's own OnClick takes precedence. The action's OnClick runs
                        // only when the item has none, so at most one script runs per menu click.
                        ProcessLuaScript(commonAction.RightMenuItem.OnClick);
                        return;
                    }
                    ProcessLuaScript(commonAction.OnClick);
                }
            }
        }

        private void dlg_Disposed(object sender, EventArgs e)
        {
            // Only dialogs opened from the menu have this handler, so only their ids are removed
            // from the list here.
            EventDialog dlg = sender as EventDialog;
            // EventPanel keeps only the part after "InEvent.", so ReceiverObject is the event id
            // that the list stores.
            visiableEventDialogList.Remove(dlg.ReceiverObject);
        }

        private void DTSTreeControl_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A right click first updates item visibility for the selected node, then shows the
            // menu. With no selection the items keep their previous visibility.
            if (e.Button == MouseButtons.Right)
            {
                //根据nodeInfo.field来确定，满足条件的RightMenus的show属性。
                if (rightMenu.Items != null && rightMenu.Items.Count > 0)
                {
                    Node node = this.SelectedNode;
                    if (node != null)
                    {
                        foreach (ToolStripItem item in rightMenu.Items)
                        {
                            // Items without a CommonAction tag, such as the CSV export and
                            // separators, are never hidden. Items whose action has no filter keep
                            // whatever visibility they had.
                            if (item.Tag != null && item.Tag is CommonAction)
                            {
                                CommonAction commonAction = item.Tag as CommonAction;
                                string filtExp = commonAction.ActionFilter;
                                if (filtExp != null && filtExp.Length > 0)
                                {
                                    NodeInfo nodeInfo = node.Tag as NodeInfo;
                                    bool flagAll = false;
                                    flagAll = GetActionFilterResult(filtExp, nodeInfo.Msg.FieldInfoDic);
                                    // Visibility is recomputed on every right click, so an item
                                    // hidden for one node reappears for a node whose message
                                    // passes.
                                    item.Visible = flagAll;
                                }
                            }
                        }
                    }
                }
                // Shown at the cursor's screen position, whether or not a node is selected.
                rightMenu.Show(MousePosition.X, MousePosition.Y);
            }
            else
            {
                // Left clicks run the single-click actions; DoClick ignores the other buttons.
                DoClick(sender, e, singleClickDic);
            }
        }

        private void DTSTreeControl_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Double clicks use the double-click bindings. DoClick again ignores every button
            // except the left.
            DoClick(sender, e, doubleClickDic);
        }

        public void SendDataToDisplay(SSMessageContainer ssMsgContainer)
        {
            // Public entry for other components to push a message. It takes the same queued path
            // as server data.
            OnSSEventMessage(ssMsgContainer);
        }

        #region 数据DS，SS获取相关
        /// <summary>
        /// -1 until RegisterSS assigns one; in SS mode no real callback matches it until then.
        /// </summary>
        private int requestID = -1; //缓存信息的登记ID

        

        /// <summary>
        /// RequestID 0 is a broadcast update and is accepted by every control.
        /// </summary>
        private bool CheckDataMatch(int callBackRequestID)
        {
            // The run mode is read from the workspace form's data handler on every call. Outside
            // SS mode every message passes.
            if (BaseForm.GetDialogWorkSpace(Guid).FormInstance.GetSystemDataHandler().StrategyRunMode == StrategyRunMode.DTSServerRunSS)
            {
                // With requestID 17, messages stamped 17 or 0 pass and one stamped 18 is ignored.
                return callBackRequestID == this.requestID || callBackRequestID == 0;//DonetStock规定Update=0
            }
            else
            {
                return true;
            }
        }
        #endregion

        #endregion
    }
}
