/*
 * Opens the strategy editor, test monitor, debug monitor and version-upgrade windows from
 * comma-separated parameter strings, and handles window messages sent by other processes. The
 * editor and monitor openers strip quotes, close the progress bar and read positional fields.
 * Missing geometry defaults to the primary screen's working area. They then show a form, report it
 * through SentMessage2BRIVIFENMainForm, record it in a locked handle list and attach
 * SubMainFormClosed. The monitors get their settings as one command-line style string, whose
 * connection part comes from ConcatConnectServerString. DefWndProc routes custom messages, and
 * WM_COPYDATA payloads are decoded under m_lock4_WMCopyData, then either handled at once or queued
 * to m_msgDispatcher.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DataAccess;
using log4net;
using LuaFrameWork;
using LuaFrameWork.SMGui.Utils;
using DataAccess.Data;
using System.Diagnostics;
using VELRITOR;
using VELRITOR.Common;
using StrategyMonitor.Server;
using TestMonitor;
using DebugMonitor;
using TestMonitor.TMGui;
using DebugMonitor.DMGui;


using Microsoft.Win32;

using AxWMPLib;
using WMPLib;
using System.Runtime.InteropServices;
using RaltaVo.Dialogs.CommonStrategy;
using System.Web;
using LuaFrameWork.SystemFile;

namespace RaltaVo
{
    public partial class MainControlBarForm : Form, IEventListener
    {
        private void OpenLuaEditor(string parameter)
        {
            // Quotes are removed before splitting, so a quoted field arrives as its bare text.
            parameter = parameter.Replace("\"", "");
            this.ProgressBarClose();
            string[] param = parameter.Split(',');
            string port_id = "";
            string str_id = "";        
            string str_name = "";
            string strategy_publicID = "";
            string str_owner = "";
            string str_model = "";
            string str_X = "0";
            string str_Y = "0";
            string str_Width = "0";
            string str_Hight = "0";

            int int_X = 0;
            int int_Y = 0;
            // Width and height default to the primary working area, so a missing or non-numeric
            // size opens the editor at (0,0) over the whole working area.
            int int_Width = Screen.PrimaryScreen.WorkingArea.Width;
            int int_Hight = Screen.PrimaryScreen.WorkingArea.Height;        
            int int_out = 0;
            string qx = "";
            // The field count selects the layout. Two fields give only the owner. Eleven fields
            // also give the portfolio id in field 10, then fall into the ten-or-more branch below.
            // Counts of 1, 4, 5, 7, 8 or 9 match no branch and keep every default.
            if (param.Length == 2)
            {
                str_owner = param[1];
            }
            if (param.Length == 11)
            {
                port_id = param[10];
            }
            // Six fields hold the owner, then X, Y, width and height. For example,
            // "e,u7,10,20,800,600" gives owner u7 at (10,20), sized 800x600. A value that fails
            // int.TryParse keeps its default.
            if (param.Length == 6)
            {
                str_owner = param[1];

                str_X = param[2];
                if (int.TryParse(str_X, out int_out))
                {
                    int_X = int_out;
                }
                str_Y = param[3];
                if (int.TryParse(str_Y, out int_out))
                {
                    int_Y = int_out;
                }
                str_Width = param[4];
                if (int.TryParse(str_Width, out int_out))
                {
                    int_Width = int_out;
                }
                str_Hight = param[5];
                if (int.TryParse(str_Hight, out int_out))
                {
                    int_Hight = int_out;
                }
            }
            else if (param.Length == 3)
            {
                str_owner = param[1];
                qx = param[2];          
            }
            else if (param.Length >= 10)
            {
                str_id = param[1];//策略编号
                str_name = param[2];//策略名称
                strategy_publicID = param[3];//发布编号
                str_model = param[4];
                str_owner = param[5];
                str_X = param[6];
                if (int.TryParse(str_X, out int_out))
                {
                    int_X = int_out;
                }
                str_Y = param[7];
                if (int.TryParse(str_Y, out int_out))
                {
                    int_Y = int_out;
                }
                str_Width = param[8];
                if (int.TryParse(str_Width, out int_out))
                {
                    int_Width = int_out;
                }
                str_Hight = param[9];
                if (int.TryParse(str_Hight, out int_out))
                {
                    int_Hight = int_out;
                }

                DTSStrategyListTableAccess dtsStrategyListTableAccess = new DTSStrategyListTableAccess();
                // Single quotes in the id are doubled before it goes into the SQL literal. Only
                // the first row is read below.
                DataTable strategyDataTable = dtsStrategyListTableAccess.QueryTableSyncDBData_ByClient(LuaFrameWork.CallBackClass.ClientSession, string.Format(@" select l.StrategyID,l.StrategyName,l.Description,l.StrategyCategory,l.UserID,l.PublicType , l.IsCharge,l.ChargeDescription,l.PublicVersionID,'0' as ReleaseNo from dbo.DTSStrategyListTable l  where l.StrategyID = '{0}'", str_id.Replace("'", "''")));

                if (strategyDataTable.Rows.Count == 0)
                {
                    MessageBox.Show(string.Format("没有找到策略编号为:'{0}'的策略!", str_id),
                                    LuaFrameWork.CommonClass.DtsMsgTitle,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    CheckCloseMainControlBarForm();
                    return;
                }
                else
                {
                    if (strategyDataTable.Rows[0]["UserID"].ToString() != str_owner)
                    {
                        log.InfoFormat("Can not open other users' strategies SID:{0} ,SName :{1} UID:{2} OwnerID:{3}",
                            str_id, str_name, str_owner, strategyDataTable.Rows[0]["UserID"]);
                        MessageBox.Show("不能修改其他用户的策略!",
                                   LuaFrameWork.CommonClass.DtsMsgTitle,
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Warning);
                        CheckCloseMainControlBarForm();
                        return;
                    }
                    // The stored name replaces the one passed in field 2. If the stored name is
                    // empty, the code below treats the id as a function rather than a strategy.
                    str_name = strategyDataTable.Rows[0]["StrategyName"].ToString();
                }
                // A thrown error from the studio command is logged and treated like an empty
                // reply.
                string password = String.Empty;
                try
                {
                    password = VELRITOR.Common.SM_As_Client.GetInstance().Server_Studio.ExecuteStudioCommand(LuaFrameWork.CallBackClass.SystemID,
                      "ConfirmStrategyPSVPassword", new string[] { port_id, str_id, strategy_publicID, str_name, "" });
                }
                catch (Exception err)
                {
                    log.Error("ConfirmStrategyPSVPassword error.", err);
                    password = String.Empty;
                }
                // Only a reply equal to "true", ignoring case, continues. Any other reply returns
                // silently, without calling CheckCloseMainControlBarForm, unlike the two lookup
                // failures above.
                if (password.ToLower() != "true")
                {
                    return;
                }
            }

            // A new editor is built only when none exists or the last one was disposed. Otherwise
            // the open editor is reused.
            if (luaMainForm == null || luaMainForm.IsDisposed)
            {
                luaMainForm = new LuaEditor.LuaMainForm();

                // The Open notice carries m_StrategyGUID and the public id, and is sent before the
                // editor's properties are set.
                SentMessage2BRIVIFENMainForm(luaMainForm, "Open", m_StrategyGUID, strategy_publicID);
                // With an id the editor runs in Model 1. A blank name points FunctionName and
                // FunctionOwnerID at the id instead of naming a strategy.
                if (str_id != "")
                {
                    luaMainForm.StrategyID = str_id;
                    luaMainForm.PortfolioID = port_id;
                    luaMainForm.StrategyName = str_name;
                    if (str_name == "")
                    {
                        luaMainForm.FunctionName = str_id;
                        luaMainForm.FunctionOwnerID = str_owner;
                    }                    
                    // Every "_1" and "_2" substring is removed, so "V20_1" becomes "V20".
                    luaMainForm.VersionID = strategy_publicID.Replace("_1","").Replace("_2","");//把前缀去掉
                    luaMainForm.PublicType = str_model;//PublicType
                    luaMainForm.StrategyOwnerID = str_owner;
                    luaMainForm.Location = new Point(int_X, int_Y);
                    luaMainForm.Size = new Size(int_Width, int_Hight);
                    luaMainForm.Model = 1;

                }
                else
                {
                    // Without an id, Model 0 opens an empty editor with only position, size and
                    // owner set.
                    luaMainForm.Model = 0;
                    luaMainForm.Location = new Point(int_X, int_Y);
                    luaMainForm.Size = new Size(int_Width, int_Hight);
                    luaMainForm.StrategyOwnerID = str_owner;
                }
            }
            else
            {
                //已打开这个功能,直接设置为当前功能
                if (str_id != "")
                {
                    if (str_name == "")
                    {
                        luaMainForm.FunctionOwnerID = str_owner;
                        luaMainForm.OpenFunctionWithClient("",str_id, strategy_publicID, "", str_id, "", "");
                    }
                    else
                    {
                        luaMainForm.StrategyOwnerID = str_owner;
                        luaMainForm.OpenFunctionWithClient("", str_id, strategy_publicID, "", "", str_name, "");
                    }
                }
            }
            luaMainForm.Show();
            BringFormTop(luaMainForm.Handle);

            // ToUpper makes the match case-insensitive. On a match, the menu handler is called
            // directly with null sender and arguments.
            if (qx.ToUpper() == "FINDFUNTION")
            {
                luaMainForm.openFunctionToolStripMenuItem_Click(null, null);
            }

            // SubMainFormClosed is attached on every call, including when the editor was reused.
            luaMainForm.FormClosed += new FormClosedEventHandler(SubMainFormClosed);
            // The map is keyed by window handle, so the indexer overwrites the entry for a reused
            // editor rather than failing on a duplicate key.
            lock (m_luaHandlerList)
            {
                m_luaHandlerList[luaMainForm.Handle] = luaMainForm;
            }
        }

        private void OpenTM(string parameter)
        {
            parameter = parameter.Replace("\"", "");

            this.ProgressBarClose();

            string[] param = parameter.Split(',');
            string port_id = "";
            string str_id = "";
            string strategyName = "";
            string StrategyPublicID = "";
            // The owner defaults to the logged-in user, so when field 6 is absent,
            // ConcatConnectServerString uses OwnerName with no table lookup.
            string str_owner = LuaFrameWork.CallBackClass.OwnerID;
            string str_X = "";
            int int_out = 0;
            int int_X = 0;
            int int_Y = 0;
            int int_Width = Screen.PrimaryScreen.WorkingArea.Width;
            int int_Hight = Screen.PrimaryScreen.WorkingArea.Height;
            // Each field is optional and read by position: 1 portfolio, 2 strategy id, 3 name, 5
            // public id, 6 owner, 7 to 10 X, Y, width and height. Fields 0 and 4 are not read
            // here.
            if (param.Length > 1)
            {
                port_id = param[1];
            }
            if (param.Length > 2)
            {
                str_id = param[2];
            }
            if (param.Length > 3)
            {
                strategyName = param[3];
            }
            if (param.Length > 5)
            {
                StrategyPublicID = param[5];
            }
            if (param.Length > 6)
            {
                str_owner = param[6];
            }
            if (param.Length > 7)
            {
                str_X = param[7];
                if (int.TryParse(str_X, out int_out))
                {
                    int_X = int_out;
                }
            }
            if (param.Length > 8)
            {
                str_X = param[8];
                if (int.TryParse(str_X, out int_out))
                {
                    int_Y = int_out;
                }
            }
            if (param.Length > 9)
            {
                str_X = param[9];
                if (int.TryParse(str_X, out int_out))
                {
                    int_Width = int_out;
                }
            }
            if (param.Length > 10)
            {
                str_X = param[10];
                if (int.TryParse(str_X, out int_out))
                {
                    int_Hight = int_out;
                }
            }

            // When CheckIsInScreen returns true, the parsed geometry is dropped and the monitor
            // opens at (0,0) over the primary working area.
            var isNotInscreen = CheckIsInScreen(int_X, int_Y, int_Width, int_Hight);
            if (isNotInscreen)
            {
                int_X = 0;
                int_Y = 0;
                int_Width = Screen.PrimaryScreen.WorkingArea.Width;
                int_Hight = Screen.PrimaryScreen.WorkingArea.Height;
            }
            string mconnectServerString = ConcatConnectServerString(str_owner);
            // For example, portfolio P1, name S1, public id V2 and id 42 at 0,0,1280,720 append "
            // -p P1 -s S1 -v V2 -m 42 -Encrypt 1  -x 0 -y 0 -w 1280 -h 720" after the connection
            // part.
            mconnectServerString += string.Format(" -p {0} -s {1} -v {2} -m {3} -Encrypt 1  -x {4} -y {5} -w {6} -h {7}",
                    port_id, strategyName, StrategyPublicID, str_id,
                    int_X, int_Y, int_Width, int_Hight);
            Form mainFrm = TestMonitorHandler.GetInstance().ShowMainForm(mconnectServerString);
            // The Open notice is sent before mainFrm is checked for null.
            SentMessage2BRIVIFENMainForm(mainFrm, "Open", m_StrategyGUID, StrategyPublicID);
            // A null form from ShowMainForm ends the method through CheckCloseMainControlBarForm.
            if (mainFrm == null)
            {
                CheckCloseMainControlBarForm();
                return;
            }
            else
            {
                lock (m_tmHandlerList)
                {
                    // Only a TestMonitorFrm is recorded in m_tmHandlerList. Any returned form
                    // still gets SubMainFormClosed attached.
                    if (mainFrm is TestMonitorFrm)
                    {
                        m_tmHandlerList.Add(mainFrm.Handle, mainFrm as TestMonitorFrm);
                    }
                }
                mainFrm.FormClosed += new FormClosedEventHandler(SubMainFormClosed);
            }
        }

        private void OpenDM(string parameter)
        {
            parameter = parameter.Replace("\"", "");

            this.ProgressBarClose();

            string[] param = parameter.Split(',');
            string port_id = "";
            string str_id = "";
            string strategyName = "";
            string publicType = "";
            string StrategyPublicID = "";
            string str_owner = LuaFrameWork.CallBackClass.OwnerID;
            string str_IsCharge = "";
            string str_X = "";
            int int_out = 0;
            int int_X = 0;
            int int_Y = 0;
            int int_Width = Screen.PrimaryScreen.WorkingArea.Width;
            int int_Hight = Screen.PrimaryScreen.WorkingArea.Height;

            string str_clientMode = ""; //DM的启动模式
            // Unlike OpenTM, field 0 is read as the client mode and field 4 as the PublicType.
            // Field 7 is the charge flag and fields 8 to 11 are the geometry. For example,
            // "R,P1,42,S1,2,V2,u7,0,10,20,800,600" opens id 42 for u7 at (10,20), sized 800x600,
            // with -clientMode R.
            if (param.Length > 0)
            {
                str_clientMode = param[0];
            }

            if (param.Length > 1)
            {
                port_id = param[1];
            }
            if (param.Length > 2)
            {
                str_id = param[2];
            }
            if (param.Length > 3)
            {
                strategyName = param[3];
            }
            if (param.Length > 4)
            {
                publicType = param[4];
            }
            if (param.Length > 5)
            {
                StrategyPublicID = param[5];
            }
            if (param.Length > 6)
            {
                str_owner = param[6];
            }
            if (param.Length > 7)
            {
                str_IsCharge = param[7];
            }
            if (param.Length > 8)
            {
                str_X = param[8];
                if (int.TryParse(str_X, out int_out))
                {
                    int_X = int_out;
                }
            }
            if (param.Length > 9)
            {
                str_X = param[9];
                if (int.TryParse(str_X, out int_out))
                {
                    int_Y = int_out;
                }
            }
            if (param.Length > 10)
            {
                str_X = param[10];
                if (int.TryParse(str_X, out int_out))
                {
                    int_Width = int_out;
                }
            }
            if (param.Length > 11)
            {
                str_X = param[11];
                if (int.TryParse(str_X, out int_out))
                {
                    int_Hight = int_out;
                }
            }

            var isNotInscreen = CheckIsInScreen(int_X, int_Y, int_Width, int_Hight);
            if (isNotInscreen)
            {
                int_X = 0;
                int_Y = 0;
                int_Width = Screen.PrimaryScreen.WorkingArea.Width;
                int_Hight = Screen.PrimaryScreen.WorkingArea.Height;
            }

            var mconnectServerString = ConcatConnectServerString(str_owner);
            mconnectServerString += string.Format(" -p {0} -s {1} -v {2} -m {3} -n {4} -Encrypt 1  -IsCharge {5} -x {6} -y {7} -w {8} -h {9} -clientMode {10}",
                    port_id, strategyName, StrategyPublicID, str_id, publicType, str_IsCharge,
                    int_X, int_Y, int_Width, int_Hight, str_clientMode);
            Form mainFrm = DebugMonitorHandler.GetInstance().ShowMainForm(mconnectServerString);
            // This notice carries strategyName where the other openers pass m_StrategyGUID.
            SentMessage2BRIVIFENMainForm(mainFrm, "Open", strategyName, StrategyPublicID);
            if (mainFrm == null)
            {
                CheckCloseMainControlBarForm();
                return;
            }
            else
            {
                lock (m_dmHandlerList)
                {
                    if (mainFrm is DebugMonitorFrm)
                    {
                        m_dmHandlerList.Add(mainFrm.Handle, mainFrm as DebugMonitorFrm);
                    }
                }
                mainFrm.FormClosed += new FormClosedEventHandler(SubMainFormClosed);
            }
            // mainFrm cannot be null here, because the null case returned above. The debug monitor
            // is raised to the top, which OpenTM does not do.
            BringFormTop(mainFrm.Handle);
        }

        private void OpenUpgradePSV(string parameter)
        {
            this.ProgressBarClose();
            string[] param = parameter.Split(',');
            string PortfolioID = "";
            string StrategyID = "";
            string VersionID = "";
            // The ids are filled only when there are exactly four comma-separated fields. Any
            // other count opens the dialog with all three empty. Quotes are not stripped here.
            if (param.Length == 4)
            {
                PortfolioID = param[0];
                StrategyID = param[1];
                VersionID = param[2];
            }

            RaltaVo.Dialogs.ChangePSVVersionDialog _ChangePSVVersionDialog = new Dialogs.ChangePSVVersionDialog();
            _ChangePSVVersionDialog.PortfolioID = PortfolioID;
            _ChangePSVVersionDialog.StrategyID = StrategyID;
            _ChangePSVVersionDialog.VersionID = VersionID;
            // The dialog is made topmost and added to m_ChangePSVVersionDialogList under its lock
            // before it is shown.
            _ChangePSVVersionDialog.TopMost = true;
            lock (m_ChangePSVVersionDialogList)
            {
                m_ChangePSVVersionDialogList.Add(_ChangePSVVersionDialog);
            }

            SentMessage2BRIVIFENMainForm(_ChangePSVVersionDialog, "Open", m_StrategyGUID, VersionID);
            // ShowDialog blocks until the dialog closes. UpgradeSuccess is sent only on
            // DialogResult.OK, while CheckCloseMainControlBarForm runs either way.
            if (_ChangePSVVersionDialog.ShowDialog() == DialogResult.OK)
            {
                //通知主界面升级成功
                SentMessage2BRIVIFENMainForm(this, "UpgradeSuccess", m_StrategyGUID, VersionID);
            }
            CheckCloseMainControlBarForm();
        }


        /// <summary>
        /// init user table
        /// </summary>
        private void InitUserTable()
        {
            UserTableAccess _UserTableAccess = new UserTableAccess();
            // The result is cached in m_userTable. ConcatConnectServerString calls this only while
            // that table is still null, so the query runs once until the field is cleared.
            m_userTable = _UserTableAccess.QueryCommonTableSyncDBLib(LuaFrameWork.CallBackClass.ClientSession, "Select UserID,UserName from dbo.UserTable order by UserID ASC", "_UserTable", null);
        }

        /// <summary>
        /// 拼接连接服务器参数
        /// </summary>
        /// <returns></returns>
        private string ConcatConnectServerString(string userID)
        {
            // The logged-in user's name and type are the defaults. A different userID replaces
            // only the name, looked up in the cached user table. An id missing from the table
            // keeps the logged-in name, and the type always stays the logged-in one.
            string mOwnerName = LuaFrameWork.CallBackClass.OwnerName;
            string optypestr = LuaFrameWork.CallBackClass.OwnerType;

            if (LuaFrameWork.CallBackClass.OwnerID != userID)
            {
                if (m_userTable == null)
                {
                    InitUserTable();
                }
                DataRow[] _userRow = m_userTable.Select(string.Format("UserID='{0}'", userID));
                if (_userRow.Length > 0)
                {
                    mOwnerName = _userRow[0]["UserName"].ToString().Trim();
                }
            }

            // The values are joined with spaces and no quoting, so spaces in the owner's name are
            // replaced with '◎' to keep it one argument. The monitor swaps them back.
            string s_localIPString = @" -a "
                                + LuaFrameWork.CallBackClass.MainControlFormHanlde.ToString()
                                + @" -i " + LuaFrameWork.CallBackClass.HostIp
                                + @" -t " + LuaFrameWork.CallBackClass.HostPort
                                + @" -u " + userID
                                + @" -b " + mOwnerName.Replace(' ', '◎')
                                + @" -c " + LuaFrameWork.CallBackClass.SCSGUIEDIT_CALP_SUBJECT
                                + @" -d " + LuaFrameWork.CallBackClass.SCSMONITOR_CALP_SUBJECT
                                + @" -ssl " + LuaFrameWork.CallBackClass.SCSSSL_CALP_SUBJECT
                                + @" -ut " + optypestr
                                + @" -LoginSeq " + LuaFrameWork.CallBackClass.LoginSequence;
            return s_localIPString;
        }


        protected override void DefWndProc(ref Message m)
        {
            // Each handled message still reaches base.DefWndProc after its handler.
            switch (m.Msg)
            {
                case MethodFormCppDll.MainFormConnectState:
                    SetConnectionStates();
                    break;
                case MethodFormCppDll.MainFormlmStatus:
                    SetImStates();
                    break;
                case MethodFormCppDll.MainFormQutoStatus:
                    SetQutoStates();
                    break;
                // This runs on the window's thread, and ReceiveUpgradeFormMsg may block it while
                // waiting for its lock.
                case CommonClass.WM_COPYDATA:
                    ReceiveUpgradeFormMsg(m);
                    break;
                case MethodFormCppDll.ServerTime:
                    SetServerTime(CallBackClass.ServerDateTime);
                    break;
                case MethodFormCppDll.WM_UNLOCKFORM:
                    // The unlocked flag is set before UnLockScrean runs.
                    LuaFrameWork.CallBackClass.ScreenIsUnLocked = true;
                    UnLockScrean();
                    break;
                case 19://锁定屏幕
                    ShowUnLockDialog();
                    break;
                case 1056://解除锁定弹让时间
                    LuaFrameWork.CallBackClass.HideFormTime = LuaFrameWork.CallBackClass.HideFormMaxTime;
                    m_screanIsLocked = false;
                    break; 
                case MethodFormCppDll.CLOSECONTROLBAR:
                    // Close runs on this thread, and the message then still goes to
                    // base.DefWndProc.
                    this.Close();//被踢了
                    break;
                case 1072:
                    break;
                default:
                    break;
            }
            base.DefWndProc(ref m);
        }

        public void UserKickOut(SSMessageContainer ssMsgContainer)
        {
            // Kicks are acted on only when EnableUserKick is "1" and IsuserLB is 1. Otherwise the
            // message is ignored.
            if (LuaFrameWork.CallBackClass.EnableUserKick == "1" && LuaFrameWork.CallBackClass.IsuserLB == 1)
            {
                // A message whose LoginSequence differs from this client's is ignored. If this
                // client has no LoginSequence, the kick always goes ahead.
                if (ssMsgContainer.FieldInfoDic["LoginSequence"].FieldValue.ToString() != LuaFrameWork.CallBackClass.LoginSequence&& !string.IsNullOrEmpty(LuaFrameWork.CallBackClass.LoginSequence))
                {
                    //不在同一个客户端登录,不用踢
                    return;
                }
                // The steps run in this order: set the flag, notify the main form, send the
                // log-out, call the two control functions with zero arguments, then tell the user.
                m_IsTickOutUser = true;
                SentMessage2BRIVIFENMainForm(this, "UserKickOut", m_StrategyGUID, m_strategyVersion);
                SendUserLogOutMsg();
                MethodFormCppDll.controlGUISCS(0, "", 0);
                MethodFormCppDll.controlSSLSCS(0, "", 0);
                // The configured text is used when present. An empty or missing value falls back
                // to the built-in text.
                string kickOutMsg = CommonClass.GetCommonConfigMsg("KickOutMessage");
                if (string.IsNullOrEmpty(kickOutMsg))
                {
                    kickOutMsg = "很报歉，该账号已被强制下线，如有问题请联系券商管理员!";
                }
                MessageBox.Show(kickOutMsg,
                                        CommonClass.DtsMsgTitle,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                // Both flags are cleared just before Close, so anything Close triggers reads them
                // as false.
                m_isNeedSaveLayout =false;
                m_isNeedStopSS = false;
                Close();
            }
        }

        /// <summary>
        /// Decodes a WM_COPYDATA message into an index and a comma-split parameter list. It handles
        /// short cases inline and queues the rest to m_msgDispatcher, all while holding
        /// m_lock4_WMCopyData.
        /// </summary>
        private void ReceiveUpgradeFormMsg(Message m)
        {
            string str_params = string.Empty;

            int index = -1;
            bool isLock = false;
            int lockWaitCount = 0;
            // One TryEnter waits up to 1 s, then up to 12 retries follow, each after a 200 ms
            // sleep. That is 13 attempts and about 15.4 s of blocking at most before the message
            // is dropped with an error log.
            isLock = Monitor.TryEnter(m_lock4_WMCopyData, 1000);
            for (lockWaitCount = 0; !isLock && lockWaitCount < 12; lockWaitCount++)
            {
                Thread.Sleep(200);
                isLock = Monitor.TryEnter(m_lock4_WMCopyData, 1000);
            }
            if (!isLock)
            {
                log.Error("WM_CopyData can not handle!!!");
                return;
            }
            try
            {
                MethodFormCppDll.COPYDATASTRUCT cd = new MethodFormCppDll.COPYDATASTRUCT();
                // LParam points to a COPYDATASTRUCT. dwData carries the index and lpData a UTF-16
                // string.
                cd = (MethodFormCppDll.COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(MethodFormCppDll.COPYDATASTRUCT));
                if (cd.cbData > 0)
                {
                    // cbData counts bytes and each UTF-16 char takes two, so 20 bytes give 10
                    // characters. The string, read up to its terminator, is cut to that length or
                    // kept whole if shorter. With cbData of 0, the parameters stay empty.
                    var length = cd.cbData / 2;
                    var received = Marshal.PtrToStringUni(cd.lpData);
                    str_params = received.Substring(0, Math.Min(length, received.Length));
                }
                index = (int)cd.dwData;
                if (CallBackClass.IsNeedLogs)
                {
                    log.InfoFormat("index :{0} parameters:{1}", index, str_params);
                }

                // Split always yields at least one element, so param[0] exists. It becomes
                // pRenderHandle only if it parses as an int; otherwise the handle stays
                // IntPtr.Zero.
                string[] param = str_params.Split(',');
                IntPtr pRenderHandle = IntPtr.Zero;
                if (param.Length > 0)
                {
                    int int_temp = 0;
                    if (int.TryParse(param[0], out int_temp))
                    {
                        pRenderHandle = new IntPtr(int_temp);
                    }
                }
                switch (index)
                {
                    case 4: //打开成功
                        {
                            if (param.Length > 1)
                            {
                                // A message with only a handle field adds nothing to m_layoutList.
                                m_layoutList.Add(param[1]);
                            }
                        }
                        break;
                    case 8:   //用户需要查询策略服务器的连接状态
                        {
                            // Only a message whose second field is "BRIVIFENHandle" stores the
                            // handle and sends Open to it. BeginInvoke defers
                            // RemoveIDCSCheckedInvestor until after this handler returns and the
                            // lock is released.
                            if (param.Length >= 2 && param[1] == "BRIVIFENHandle")
                            {
                                LuaFrameWork.CallBackClass.BRIVIFENMainFormHandle = pRenderHandle;
                                log.DebugFormat("CallBackClass.BRIVIFENMainFormHandle:{0}", LuaFrameWork.CallBackClass.BRIVIFENMainFormHandle);
                                SentMessage2BRIVIFENMainForm(LuaFrameWork.CallBackClass.BRIVIFENMainFormHandle, this, "Open", m_StrategyGUID, m_strategyVersion);
                                this.BeginInvoke((EventHandler)((sender, args) =>
                                {
                                    RemoveIDCSCheckedInvestor();
                                }));
                            }
                            else
                            {
                                log.DebugFormat("index msg 8, msg:{0}", str_params);
                            }
                        }
                        break;
                    case 10: //StrategyStudio query connection state
                        // ConnectIPCStudio runs before the stored studio handle is replaced, even
                        // when pRenderHandle is zero.
                        ConnectIPCStudio();
                        CallBackClass.StrategyStudioMainFormHandle = pRenderHandle;

                        log.InfoFormat("update StrategyStudioMainFormHandle:{0}", pRenderHandle);

                        break;
                    case 11:
                        ConnectIPCStudio();
                        log.Info("receive 11, send checked InvestorID");
                        // The checked investor list is pruned before m_CheckedInvestorIDs is sent
                        // to the studio.
                        RemoveIDCSCheckedInvestor();
                        SendStrategyStudioInvestors(m_CheckedInvestorIDs);

                        break;
                    // Indexes 41 and 47 are handled the same way, building details for "TM".
                    case 41:
                        constructDetail(param, "TM");
                        break;
                    case 47:
                        constructDetail(param, "TM");
                        break;
                    case 59:
                        // The dialog reference is cleared and the web strategy list menu item is
                        // enabled again.
                        m_commonStrategyDialog = null;
                        this.ToolStripMenuItemWebStrategyList.Enabled = true;
                        break;
                    case 60:
                        m_webTMDialog = null;
                        break;
                    case 70:
                        log.InfoFormat("StrategyStudio closed message, parameters:{0}",str_params);
                        CloseMeByStrategyStudio(str_params, ActionSource.StrategyStudio);
                        break;
                    // These indexes are queued with the raw string and split fields instead of
                    // being handled inside the lock. 9 and 1003 also call ConnectIPCStudio first.
                    case 9:
                    case 1003:
                        ConnectIPCStudio();
                        m_msgDispatcher.MsgDataEnqueue(index, str_params, param);
                        break;
                    case 2000:
                        ConnectIPCStudio();
                        break;
                    case 80:
                        // Index 80 is ignored unless TestOrProduction is "2", a handle was parsed
                        // and m_IsIDCSEnvironmet is false. These early returns still release the
                        // lock in finally.
                        if (CallBackClass.TestOrProduction != "2" || pRenderHandle == IntPtr.Zero || m_IsIDCSEnvironmet)
                        {
                            return;
                        }
                        if (param.Length >= 3 && param[1] == "GetCheckedInvestorID")
                        {
                            // A request whose third field equals this process's id is ignored, so
                            // a process never answers its own request.
                            if (Process.GetCurrentProcess().Id.ToString() == param[2])
                            {
                                return;
                            }
                            SendInvestorInfo2IDCS(pRenderHandle);
                        }
                        break;
                    case 81:
                        GetDTSEnvInfo(str_params);
                        break;
                    case 1000:
                        ConnectIPCStudio();
                        // 1000 and 1004 reply to the handle parsed from field 0.
                        SendMsg2UpgradeForm(pRenderHandle);
                        break;
                    case 1004:
                        SendClientModeMsg2UpgradeForm(pRenderHandle);
                        break;
                    case 1002:
                    case 1009:
                    case 1010:
                    case 1011:
                    case 1012:
                        m_msgDispatcher.MsgDataEnqueue(index, str_params, param);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and the message dropped. The lock is always held at this
                // point, because a failed acquisition returned before the try.
                log.Error(ex);
            }
            finally
            {
                Monitor.Exit(m_lock4_WMCopyData);
            }
        }

        /// <summary>
        /// Handles a queued message body by its index, on whatever thread calls it. Indexes with no
        /// case are ignored.
        /// </summary>
        private void ProcessWMCopyDataAsync(WMMsgDataBody msg)
        {
            int api_index = msg.index;
            switch (api_index)
            {
                case 9://校验是否过期
                    {
                        // Runs only when a web service URL is set. An open investor check window,
                        // or a studio login in progress, is brought forward instead of opening
                        // another.
                        if (m_WebServiceURL != "")
                        {
                            if (IsWindow(LuaFrameWork.CallBackClass.InvestorIDCheckFormHandle) || m_isStrategyStudioLogging)
                            {
                                log.Info("当前资金账号认证界面已打开");
                                SetForegroundWindow(LuaFrameWork.CallBackClass.InvestorIDCheckFormHandle);
                                return;

                            }
                            // Login and agreement are needed only when NeedLogin or m_InvestorForm
                            // is "1" and neither light-trade nor studio is logged in. A failed
                            // login or a rejected agreement returns before
                            // StrategyStudioLoginStatus is set.
                            if (LuaFrameWork.CallBackClass.NeedLogin == "1"
                                || m_InvestorForm == "1")
                            {
                                if (!LuaFrameWork.CallBackClass.LightTradeLoginStatus
                                    && !LuaFrameWork.CallBackClass.StrategyStudioLoginStatus)
                                {
                                    if (LuaFrameWork.CallBackClass.NeedLogin == "1")
                                    {
                                        m_isLoginSuccess = Login(false, false);
                                        if (!m_isLoginSuccess)
                                        {
                                            return;
                                        }
                                    }
                                    if (m_isShowAgreement == "1")
                                    {
                                        if (!ShowAgreement())
                                        {
                                            return;
                                        }
                                    }
                                    //通知主控菜单，颜色变为登录成功
                                    SentMessage2BRIVIFENMainForm(this, "Login_success," + m_dtsSystemID, m_StrategyGUID, m_strategyVersion);
                                }
                            }

                            // Set before the check form opens, so a later index 9 skips the login
                            // block above.
                            LuaFrameWork.CallBackClass.StrategyStudioLoginStatus = true;


                            string functionName = "Edit";
                            log.InfoFormat("MainControlBarForm CallBackClass.OwnerType : {0},m_WebServiceURL:{1}",
                                LuaFrameWork.CallBackClass.OwnerType, m_WebServiceURL);

                            // The check form receives the function "Edit", this form, the web
                            // service URL and the logged-in id and type.
                            object[] parameters = { functionName, this, m_WebServiceURL, LuaFrameWork.CallBackClass.OwnerID, LuaFrameWork.CallBackClass.OwnerType };
                            ShowCheckInvestorForm(ActionSource.StrategyStudio, parameters);

                        }
                        break;
                    }
                case 1002://前置窗口
                    BringFormTop(this.Handle);
                    break;
                case 1003://资金账号切换
                    DoSM4StrategyStudio(msg.str_params);
                    break;
                case 1009:// (1009)BRIVIFEN 账号切换后，弹出的提示框
                        // Field 0 holds the new account. The text names the previous account only
                        // when BRIVIFENUserID is set. After the user confirms, this form closes.
                        string pMsg = "";

                        if (string.IsNullOrEmpty(LuaFrameWork.CallBackClass.BRIVIFENUserID))
                        {
                            pMsg = string.Format("当前Fabrikam账号切换为  {0}。", msg.param_array[0]);
                        }
                        else
                        {
                            pMsg = string.Format("当前Fabrikam账号由 {0} 切换为  {1}。", LuaFrameWork.CallBackClass.BRIVIFENUserID, msg.param_array[0]);
                        }

                        BringFormTop(this.Handle);

                        MessageBox.Show(pMsg, LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        log.Info(pMsg);
                        Close();

                    break;
                case 1010:// 在弹窗确认之后，锁定屏幕，避免再次触动界面导致提示信息不断弹出。
                    LockScrean();
                    break;
                case 1011:// 只显示解锁窗口
                    ShowUnLockDialog();
                    break;
                case 1012://打开通用策略弹窗
                    // Field 1 is read, so the queued string must hold at least two fields.
                    GetSendOrderStrategyList(msg.param_array[1]);
                    break;
            }
        }
    }
}
