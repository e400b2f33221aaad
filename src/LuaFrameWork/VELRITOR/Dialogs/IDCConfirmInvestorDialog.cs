/*
 * Shows the fund accounts the current owner can trade with and drives their authentication and
 * optional fund sync before the caller continues. On load it reads the last sync times from the
 * registry and builds account-type and counter-party titles from web settings. It then asks every
 * running environment window, via WM_COPYDATA, which accounts it has already authenticated, and
 * merges those replies with a local ClientTable query into grid rows. OK or Sync sends one
 * InputTradingPassword event per account that still needs authentication; replies arrive in
 * DoSSEventMessage, and sync results arrive through RefreshInvestor. State is shared through the
 * row Tags and the locked global CallBackClass.InvestorsLoginCheckedList, while two timers drive a
 * 30-second timeout and the status-text animation.
 */
using log4net;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using LuaFrameWork;
using StrategyMonitor.SMGui.Common;
namespace VELRITOR.Dialogs
{
    using DataGridViewDisableButtonColumn = StrategyStudio.Dialogs.DataGridViewDisableButtonColumn;
    using DataGridViewDisableButtonCell = StrategyStudio.Dialogs.DataGridViewDisableButtonCell;
    /// <summary>
    /// This dialog is used for showing investor login status.
    /// </summary>
    public partial class IDCConfirmInvestorDialog : LuaFrameWork.BaseParentForm, StrategyMonitor.Server.IEventListener
    {
        /// <summary>
        /// GetSystemMetrics indexes for the caption height and the dialog frame width; the
        /// constructor reads both once so the popup can be placed in screen coordinates under a
        /// grid cell.
        /// </summary>
        public const int SM_CYCAPTION = 4;
        public const int SM_CYDLGFRAME = 8;
        /// <summary>
        /// Standard Windows message number for WM_COPYDATA (0x4A); DefWndProc intercepts it and
        /// SendGetCheckedInvestorsInfo sends it.
        /// </summary>
        private const int WM_COPYDATA = 74;
        /// <summary>
        /// Value placed in COPYDATASTRUCT.dwData when asking other environment windows for their
        /// authenticated accounts.
        /// </summary>
        private const int MSG_TYPE_GET_INVESTORS_CHECKED_INFO = 80;
        /// <summary>
        /// The only dwData value ReceiveVELRITORFormMsg acts on; its payload is parsed by
        /// GetDTSEnvInfo, and any other value is ignored.
        /// </summary>
        private const int MSG_TYPE_SEND_INVESTORNAME_SUCCESS = 81;
        [DllImport("user32")]
        public static extern int GetSystemMetrics(int nIndex);
        /// <summary>
        /// Created in the Load handler just before LoadInvestorList uses it, so it is null until
        /// the form has loaded.
        /// </summary>
        private DataAccess.Data.ClientTableAccess m_ClientTableAccess;
        protected readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private string m_StrPicIsCheckIcon =
 "iVBORw0KGgoAAAANSUhEUgAAABMAAAAUCAIAAADgN5EjAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAAGlSURBVDhPnVLPi0FRGL3/lJKF2LCwscBi/M6vUrKVsqAokYWdHUpjgSiaiawUsiJJbCytB+89wsyc3p3xa94w805ncd/tnPud7/se+RAL8s5jOBw2m81XHjiMx2N6fweElvT7/QqF4omHXC4PBoMPo3w5nU5nPp/nOG6/32cyGTz0D2elUqHqdDrtcrn+6nQ4HNlslmGYXC4nk8nUarVer9fpdBqNxu12C75y7lOpVKJJqVQaCoUWi8VsNpvP5wii1WrvOUejUbvd7vV6Xq83kUicpNPpFMWFnbtrxGKxSCRykk4mE4PBcKOhn4S9RjgcjsfjcC6XSwxcIpFgBB6PB91ibD6fbzAYUAfZXiMajWKxgUDAbDarVKparVYsFp95FAoFzAKdUwdhud0lO51OKpVKJpNo+OduUL9UKlE9YditIFutlsViORwOp56Px6PNZkNNqicbhhMkciLwpRNn6qT6X53VatVut9/sA2nL5fIDJ2riT6rX6y/faDQauDnXXG9YQfb7fWQzGo0mkwmxARysVmu326V6sloz4kjeVhtxFO/8BO5kwckAEUZ4AAAAAElFTkSuQmCC";
        /// <summary>
        /// Maps (account type code, type title) to a list of (counter-party code, channel title)
        /// pairs. GetInvestorIDConfig fills it once during Load, and both AddInvestor and
        /// GetDTSEnvInfo read it to turn raw codes into display titles. A lookup matches on the
        /// type code only, so the first key with that code wins.
        /// </summary>
        private Dictionary<KeyValuePair<string, string>, List<KeyValuePair<string, string>>> m_InvestorConfigDic = new Dictionary<KeyValuePair<string, string>, List<KeyValuePair<string, string>>>();
        private Image m_ImgIsCheckIcon;
        /// <summary>
        /// The single account-picker popup. Its Tag holds the DataGridViewDisableButtonCell it was
        /// opened for, and every handler that closes it also sets the field to null and the cell
        /// Tag back to false, so at most one popup is tracked at a time.
        /// </summary>
        private IDCTreeListViewDialog m_IDCTreeListViewDialog;
        /// <summary>
        /// Main control bar form passed to the constructor and kept for the dialog's lifetime.
        /// </summary>
        private RaltaVo.MainControlBarForm m_MainControlBarForm;
        //资金账号上一次同步的时间
        private Dictionary<string, string> m_LastSyncInvestorDic = new Dictionary<string, string>();
        /// <summary>
        /// Tells FormClosing whether to keep the DialogResult. CertifyAndSyncInvestor sets it in
        /// its finally block and the skip button sets it directly; while it is false, a modal close
        /// is forced to Cancel.
        /// </summary>
        private bool m_IsClickOK;
        /// <summary>
        /// One DTSEnvInvestorInfo per environment reply. SendGetCheckedInvestorsInfo clears it,
        /// GetDTSEnvInfo appends to it, and LoadInvestorList and the popup read it; all access
        /// locks on the list itself.
        /// </summary>
        private List<DTSEnvInvestorInfo> m_EnvInfoList = new List<DTSEnvInvestorInfo>();
        /// <summary>
        /// Caption height from GetSystemMetrics, added to the popup's y position.
        /// </summary>
        private int m_WINCaptionHeight;
        /// <summary>
        /// Dialog frame width from GetSystemMetrics, added to the popup's x position.
        /// </summary>
        private int m_WINBorderWidth;
        /// <summary>
        /// Grid offsets inside the form, captured in Load and used with the form Location to place
        /// the popup under a cell.
        /// </summary>
        private int m_GridLeft;
        private int m_GridTop;
        //是否同步资金
        private volatile bool m_IsSyncInvestor = false;
        /// <summary>
        /// Guards the success-and-close path in SetSyncInvestor so it runs once per completion; it
        /// is set under m_LockObj and reset in that method's finally block.
        /// </summary>
        private volatile bool m_CloudSyncCompletedClose;
        /// <summary>
        /// True while ShowMessage has a message box open. The status animation,
        /// SetStateBarCursorActive and the sync completion path all back off while it is set.
        /// </summary>
        private volatile bool m_IsShowMessage;
        /// <summary>
        /// Lock used when checking or setting m_CloudSyncCompletedClose and m_IsShowMessage.
        /// </summary>
        private object m_LockObj = new object();
        /// <summary>
        /// Zero until AddEventListener gets an ID from CallBackClass.GetRequestID. After that,
        /// every request from this dialog reuses the same ID, and the FormClosed handler
        /// unregisters it.
        /// </summary>
        private int m_RequestID;
        /// <summary>
        /// Event ID for both the outgoing request and the replies; OnSSEventMessage ignores
        /// messages with any other EventID.
        /// </summary>
        private string m_EventID = "InvestorIDCheck";
        /// <summary>
        /// Session, strategy and version recorded by RequestControlSSBean and passed to
        /// SendUnrequestMethod on close. They keep these defaults if no session was available at
        /// construction.
        /// </summary>
        private IntPtr m_Session = IntPtr.Zero;
        private string m_StrategyID = "";
        private string m_VersionID = "";
        //认证或同步完成后，超时定时器不再复位界面状态
        private volatile bool m_SyncOrCertifyCompleted = false;
        //用于判断是点击了确定按钮还是点击同步按钮
        private string m_CurButtonName = "";
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form">主窗体控制对象</param>
        public IDCConfirmInvestorDialog(RaltaVo.MainControlBarForm form)
        {
            // Controls must exist before anything below touches the grid or the status strip.
            InitializeComponent();

            LuaFrameWork.CommonClass.SetFormIcon(this);
            m_MainControlBarForm = form;
            // The handle handlers publish and clear this window's handle in
            // CallBackClass.InvestorsIDCheckFormHandle, so other code can reach the dialog only
            // while its window exists.
            this.HandleCreated += IDCConfirmInvestorDialog_HandleCreated;
            this.HandleDestroyed += IDCConfirmInvestorDialog_HandleDestroyed;
            this.Shown += IDCConfirmInvestorDialog_Shown;
            // Routes sync results to this dialog. The handler is global, so the most recently
            // constructed dialog receives them, and the FormClosed handler sets it back to null.
            StrategyMonitor.SMGui.Utils.DTSTools.RefreshInvestorHandler = RefreshInvestor;
            dataGridViewInvestorID.AllowUserToOrderColumns = true;
            // Registers for the InvestorIDCheck out-event at construction, before Load runs, so
            // replies to later authentication requests find this form as a receiver.
            RequestControlSSBean();
            m_WINCaptionHeight = GetSystemMetrics(SM_CYCAPTION);
            m_WINBorderWidth = GetSystemMetrics(SM_CYDLGFRAME);
        }

        private void IDCConfirmInvestorDialog_Shown(Object sender, EventArgs e)
        {
            // Clearing the current cell and the selection after Shown leaves no row highlighted
            // when the dialog first appears.
            dataGridViewInvestorID.CurrentCell = null;
            dataGridViewInvestorID.ClearSelection();
        }

        private void IDCConfirmInvestorDialog_HandleDestroyed(Object sender, EventArgs e)
        {
            // Zeroing the global handle when the window is destroyed keeps other code from posting
            // to a dead handle.
            LuaFrameWork.CallBackClass.InvestorIDCheckFormHandle = IntPtr.Zero;
        }

        private void IDCConfirmInvestorDialog_HandleCreated(Object sender, EventArgs e)
        {
            // Publishes the new handle globally; it changes if the handle is ever recreated, which
            // is why this runs on HandleCreated and not in the constructor.
            LuaFrameWork.CallBackClass.InvestorIDCheckFormHandle = Handle;
        }

        /// <summary>
        /// Set to true by SetSyncInvestor after each batch of sync results, whatever the outcome,
        /// so callers can tell that a sync round has reported back.
        /// </summary>
        public bool IsSyncInvestor
        {
            get { return m_IsSyncInvestor; }
            set { m_IsSyncInvestor = value; }
        }

        /// <summary>
        /// 窗体被加载后的操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IDCConfirmInvestorDialog_Load(object sender, EventArgs e)
        {
            // Load order matters: the registry history and the web config must be ready before
            // LoadInvestorList builds rows, because AddInvestor reads both.
            log.InfoFormat("form load, modal:{0}", this.Modal);
            SetStateBarCursorActive(false);
            // The skip button is offered only when the owner type is "4" or "5"; for every other
            // owner type the user must authenticate or cancel.
            if (LuaFrameWork.CallBackClass.OwnerType == "4" || LuaFrameWork.CallBackClass.OwnerType == "5")
            {
                btnSkip.Visible = true;
            }
            else
            {
                btnSkip.Visible = false;
            }
            // Fills m_LastSyncInvestorDic and sets the auto-sync check box from the registry; rows
            // built later show these times in the sync-status column.
            ReadSyncInvestorInfo();
            SetColAlignment();
            // Grid position captured once; the popup placement formulas add it to the form
            // Location.
            m_GridLeft = dataGridViewInvestorID.Left;
            m_GridTop = dataGridViewInvestorID.Top;
            this.Text = string.Format("资金账号确认-{0}", LuaFrameWork.CallBackClass.HostName);

            // Fills m_InvestorConfigDic. If the web settings cannot be fetched, this shows a
            // disconnect message, sets Cancel and calls Close, and then returns normally.
            GetInvestorIDConfig();
            //发送该消息判断哪些资金账户在券商生产环境中是认证过的
            SendGetCheckedInvestorsInfo();
            // The query goes through CallBackClass.ClientSession; m_ClientTableAccess is created
            // here because LoadInvestorList is its first user.
            m_ClientTableAccess = new DataAccess.Data.ClientTableAccess();
            LoadInvestorList();
        }

        private void SetColAlignment()
        {
            // Copies the status column header's alignment to its cells so the values line up under
            // the header text.
            dataGridViewInvestorID.Columns["ColumnStatus"].DefaultCellStyle.Alignment = dataGridViewInvestorID.Columns["ColumnStatus"].HeaderCell.Style.Alignment;
        }

        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote so a value can sit inside a '...' SQL literal; for example
            // O'Brien becomes O''Brien. A null input becomes the empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 所有资金账号列表
        /// </summary>
        private void LoadInvestorList()
        {
            // Selects the distinct client rows linked to the owner through AccountTable,
            // BAMapTable (only where KeyID1 is '5'), UserBAMapTable and UserTable. InvestorID,
            // ReserveString (account type) and LocationID (counter-party code) are the columns
            // used below.
            string sql = string.Format(@"SELECT DISTINCT ClientTable.ClientID,ClientName,InvestorID,ClientTable.Password,HedgeFlag,Currency,ClientTable.DeleteFlag,ClientTable.ReserveString, DefaultUserID,ClientTable.LocationID from ClientTable INNER JOIN AccountTable a ON ClientTable.ClientID = a.ClientID INNER JOIN BAMapTable ba ON ba.KeyValue1 = a.AccountCode INNER JOIN UserBAMapTable ub ON ub.BAMapID = ba.BAMapID INNER JOIN UserTable u ON u.UserID = ub.UserID WHERE u.UserID = '{0}' AND ba.KeyID1 = '5' ", EscapeSqlValue(LuaFrameWork.CallBackClass.OwnerID));

            // Ordering by ClientID makes the default choice below repeatable: the first investor
            // of each account type in this order becomes the default.
            sql += " order by ClientID asc";
            // A null table leaves the grid empty; CertifyAndSyncInvestor then reports that no
            // account is available.
            DataTable clientTable = m_ClientTableAccess.GetClentTableInfo(LuaFrameWork.CallBackClass.ClientSession, sql, "_ClientTable_new");
            if (clientTable == null)
            {
                return;
            }

            // Maps investor ID to the environment stored in gdts_usersettings. SettingValue has
            // the form CompanyCode:EnvironmentName with an optional third part for the default
            // flag; for example "C1:ProdA:true" gives company C1, environment ProdA and IsDefault
            // true. When SettingIDs repeat, the last row wins.
            Dictionary<string, SaveInvestorInfo> investorCompanyCodeDic = new Dictionary<string, SaveInvestorInfo>();
            // A failed web query is only logged, so the grid is still built, just without stored
            // environment names.
            try
            {
                DataSet tmpDs = WebServiceHelper.GetInstance().Query(string.Format("select * from gdts_usersettings where UserID='{0}'", EscapeSqlValue(LuaFrameWork.CallBackClass.OwnerID)));
                if (tmpDs != null && tmpDs.Tables.Count > 0 && tmpDs.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in tmpDs.Tables[0].Rows)
                    {
                        // Each row is parsed in its own try so that one bad row does not stop the
                        // rest.
                        try
                        {
                            string investorID = dr["SettingID"].ToString().Trim();
                            string settingValue = dr["SettingValue"].ToString().Trim();
                            if (string.IsNullOrEmpty(investorID) || string.IsNullOrEmpty(settingValue))
                            {
                                continue;
                            }
                            log.InfoFormat("InvestorID:{0},SettingValue:{1}", investorID, settingValue);
                            string[] tmpArray = settingValue.Split(':');
                            // A value with fewer than two colon-separated parts has no environment
                            // name and is ignored.
                            if (tmpArray.Length < 2)
                            {
                                continue;
                            }
                            SaveInvestorInfo investorInfo = new SaveInvestorInfo();
                            investorInfo.InvestorID = investorID;
                            investorInfo.CompanyCode = tmpArray[0];
                            investorInfo.EnvironmentName = tmpArray[1];
                            if (tmpArray.Length >= 3)
                            {
                                // The flag is true only when the third part reads "true" in any
                                // letter case; any other text, or a missing third part, leaves
                                // IsDefault at its default.
                                investorInfo.IsDefault = tmpArray[2].ToLower() == "true" ? true : false;
                            }
                            investorCompanyCodeDic[investorID] = investorInfo;
                        }
                        catch (Exception exp)
                        {
                            log.Debug(exp);
                        }

                    }
                }
            }
            catch (Exception exp)
            {
                log.Debug(exp);
            }

            log.InfoFormat("Investor Count:{0}", clientTable.Rows.Count);
            // Keyed by investor ID; it gathers local accounts first, then cloud-reported ones, and
            // the first local row for an ID wins.
            Dictionary<string, LuaFrameWork.InvestorInfo> allInvestorFieldInfo = new Dictionary<string, LuaFrameWork.InvestorInfo>();

            string investorID2, accountType, counterPartyCode;
            LuaFrameWork.InvestorInfo interInvestorInfo;
            SaveInvestorInfo saveInvestorInfo;



            // Maps account type to the first investor ID of that type met in ClientID order.
            // AddInvestor ticks the "default" column only for that investor.
            Dictionary<string, string> defaultInvestorDic = new Dictionary<string, string>();

            foreach (DataRow dr in clientTable.Rows)
            {
                investorID2 = "";
                accountType = "";
                counterPartyCode = "";
                // ToString on a DBNull cell gives the empty string, so a null column leaves the
                // value empty, and empty investor IDs are skipped below.
                if (dr["InvestorID"] != null)
                {
                    investorID2 = dr["InvestorID"].ToString().Trim();
                }
                if (dr["ReserveString"] != null)
                {
                    accountType = dr["ReserveString"].ToString().Trim();
                }
                if (dr["LocationID"] != null)
                {
                    counterPartyCode = dr["LocationID"].ToString().Trim();
                }
                // Only non-empty, first-seen investor IDs are kept; the default is also picked
                // only from these local rows, never from accounts added from the cloud.
                if (!string.IsNullOrEmpty(investorID2) && !allInvestorFieldInfo.ContainsKey(investorID2))
                {
                    interInvestorInfo = new LuaFrameWork.InvestorInfo();
                    interInvestorInfo.AccountType = accountType;
                    interInvestorInfo.CounterPartyCode = counterPartyCode;
                    allInvestorFieldInfo[investorID2] = interInvestorInfo;
                    if (!defaultInvestorDic.ContainsKey(accountType))
                    {
                        defaultInvestorDic[accountType] = investorID2;
                    }
                }
            }

            //已认证资金账号集合上的账号--追加云环境中有，但本地没有的资金账号
            List<string> newInvestorIDList = new List<string>();

            // Folds in what every environment reported. An account reported anywhere is marked
            // authenticated (Status true) and takes that report's handle, password and check time;
            // when several environments report the same ID, the last one processed overwrites the
            // earlier values. IDs missing locally are added and listed in newInvestorIDList.
            lock (m_EnvInfoList)
            {
                foreach (DTSEnvInvestorInfo envInfo in m_EnvInfoList)
                {
                    foreach (CheckedInvesotrInfo checkedInvesotrInfo in envInfo.CheckedInvesotrInfoList)
                    {
                        if (!allInvestorFieldInfo.ContainsKey(checkedInvesotrInfo.InvestorID))
                        {
                            interInvestorInfo = new LuaFrameWork.InvestorInfo();
                            interInvestorInfo.AccountType = checkedInvesotrInfo.AccountType;
                            interInvestorInfo.CounterPartyCode = checkedInvesotrInfo.CounterPartyCode;
                            allInvestorFieldInfo[checkedInvesotrInfo.InvestorID] = interInvestorInfo;
                            newInvestorIDList.Add(checkedInvesotrInfo.InvestorID);
                        }
                        allInvestorFieldInfo[checkedInvesotrInfo.InvestorID].Status = true;
                        allInvestorFieldInfo[checkedInvesotrInfo.InvestorID].MainControlBarHandle = checkedInvesotrInfo.MainControlBarHandle;
                        allInvestorFieldInfo[checkedInvesotrInfo.InvestorID].Password = checkedInvesotrInfo.Password;
                        allInvestorFieldInfo[checkedInvesotrInfo.InvestorID].CheckedTime = checkedInvesotrInfo.CheckedTime;
                        // The environment that reported an account is used only when
                        // gdts_usersettings gave none, so a stored setting takes precedence.
                        if (!investorCompanyCodeDic.ContainsKey(checkedInvesotrInfo.InvestorID))
                        {
                            saveInvestorInfo = new SaveInvestorInfo();
                            saveInvestorInfo.CompanyCode = envInfo.CompanyCode;
                            saveInvestorInfo.EnvironmentName = envInfo.EnvironmentName;
                            saveInvestorInfo.InvestorID = checkedInvesotrInfo.InvestorID;
                            investorCompanyCodeDic[checkedInvesotrInfo.InvestorID] = saveInvestorInfo;
                        }
                    }
                }
            }

            //本地库中的资金账号不论环境都需要显示
            List<string> accoutTypeList = new List<string>();
            // Each collected account becomes one grid row. The insert order follows the dictionary
            // and is replaced by the sort below.
            foreach (KeyValuePair<string, LuaFrameWork.InvestorInfo> item in allInvestorFieldInfo)
            {
                AddInvestor(item.Key, item.Value, investorCompanyCodeDic, newInvestorIDList, defaultInvestorDic, ref accoutTypeList);
            }

            try
            {
                // Sorts by account-type rank, then by check time. If the sort throws, the failure
                // is only logged and the rows keep their insert order.
                dataGridViewInvestorID.Sort(new RowComparer(SortOrder.Ascending));
            }
            catch (Exception exp)
            {
                log.Debug(exp);
            }
        }

        /// <summary>
        /// Builds one grid row and its DataGridViewRowInfo, and keeps the global
        /// InvestorsLoginCheckedList in step: existing entries pass their sync and authentication
        /// flags to the row, and newly authenticated accounts are added.
        /// </summary>
        private void AddInvestor(string investorID, LuaFrameWork.InvestorInfo theInvestorInfo, Dictionary<string, SaveInvestorInfo> investorCompanyCodeDic, List<string> newInvestorIDList, Dictionary<string, string> tmpDefaultInvestorDic, ref List<string> accoutTypeList)
        {
            if (string.IsNullOrEmpty(investorID))
            {
                return;
            }
            // An empty counter-party code is treated as "00" before the config lookup.
            if (string.IsNullOrEmpty(theInvestorInfo.CounterPartyCode))
            {
                theInvestorInfo.CounterPartyCode = "00";
            }
            // Fallback titles; they stay in place when the config has no entry for this account
            // type.
            string tmpAccountType = "资金账号";
            string tmpCounterPartyCode = "普通通道";
            Boolean counterPartyCodeEmpty = true;
            int accountSortValue = 0;

            // Finds the first config key whose type code matches and takes its title. Inside it, a
            // matching counter-party code supplies the channel title and clears
            // counterPartyCodeEmpty. For example, type "F" with code "00" and a config entry (F,
            // title) holding ("00", channel title) gives both titles from the config.
            foreach (KeyValuePair<KeyValuePair<string, string>, List<KeyValuePair<string, string>>> kv in m_InvestorConfigDic)
            {
                if (kv.Key.Key == theInvestorInfo.AccountType)
                {
                    tmpAccountType = kv.Key.Value;
                    foreach (KeyValuePair<string, string> ccp in kv.Value)
                    {
                        if (ccp.Key == theInvestorInfo.CounterPartyCode)
                        {
                            tmpCounterPartyCode = ccp.Value;
                            counterPartyCodeEmpty = false;
                            break;
                        }
                    }
                    break;
                }
            }
            // Built-in titles apply only when the config left the generic title. This switch is
            // case-sensitive, while the ranking below uses ToUpper, so "s" gets the generic title
            // but still ranks as 1.
            if (tmpAccountType == "资金账号")
            {
                switch (theInvestorInfo.AccountType)
                {
                    case "S":
                        tmpAccountType = "证券资金账号";
                        break;
                    case "F":
                        tmpAccountType = "期货资金账号";
                        break;
                    case "M":
                        tmpAccountType = "信用资金账号";
                        break;
                    default:
                        tmpAccountType = "资金账号";
                        break;
                }
            }
            // Sort rank kept in a hidden column: S=1, F=2, M=3, anything else 4. Stored as
            // one-digit strings, these compare the same as numbers in RowComparer.
            switch (theInvestorInfo.AccountType.ToUpper())
            {
                case "S":
                    accountSortValue = 1;
                    break;
                case "F":
                    accountSortValue = 2;
                    break;
                case "M":
                    accountSortValue = 3;
                    break;
                default:
                    accountSortValue = 4;
                    break;
            }
            // The code was already defaulted to "00" above, so this check leaves the flag as the
            // config lookup set it.
            if (string.IsNullOrEmpty(theInvestorInfo.CounterPartyCode))
            {
                counterPartyCodeEmpty = true;
            }
            // When the config has no matching channel, the code itself is overwritten. Credit
            // accounts ("M") get "01" and the credit-channel title, and all others get "00"; for
            // example, an "M" account stored with "05" that is absent from the config is sent as
            // "01".
            if (counterPartyCodeEmpty)
            {
                if (theInvestorInfo.AccountType == "M")
                {
                    theInvestorInfo.CounterPartyCode = "01";
                    tmpCounterPartyCode = "信用通道";
                }
                else
                {
                    theInvestorInfo.CounterPartyCode = "00";
                    tmpCounterPartyCode = "普通通道";
                }
            }

            // Collects each distinct raw account type in the caller's list, passed by ref across
            // all calls.
            if (!accoutTypeList.Contains(theInvestorInfo.AccountType))
            {
                accoutTypeList.Add(theInvestorInfo.AccountType);
            }


            int rowIndex = this.dataGridViewInvestorID.Rows.Add();
            dataGridViewInvestorID.Rows[rowIndex].Cells["ColumnAccountType"].Tag = theInvestorInfo.AccountType; //TagValue. AccountType "M","F","S"
            // The cell shows the title, while its Tag keeps the raw type code that every later
            // type check reads.
            dataGridViewInvestorID.Rows[rowIndex].Cells["ColumnAccountType"].Value = tmpAccountType;
            dataGridViewInvestorID.Rows[rowIndex].Cells["ColumnCounterPartyCodeTitle"].Value = tmpCounterPartyCode;
            // The Tag holds the counter-party code that CertifyAndSyncInvestor sends with the
            // authentication event; the Value is only the title.
            dataGridViewInvestorID.Rows[rowIndex].Cells["ColumnCounterPartyCodeTitle"].Tag = theInvestorInfo.CounterPartyCode;

            // The environment cell's Value is the environment name and its Tag the company code.
            // Empty strings are stored otherwise, so the later Tag.ToString calls in
            // DoSSEventMessage and CertifyAndSyncInvestor do not meet null.
            if (investorCompanyCodeDic.ContainsKey(investorID))
            {
                dataGridViewInvestorID.Rows[rowIndex].Cells["ColumnDTSEnv"].Value = investorCompanyCodeDic[investorID].EnvironmentName;
                dataGridViewInvestorID.Rows[rowIndex].Cells["ColumnDTSEnv"].Tag = investorCompanyCodeDic[investorID].CompanyCode;
            }
            else
            {
                dataGridViewInvestorID.Rows[rowIndex].Cells["ColumnDTSEnv"].Value = "";
                dataGridViewInvestorID.Rows[rowIndex].Cells["ColumnDTSEnv"].Tag = "";
            }


            // The hidden check column mirrors Status. Certify, sync and timeout handling all
            // process only rows where it is true, and it is read-only so the user cannot toggle
            // it.
            dataGridViewInvestorID.Rows[rowIndex].Cells["ColumnIsChecked"].Value = theInvestorInfo.Status;
            dataGridViewInvestorID.Rows[rowIndex].Cells["ColumnIsChecked"].ReadOnly = true;

            dataGridViewInvestorID.Rows[rowIndex].Cells["ColumnStatus"].Value = theInvestorInfo.Status ? "认证成功" : "未认证";
            // The yyyyMMddHHmmss form makes plain string comparison in RowComparer match
            // chronological order.
            dataGridViewInvestorID.Rows[rowIndex].Cells["ColumnCheckedTimeSort"].Value = theInvestorInfo.CheckedTime.ToString("yyyyMMddHHmmss");
            dataGridViewInvestorID.Rows[rowIndex].Cells["ColumnAccoutTypeSort"].Value = accountSortValue.ToString();

            // Per-row state (password, handle and the authentication and sync flags) lives in the
            // row Tag, and the rest of the dialog reads it from there.
            DataGridViewRowInfo rowInfo = new DataGridViewRowInfo();
            dataGridViewInvestorID.Rows[rowIndex].Tag = rowInfo;

            DataGridViewCell cell = dataGridViewInvestorID.Rows[rowIndex].Cells["ColumnInvestorID"];
            if (String.IsNullOrEmpty(investorID))
            {
                cell.Value = "选择账号...";
                rowInfo.IsNewInvestor = true;
            }
            else
            {
                cell.Value = investorID;
                rowInfo.IsNewInvestor = false;
            }
            rowInfo.IsInvestorChecked = theInvestorInfo.Status;
            rowInfo.Password = theInvestorInfo.Password;
            rowInfo.BAMapID = "";
            rowInfo.MainControlBarHandle = theInvestorInfo.MainControlBarHandle;
            // An account that came only from the cloud is flagged as new, and the global
            // StrategyStudioUpdateInvestors flag is raised.
            if (newInvestorIDList.Contains(investorID))
            {
                rowInfo.IsNewInvestor = true;
                LuaFrameWork.CallBackClass.StrategyStudioUpdateInvestors = true;
            }


            if (investorCompanyCodeDic.ContainsKey(investorID))
            {
                dataGridViewInvestorID.Rows[rowIndex].Cells["ColumnDTSEnv"].Tag = investorCompanyCodeDic[investorID].CompanyCode;
                dataGridViewInvestorID.Rows[rowIndex].Cells["ColumnDTSEnv"].Value = investorCompanyCodeDic[investorID].EnvironmentName;
                // Credit accounts show "-" for sync status; they are not fund-synced separately.
                if (theInvestorInfo.AccountType.ToUpper() == "M")
                {
                    dataGridViewInvestorID.Rows[rowIndex].Cells["ColumnSyncStatus"].Value = "-";
                }
            }

            // Ticks "default" only for the investor recorded first for this account type in the
            // local query.
            if (tmpDefaultInvestorDic.ContainsKey(theInvestorInfo.AccountType) && tmpDefaultInvestorDic[theInvestorInfo.AccountType] == investorID)
            {

                dataGridViewInvestorID.Rows[rowIndex].Cells["ColumnIsDefault"].Value = true;
            }

            //上一同步时间
            if (theInvestorInfo.AccountType.ToUpper() != "M")
            {
                // Times come from the registry as read in ReadSyncInvestorInfo, already in
                // yyyy-MM-dd HH:mm form; an account with no entry shows "未同步".
                if (m_LastSyncInvestorDic.ContainsKey(investorID))
                {
                    log.Info(string.Format("上次同步时间:{0}", m_LastSyncInvestorDic[investorID]));
                    dataGridViewInvestorID.Rows[cell.RowIndex].Cells["ColumnSyncStatus"].Value = string.Format("上次同步时间:{0}", m_LastSyncInvestorDic[investorID]);
                }
                else
                {
                    dataGridViewInvestorID.Rows[cell.RowIndex].Cells["ColumnSyncStatus"].Value = "未同步";
                }
            }
            else
            {
                dataGridViewInvestorID.Rows[cell.RowIndex].Cells["ColumnSyncStatus"].Value = "-";
            }
            // Locked because the same list is updated from the event and sync paths.
            lock (LuaFrameWork.CallBackClass.InvestorsLoginCheckedList)
            {
                // A known account passes its IsSync and IsIDCSInvestorChecked flags to the row, so
                // a reopened dialog does not ask again for work already done, and its handle is
                // refreshed from this load.
                if (LuaFrameWork.CallBackClass.InvestorsLoginCheckedList.ContainsKey(investorID))
                {
                    if (LuaFrameWork.CallBackClass.InvestorsLoginCheckedList[investorID].IsSync)
                    {
                        rowInfo.IsSync = true;
                        dataGridViewInvestorID.Rows[cell.RowIndex].Cells["ColumnSyncStatus"].Tag = true;
                        if (theInvestorInfo.AccountType.ToUpper() != "M")
                        {
                            dataGridViewInvestorID.Rows[cell.RowIndex].Cells["ColumnSyncStatus"].Value = "同步成功";
                        }
                    }
                    if (LuaFrameWork.CallBackClass.InvestorsLoginCheckedList[investorID].IsIDCSInvestorChecked)
                    {
                        rowInfo.IsIDCSInvestorChecked = true;
                    }

                    LuaFrameWork.CallBackClass.InvestorsLoginCheckedList[investorID].MainControlBarHandle = theInvestorInfo.MainControlBarHandle;
                }
                // An authenticated account not yet in the global list is added with Status true.
                // IsIDCSInvestorChecked is not set here, so CertifyAndSyncInvestor will still send
                // its authentication event.
                if (!LuaFrameWork.CallBackClass.InvestorsLoginCheckedList.ContainsKey(investorID) && theInvestorInfo.Status)
                {
                    LuaFrameWork.InvestorInfo tmpInvestorInfo = new LuaFrameWork.InvestorInfo();
                    tmpInvestorInfo.AccountType = theInvestorInfo.AccountType;
                    tmpInvestorInfo.BAMapID = "";
                    tmpInvestorInfo.CounterPartyCode = theInvestorInfo.CounterPartyCode;
                    tmpInvestorInfo.Password = theInvestorInfo.Password;
                    tmpInvestorInfo.Status = true;
                    tmpInvestorInfo.MainControlBarHandle = theInvestorInfo.MainControlBarHandle;
                    LuaFrameWork.CallBackClass.InvestorsLoginCheckedList[investorID] = tmpInvestorInfo;
                }
            }
        }

        /// <summary>
        /// Reads three web settings. Setting 10 lists "Title:TypeCode" items, setting 11 lists
        /// "Title:CounterPartyCode" items, and setting 12 links "TypeCode:CounterPartyCode". For
        /// example, 10="Stocks:S", 12="S:00" and 11="Normal:00" produce the key (S, Stocks) mapped
        /// to [(00, Normal)]. Items are separated by ';'.
        /// </summary>
        private void GetInvestorIDConfig()
        {
            string idcsAccountType = "";
            string idcsCounterPartyCode = "";
            string SSCloudEnvSetting = "";
            string[] accountTypeArray = new string[] { };
            string[] counterPartyArray = new string[] { };
            string[] SSCloudEnvArray = new string[] { };
            // Any failure while fetching shows the disconnect message, sets Cancel and closes the
            // dialog, with no config loaded.
            try
            {
                idcsAccountType = WebServiceHelper.GetInstance().GetWebSettings("10");
                accountTypeArray = idcsAccountType.Split(';');
                idcsCounterPartyCode = WebServiceHelper.GetInstance().GetWebSettings("11");
                counterPartyArray = idcsCounterPartyCode.Split(';');
                SSCloudEnvSetting = WebServiceHelper.GetInstance().GetWebSettings("12");
                SSCloudEnvArray = SSCloudEnvSetting.Split(';');
            }
            catch (Exception e)
            {
                log.Debug(e);
                StrategyMonitor.SMGui.Utils.DTSTools.ShowWebDisconMessage();
                DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }
            try
            {
                // Parsing stops at the first malformed item: an item without ':' throws on index
                // 1. The catch logs all three raw strings and keeps the entries parsed before that
                // item.
                lock (m_InvestorConfigDic)
                {
                    foreach (string accountType in accountTypeArray)
                    {
                        string[] accountTypeItem = accountType.Split(':');
                        KeyValuePair<string, string> accountKeyValues = new KeyValuePair<string, string>(accountTypeItem[1], accountTypeItem[0]);
                        List<KeyValuePair<string, string>> counterPartyKeyValues = new List<KeyValuePair<string, string>>();
                        foreach (string ssCloudEnv in SSCloudEnvArray)
                        {
                            string[] tmpArray = ssCloudEnv.Split(':');
                            // Only links whose type code matches this account type are used, and
                            // for each link every counter-party with the linked code is added.
                            if (accountTypeItem[1] != tmpArray[0])
                            {
                                continue;
                            }
                            foreach (string counterParty in counterPartyArray)
                            {
                                string[] counterPartyItem = counterParty.Split(':');
                                if (tmpArray[1] != counterPartyItem[1])
                                {
                                    continue;
                                }
                                counterPartyKeyValues.Add(new KeyValuePair<string, string>(counterPartyItem[1], counterPartyItem[0]));
                            }
                        }
                        // The key pairs the code with its title, so one code listed with two
                        // titles yields two keys, and lookups take whichever is enumerated first.
                        m_InvestorConfigDic[accountKeyValues] = counterPartyKeyValues;
                    }
                }
            }
            catch (Exception exp)
            {
                log.Debug("解析资金账号配置10，11，12时出错，配置可能错误");
                log.DebugFormat("10:{0}", idcsAccountType);
                log.DebugFormat("11:{0}", idcsCounterPartyCode);
                log.DebugFormat("12:{0}", SSCloudEnvSetting);
                log.Debug(exp);
            }


        }

        /// <summary>
        /// Opens the account-picker popup under a clicked, enabled DataGridViewDisableButtonCell.
        /// Header clicks and clicks in other column types do nothing.
        /// </summary>
        private void dataGridViewInvestorID_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dataGridViewInvestorID.Columns[e.ColumnIndex] is DataGridViewDisableButtonColumn)
            {
                if (e.RowIndex < 0 || !(dataGridViewInvestorID.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewDisableButtonCell))
                    return;
                DataGridViewDisableButtonCell btnCell =
                    (DataGridViewDisableButtonCell)dataGridViewInvestorID.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewDisableButtonCell;
                if (!btnCell.Enabled)
                    return;
                // Any popup still open is closed first, so only one is ever tracked.
                if (m_IDCTreeListViewDialog != null && !m_IDCTreeListViewDialog.IsDisposed)
                {
                    m_IDCTreeListViewDialog.Close();
                    m_IDCTreeListViewDialog = null;
                }
                // A cell Tag of true means the popup for this cell was just open; the click then
                // closes it and resets the Tag instead of reopening it.
                if (btnCell.Tag != null && (bool)btnCell.Tag)
                {
                    btnCell.Tag = false;
                    return;
                }
                // Re-queries the environments so the popup lists what is authenticated now; this
                // clears m_EnvInfoList first.
                SendGetCheckedInvestorsInfo();
                string accountType = "";
                if (dataGridViewInvestorID.Rows[e.RowIndex].Cells["ColumnAccountType"].Tag != null)
                {
                    accountType = dataGridViewInvestorID.Rows[e.RowIndex].Cells["ColumnAccountType"].Tag.ToString();
                }
                // The popup receives the same list instance, so replies that arrive later are
                // visible to it.
                m_IDCTreeListViewDialog = new IDCTreeListViewDialog(m_EnvInfoList, accountType);
                m_IDCTreeListViewDialog.GetDTSEnvironmentInfoHandler = GetDTSEnvironmentInfo;
                // Screen position under the cell: form location plus cell offset, frame width and
                // grid offset. For example, with the form at (100,50), the cell at (120,25) with
                // height 23, frame 3, caption 19 and grid offset (6,12): x=100+120+3+6=229 and
                // y=50+25+23+19+12+1=130.
                Rectangle rect = dataGridViewInvestorID.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);

                int x = Location.X + rect.Left + m_WINBorderWidth + m_GridLeft;
                int y = Location.Y + rect.Top + rect.Height + m_WINCaptionHeight + m_GridTop + 1;
                m_IDCTreeListViewDialog.Location = new Point(x, y);
                m_IDCTreeListViewDialog.Show(this);
                // The location is set again after Show, so the popup ends at the computed point
                // whatever placement Show applied.
                m_IDCTreeListViewDialog.Location = new Point(x, y);
                m_IDCTreeListViewDialog.IsShow = true;
                m_IDCTreeListViewDialog.Visible = true;
                // The cross-links (popup Tag to cell, cell Tag true) are what the scroll, move,
                // mouse and selection handlers use to find and close the popup.
                m_IDCTreeListViewDialog.Tag = btnCell;
                btnCell.Tag = true;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            log.Info("btnCancel click");
            this.Close();
        }

        /// <summary>
        /// Called by the popup when an account is chosen. It fills the row from the chosen account,
        /// marks the row as checked and authenticated, then closes the popup. It does nothing if
        /// the popup is gone or no longer linked to a cell.
        /// </summary>
        private void GetDTSEnvironmentInfo(string environmentName, string companyCode, CheckedInvesotrInfo investorInfo)
        {
            if (m_IDCTreeListViewDialog == null || !m_IDCTreeListViewDialog.IsHandleCreated || m_IDCTreeListViewDialog.IsDisposed || m_IDCTreeListViewDialog.Tag == null)
            {
                return;
            }
            log.InfoFormat("choose {0},{1},{2}", environmentName, companyCode, investorInfo.InvestorID);
            DataGridViewDisableButtonCell btnCell = m_IDCTreeListViewDialog.Tag as DataGridViewDisableButtonCell;
            dataGridViewInvestorID.Rows[btnCell.RowIndex].Cells["ColumnInvestorID"].Value = investorInfo.InvestorID;
            dataGridViewInvestorID.Rows[btnCell.RowIndex].Cells["ColumnCounterPartyCodeTitle"].Value = investorInfo.CounterPartyCodeTitle;
            dataGridViewInvestorID.Rows[btnCell.RowIndex].Cells["ColumnCounterPartyCodeTitle"].Tag = investorInfo.CounterPartyCode;
            dataGridViewInvestorID.Rows[btnCell.RowIndex].Cells["ColumnDTSEnv"].Value = environmentName;
            dataGridViewInvestorID.Rows[btnCell.RowIndex].Cells["ColumnDTSEnv"].Tag = companyCode;
            // Shows the Status text that GetDTSEnvInfo set for the account.
            dataGridViewInvestorID.Rows[btnCell.RowIndex].Cells["ColumnStatus"].Value = investorInfo.Status;
            // Ticking the hidden check column makes this row part of the next certify and sync
            // round.
            dataGridViewInvestorID.Rows[btnCell.RowIndex].Cells["ColumnIsChecked"].Value = true;
            if (dataGridViewInvestorID.Rows[btnCell.RowIndex].Tag != null)
            {
                DataGridViewRowInfo rowInfo = dataGridViewInvestorID.Rows[btnCell.RowIndex].Tag as DataGridViewRowInfo;
                rowInfo.IsInvestorChecked = true;
                rowInfo.Password = investorInfo.Password;
                rowInfo.BAMapID = investorInfo.BaMapID;
                rowInfo.MainControlBarHandle = investorInfo.MainControlBarHandle;
            }
            // The selection changes the account set, so the global update flag is raised.
            LuaFrameWork.CallBackClass.StrategyStudioUpdateInvestors = true;
            //上一同步时间
            if (m_LastSyncInvestorDic.ContainsKey(investorInfo.InvestorID))
            {
                dataGridViewInvestorID.Rows[btnCell.RowIndex].Cells["ColumnSyncStatus"].Value = string.Format("上次同步时间:{0}", m_LastSyncInvestorDic[investorInfo.InvestorID]);
            }
            else
            {
                if (investorInfo.AccountType.ToUpper() == "M")
                {
                    dataGridViewInvestorID.Rows[btnCell.RowIndex].Cells["ColumnSyncStatus"].Value = "-";
                }
                else
                {
                    dataGridViewInvestorID.Rows[btnCell.RowIndex].Cells["ColumnSyncStatus"].Value = "未同步";
                }

            }

            // Resetting the cell Tag lets the next click on the cell open the popup again.
            btnCell.Tag = false;
            m_IDCTreeListViewDialog.Close();
            m_IDCTreeListViewDialog = null;
        }

        /// <summary>
        /// Keeps the popup attached to its cell while the grid scrolls, closing it when the cell
        /// scrolls out of view.
        /// </summary>
        private void dataGridViewInvestorID_Scroll(object sender, ScrollEventArgs e)
        {
            if (m_IDCTreeListViewDialog == null || !m_IDCTreeListViewDialog.IsHandleCreated || m_IDCTreeListViewDialog.IsDisposed || m_IDCTreeListViewDialog.Tag == null)
            {
                return;
            }

            DataGridViewDisableButtonCell btnCell = m_IDCTreeListViewDialog.Tag as DataGridViewDisableButtonCell;
            if (!btnCell.Displayed)
            {
                m_IDCTreeListViewDialog.Close();
                m_IDCTreeListViewDialog = null;
                btnCell.Tag = false;
                return;
            }
            Rectangle rect = dataGridViewInvestorID.GetCellDisplayRectangle(btnCell.ColumnIndex, btnCell.RowIndex, false);

            int x = Location.X + rect.Left + m_WINBorderWidth + m_GridLeft;
            int y = Location.Y + rect.Top + rect.Height + m_WINCaptionHeight + m_GridTop + 1;

            // GetCellDisplayRectangle returns an empty rectangle for a cell that is not shown, so
            // a (0,0) origin also closes the popup instead of moving it to a wrong place.
            if (rect.Left == 0 && rect.Top == 0)
            {
                m_IDCTreeListViewDialog.Close();
                m_IDCTreeListViewDialog = null;
                btnCell.Tag = false;
                return;
            }
            m_IDCTreeListViewDialog.Location = new Point(x, y);
        }

        /// <summary>
        /// Same attach-or-close logic as on scroll, run when the dialog itself moves, because the
        /// popup is placed in screen coordinates.
        /// </summary>
        private void IDCConfirmInvestorDialog_Move(object sender, EventArgs e)
        {
            if (m_IDCTreeListViewDialog == null || !m_IDCTreeListViewDialog.IsHandleCreated || m_IDCTreeListViewDialog.IsDisposed || m_IDCTreeListViewDialog.Tag == null)
            {
                return;
            }

            DataGridViewDisableButtonCell btnCell = m_IDCTreeListViewDialog.Tag as DataGridViewDisableButtonCell;
            if (!btnCell.Displayed)
            {
                m_IDCTreeListViewDialog.Close();
                m_IDCTreeListViewDialog = null;
                btnCell.Tag = false;
                return;
            }
            Rectangle rect = dataGridViewInvestorID.GetCellDisplayRectangle(btnCell.ColumnIndex, btnCell.RowIndex, false);

            int x = Location.X + rect.Left + m_WINBorderWidth + m_GridLeft;
            int y = Location.Y + rect.Top + rect.Height + m_WINCaptionHeight + m_GridTop + 1;

            if (rect.Left == 0 && rect.Top == 0)
            {
                m_IDCTreeListViewDialog.Close();
                m_IDCTreeListViewDialog = null;
                btnCell.Tag = false;
                return;
            }
            m_IDCTreeListViewDialog.Location = new Point(x, y);
        }

        /// <summary>
        /// Cleanup on close. Unsubscribes the event request, removes the receiver registration,
        /// clears the global sync handler and closes the popup. It is wrapped in a catch-all so the
        /// close always completes.
        /// </summary>
        private void IDCConfirmInvestorDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            log.Info("form close");
            try
            {
                // A modal dialog closed without OK clears the whole global list, so callers see no
                // half-authenticated accounts.
                if (this.Modal && this.DialogResult != DialogResult.OK)
                {
                    lock (LuaFrameWork.CallBackClass.InvestorsLoginCheckedList)
                    {
                        LuaFrameWork.CallBackClass.InvestorsLoginCheckedList.Clear();
                    }
                }
                LuaFrameWork.ControlSSInstance.GetInstance().SendUnrequestMethod(m_EventID, m_StrategyID, m_VersionID, m_Session, m_RequestID);
                lock (LuaFrameWork.CallBackClass.EventFieldInfoDic)
                {
                    if (LuaFrameWork.CallBackClass.EventFieldInfoDic.ContainsKey(m_RequestID))
                    {
                        LuaFrameWork.CallBackClass.EventFieldInfoDic.Remove(m_RequestID);
                    }
                }
                StrategyMonitor.SMGui.Utils.DTSTools.RefreshInvestorHandler = null;
                if (m_IDCTreeListViewDialog != null)
                {
                    m_IDCTreeListViewDialog.Close();
                }
            }
            catch (Exception)
            {
            }
        }



        /// <summary>
        /// OK authenticates, and syncs only when the auto-sync box is checked; the button name lets
        /// DoSSEventMessage tell OK from Sync.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            log.Info("btnOK click");
            m_CurButtonName = this.buttonOK.Name;
            CertifyAndSyncInvestor(cbxAutoSyncInvestor.Checked);
        }

        /// <summary>
        /// Copy-data messages are handled before default processing, and default processing still
        /// runs afterwards.
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            int msgCode = m.Msg;
            if (msgCode == WM_COPYDATA)//if msg is WM_COPYDATA
            {
                ReceiveVELRITORFormMsg(m);
            }
            base.DefWndProc(ref m);
        }

        /// <summary>
        /// 收到DTS窗体消息
        /// </summary>
        /// <param name="m"></param>
        private void ReceiveVELRITORFormMsg(System.Windows.Forms.Message m)
        {
            // Reads a reply from another environment window. cbData is a byte count, so cbData/2
            // is the UTF-16 character count. For example, cbData 20 keeps at most 10 characters of
            // the string read up to its first null. The message type comes from dwData.
            string param = string.Empty;
            int message = -1;
            try
            {
                LuaFrameWork.SystemFile.MethodFormCppDll.COPYDATASTRUCT MyCDS = new LuaFrameWork.SystemFile.MethodFormCppDll.COPYDATASTRUCT();
                MyCDS = (LuaFrameWork.SystemFile.MethodFormCppDll.COPYDATASTRUCT)m.GetLParam(typeof(LuaFrameWork.SystemFile.MethodFormCppDll.COPYDATASTRUCT));
                if (MyCDS.cbData > 0)
                {
                    int tmpLen = MyCDS.cbData / 2;
                    param = Marshal.PtrToStringUni(MyCDS.lpData);
                    param = param.Substring(0, Math.Min(tmpLen, param.Length));
                }
                message = (int)MyCDS.dwData;
            }
            catch (SEHException ex)
            {
                log.Error(ex);
                return;
            }
            //根据消息类型进行相应处理。
            switch (message)
            {
                case MSG_TYPE_SEND_INVESTORNAME_SUCCESS:
                    this.GetDTSEnvInfo(param);
                    break;
            }
        }

        //查询所有已经认证过的资金账号
        private void SendGetCheckedInvestorsInfo()
        {
            // Starts a fresh round: the list is emptied, then refilled by the replies to the
            // broadcast below.
            lock (m_EnvInfoList)
            {
                m_EnvInfoList.Clear();
            }
            Dictionary<string, StrategyMonitor.SMGui.Utils.VELRITORInfo> smInfo = StrategyMonitor.SMGui.Utils.DTSTools.GetVELRITOREnvironmentInfo();
            // The payload names this window's handle and the process ID so each environment knows
            // where to send its answer.
            string strParam = string.Format("{0},GetCheckedInvestorID,{1}", this.Handle, System.Diagnostics.Process.GetCurrentProcess().Id);
            IntPtr ptrStr = Marshal.StringToHGlobalUni(strParam);
            LuaFrameWork.SystemFile.MethodFormCppDll.COPYDATASTRUCT MyCDS = new LuaFrameWork.SystemFile.MethodFormCppDll.COPYDATASTRUCT();
            MyCDS.dwData = (IntPtr)MSG_TYPE_GET_INVESTORS_CHECKED_INFO;
            // Byte length of the UTF-16 string, without a terminating null; the receiver must use
            // this length.
            MyCDS.cbData = strParam.Length * 2;
            MyCDS.lpData = ptrStr;
            UIntPtr res = UIntPtr.Zero;

            foreach (KeyValuePair<string, StrategyMonitor.SMGui.Utils.VELRITORInfo> kv in smInfo)
            {
                // Each running environment gets the same request, and each call waits at most 3000
                // ms. A hung window therefore stalls this loop for at most three seconds per entry
                // instead of freezing the dialog. Replies come back as separate WM_COPYDATA
                // messages handled in ReceiveVELRITORFormMsg, each appending one entry to
                // m_EnvInfoList.
                LuaFrameWork.SystemFile.MethodFormCppDll.SendMessageTimeout(kv.Value.MainControlBarHandle, (uint)WM_COPYDATA, 0, ref MyCDS, LuaFrameWork.SystemFile.MethodFormCppDll.SendMessageTimeoutFlags.SMTO_NORMAL, 3000, out res);
            }
            // The unmanaged buffer must stay valid until every send in the loop has returned, so
            // it is freed only after the loop.
            Marshal.FreeHGlobal(ptrStr);
        }

        //EnvironmentName:..;CompanyCode:..;InvestorID:..;Password:..;...|EnvironmentName:..;...
        private void GetDTSEnvInfo(string param)
        {
            // Parses one environment reply and appends it to m_EnvInfoList. Records are separated
            // by '|', fields by ';' and each field is Key:Value. EnvironmentName and CompanyCode
            // apply to the whole environment entry, with the last occurrence winning; the other
            // keys fill the current record's account.
            if (string.IsNullOrEmpty(param))
            {
                return;
            }
            DTSEnvInvestorInfo tmpDTSEnvInvestorInfo = new DTSEnvInvestorInfo();

            string[] investorListInfoArray = param.Split('|');
            foreach (string investorListInfoItem in investorListInfoArray)
            {
                if (string.IsNullOrEmpty(investorListInfoItem))
                {
                    continue;
                }
                CheckedInvesotrInfo investorInfo = new CheckedInvesotrInfo();
                string[] investorListInfo = investorListInfoItem.Split(';');
                foreach (string investorInfoItem in investorListInfo)
                {
                    if (string.IsNullOrEmpty(investorInfoItem))
                    {
                        continue;
                    }
                    string[] investorInfoItemArray = investorInfoItem.Split(':');

                    // A field must split into exactly two parts, so a value that itself contains
                    // ':' is ignored; for example "Password:a:b" is skipped.
                    if (investorInfoItemArray.Length != 2 || string.IsNullOrEmpty(investorInfoItemArray[0]))
                    {
                        continue;
                    }
                    switch (investorInfoItemArray[0])
                    {
                        case "EnvironmentName":
                            tmpDTSEnvInvestorInfo.EnvironmentName = investorInfoItemArray[1];
                            break;
                        case "CompanyCode":
                            tmpDTSEnvInvestorInfo.CompanyCode = investorInfoItemArray[1];
                            break;
                        case "InvestorID":
                            investorInfo.InvestorID = investorInfoItemArray[1];
                            break;
                        case "Password":
                            investorInfo.Password = investorInfoItemArray[1];
                            break;
                        case "BAMapID":
                            investorInfo.BaMapID = investorInfoItemArray[1];
                            break;
                        case "AccountType":
                            investorInfo.AccountType = investorInfoItemArray[1];
                            break;
                        case "CounterPartyCode":
                            investorInfo.CounterPartyCode = investorInfoItemArray[1];
                            break;
                        case "MainControlBarHandle":
                            try
                            {
                                // The handle must fit in Int32; a value that does not parse leaves
                                // the handle unset.
                                int tmpHandle = 0;
                                if (Int32.TryParse(investorInfoItemArray[1], out tmpHandle))
                                {
                                    IntPtr ptr = new IntPtr(tmpHandle);
                                    investorInfo.MainControlBarHandle = ptr;
                                }
                            }
                            catch (Exception exp)
                            {
                                log.Debug(exp);
                            }
                            break;
                        case "CheckedTime":
                            try
                            {
                                // The check time must match yyyyMMddHHmmss exactly; otherwise it
                                // is logged and left unset.
                                DateTime tmpDateTime = DateTime.ParseExact(investorInfoItemArray[1], "yyyyMMddHHmmss", null);
                                investorInfo.CheckedTime = tmpDateTime;
                            }
                            catch (Exception exp)
                            {
                                log.Debug(exp);
                            }
                            break;
                    }
                }

                // Every reported account counts as authenticated, because the reply lists only
                // authenticated accounts.
                investorInfo.Status = "认证成功";


                // A record without an InvestorID is dropped.
                if (!string.IsNullOrEmpty(investorInfo.InvestorID))
                {
                    //BUGID:6842 start
                    //少数特殊的登录柜台问题
                    if (string.IsNullOrEmpty(investorInfo.CounterPartyCode))
                    {
                        investorInfo.CounterPartyCode = "00";
                    }
                    //BUGID:6842 end

                    string tmpAccountType = "资金账号";
                    // Titles and channel defaults are resolved exactly as in AddInvestor, so the
                    // popup shows the same titles and codes as the grid.
                    string tmpCounterPartyCode = "普通通道";
                    Boolean counterPartyCodeEmpty = true;

                    foreach (KeyValuePair<KeyValuePair<string, string>, List<KeyValuePair<string, string>>> kv in m_InvestorConfigDic)
                    {
                        if (kv.Key.Key == investorInfo.AccountType)
                        {
                            tmpAccountType = kv.Key.Value;
                            foreach (KeyValuePair<string, string> ccp in kv.Value)
                            {
                                if (ccp.Key == investorInfo.CounterPartyCode)
                                {
                                    tmpCounterPartyCode = ccp.Value;
                                    counterPartyCodeEmpty = false;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    if (tmpAccountType == "资金账号")
                    {
                        switch (investorInfo.AccountType)
                        {
                            case "S":
                                tmpAccountType = "证券资金账号";
                                break;
                            case "F":
                                tmpAccountType = "期货资金账号";
                                break;
                            case "M":
                                tmpAccountType = "信用资金账号";
                                break;
                            default:
                                tmpAccountType = "资金账号";
                                break;
                        }
                    }


                    if (string.IsNullOrEmpty(investorInfo.CounterPartyCode))
                    {
                        counterPartyCodeEmpty = true;
                    }
                    if (counterPartyCodeEmpty)
                    {
                        if (investorInfo.AccountType == "M")
                        {
                            investorInfo.CounterPartyCode = "01";
                            tmpCounterPartyCode = "信用通道";
                        }
                        else
                        {
                            investorInfo.CounterPartyCode = "00";
                            tmpCounterPartyCode = "普通通道";
                        }
                    }

                    investorInfo.AccountTypeTitle = tmpAccountType;
                    investorInfo.CounterPartyCodeTitle = tmpCounterPartyCode;
                    tmpDTSEnvInvestorInfo.CheckedInvesotrInfoList.Add(investorInfo);
                }
            }

            // An environment entry is appended even when it holds no accounts, so its name and
            // company code still reach the popup.
            lock (m_EnvInfoList)
            {
                m_EnvInfoList.Add(tmpDTSEnvInvestorInfo);
            }
        }

        /// <summary>
        /// Sync always requests a fund sync, whatever the auto-sync box says.
        /// </summary>
        private void btnSyncInvestor_Click(object sender, EventArgs e)
        {
            log.Info("sync investor started");
            m_CurButtonName = btnSyncInvestor.Name;
            this.CertifyAndSyncInvestor(true);
        }

        /// <summary>
        /// 设置资金账号同步
        /// </summary>
        /// <param name="investorListInfo"></param>
        public void RefreshInvestor(List<Dictionary<string, string>> investorListInfo)
        {
            log.Info("RefreshInvestor start");
            // The results are handed to a background thread, so the caller is not blocked. Grid
            // cells are then read and written on the UI thread.
            ParameterizedThreadStart pt = new ParameterizedThreadStart(SetSyncInvestor);
            // A background thread does not keep the process alive if the dialog and the app exit
            // first.
            Thread t = new Thread(pt);
            t.IsBackground = true;
            t.Start(investorListInfo);
        }

        /// <summary>
        /// 设置证券资金账号同步
        /// </summary>
        /// <param name="obj"></param>
        private void SetSyncInvestor(object obj)
        {
            // Grid work must happen on the UI thread. Off-thread calls re-enter through Invoke; if
            // the handle is missing or the form is disposed, the results are dropped.
            if (InvokeRequired)
            {
                if (IsHandleCreated && !IsDisposed)
                {
                    Invoke(new ParameterizedThreadStart(SetSyncInvestor), obj);
                }
                return;
            }
            List<Dictionary<string, string>> investorListInfo = obj as List<Dictionary<string, string>>;
            // Each result needs InvestorID and Status, and Status "0" means success. Success also
            // sets IsSync in the global list, even if no grid row matches.
            foreach (Dictionary<string, string> kv in investorListInfo)
            {

                if (kv.ContainsKey("InvestorID") && kv.ContainsKey("Status"))
                {
                    string tmpInvestorID = kv["InvestorID"];
                    string tmpStatus = kv["Status"];
                    DataGridViewRowInfo dataGridViewRowInfo;
                    log.InfoFormat("SyncInvestor InvestorID:{0}, status:{1}", tmpInvestorID, tmpStatus);
                    if (tmpStatus == "0")
                    {
                        lock (LuaFrameWork.CallBackClass.InvestorsLoginCheckedList)
                        {
                            if (LuaFrameWork.CallBackClass.InvestorsLoginCheckedList.ContainsKey(tmpInvestorID))
                            {
                                LuaFrameWork.CallBackClass.InvestorsLoginCheckedList[tmpInvestorID].IsSync = true;
                            }
                        }
                    }
                    // Only the first checked row with the same investor ID is updated.
                    foreach (DataGridViewRow dgvr in dataGridViewInvestorID.Rows)
                    {
                        if (dgvr.Cells["ColumnIsChecked"].Value != null && (bool)dgvr.Cells["ColumnIsChecked"].Value == true
                            && dgvr.Cells["ColumnInvestorID"].Value != null && dgvr.Cells["ColumnInvestorID"].Value.ToString() == tmpInvestorID)
                        {

                            //标记已完成了同步
                            dataGridViewRowInfo = null;
                            if (dgvr.Tag != null && dgvr.Tag is DataGridViewRowInfo)
                            {
                                dataGridViewRowInfo = dgvr.Tag as DataGridViewRowInfo;
                                if (dataGridViewRowInfo != null)
                                {
                                    dataGridViewRowInfo.CloudSyncCompleted = true;
                                }
                            }
                            if (tmpStatus == "0")
                            {
                                //标记已完成了同步
                                if (dataGridViewRowInfo != null)
                                {
                                    dataGridViewRowInfo.IsSync = true;
                                }
                                dgvr.Cells["ColumnSyncStatus"].Tag = true;
                                SetSyncInvestorStatus(dgvr, true, "同步成功");
                            }
                            else
                            {
                                // On failure in a modal dialog, the account loses its
                                // authenticated mark in the global list, so the caller does not
                                // treat it as ready.
                                dgvr.Cells["ColumnSyncStatus"].Tag = false;
                                SetSyncInvestorStatus(dgvr, false, "同步失败");
                                if (this.Modal)
                                {
                                    lock (LuaFrameWork.CallBackClass.InvestorsLoginCheckedList)
                                    {
                                        if (LuaFrameWork.CallBackClass.InvestorsLoginCheckedList.ContainsKey(tmpInvestorID))
                                        {
                                            LuaFrameWork.CallBackClass.InvestorsLoginCheckedList[tmpInvestorID].IsIDCSInvestorChecked = false;
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
            }

            // Completion requires every checked row to have its sync Tag set to true. Credit rows
            // get it when they are authenticated, so for example one synced "S" row plus one
            // authenticated "M" row counts as complete.
            bool result = true;
            foreach (DataGridViewRow dgvr in dataGridViewInvestorID.Rows)
            {
                if (dgvr.Cells["ColumnIsChecked"].Value != null && (bool)dgvr.Cells["ColumnIsChecked"].Value == true)
                {
                    if (dgvr.Cells["ColumnIsChecked"].Value != null && (bool)dgvr.Cells["ColumnIsChecked"].Value == true)
                    {
                        if (dgvr.Cells["ColumnSyncStatus"].Tag == null || (bool)dgvr.Cells["ColumnSyncStatus"].Tag == false)
                        {
                            result = false;
                            break;
                        }
                    }
                }
            }

            IsSyncInvestor = true;
            if (result)
            {
                try
                {
                    // Only the first completion goes on to show the message and close; a second
                    // one, or one arriving while a message box is open, returns here.
                    lock (m_LockObj)
                    {
                        log.InfoFormat("m_CloudSyncCompletedClose:{0}", m_CloudSyncCompletedClose);
                        if (m_CloudSyncCompletedClose || m_IsShowMessage)
                        {
                            return;
                        }
                        m_CloudSyncCompletedClose = true;
                    }
                    log.Info("cloudSyncCompleted true");
                    m_SyncOrCertifyCompleted = true;
                    SetStateBarCursorActive(false);
                    toolStripStatusLabelMsg.Text = "资金同步成功";
                    dataGridViewInvestorID.Refresh();
                    // The message box blocks until dismissed; after that the sync times are saved
                    // and the dialog closes with OK.
                    ShowMessage(string.Format("资金账号认证与同步成功，欢迎进入{0}，进入实盘交易！投资有风险，交易需谨慎！", LuaFrameWork.CallBackClass.HostName));

                    WriteSyncInvestorInfo();
                    log.InfoFormat("this.close,m_IsShowMessage:{0}", m_IsShowMessage);
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
                catch (Exception exp)
                {
                    log.Debug(exp);
                }
                finally
                {
                    // Reset even on failure, so a later round can complete.
                    m_CloudSyncCompletedClose = false;
                }

            }
        }

        /// <summary>
        /// 设置资金账号同步状态
        /// </summary>
        /// <param name="row"></param>
        /// <param name="result"></param>
        /// <param name="status"></param>
        private void SetSyncInvestorStatus(DataGridViewRow row, bool result, string status)
        {
            // Writes a status text into the sync column. Credit ("M") rows are left alone; a
            // missing type Tag is swallowed and the text is still written. Off-thread calls go
            // through Invoke.
            string accountType = "";
            try
            {
                accountType = row.Cells["ColumnAccountType"].Tag.ToString();
                if (accountType.ToUpper() == "M")
                {
                    return;
                }
            }
            catch (Exception)
            {
            }
            if (InvokeRequired)
            {
                if (IsHandleCreated && !IsDisposed)
                {
                    Invoke(new EventHandler(delegate
                    {
                        row.Cells["ColumnSyncStatus"].Value = status;
                    }));
                }
            }
            else
            {
                row.Cells["ColumnSyncStatus"].Value = status;
            }
        }

        /// <summary>
        /// 记录上一次同步资金的时间
        /// </summary>
        private void WriteSyncInvestorInfo()
        {
            // Saves the auto-sync choice and the sync time of every checked row whose sync Tag is
            // true, as "AutoSync:1;" (or 0) followed by "InvestorID:yyyyMMddHHmmss;" items. The
            // whole value is replaced, so accounts not synced this time lose their stored time.
            log.Info("WriteSyncInvestorInfo start");
            string reg = "";
            if (cbxAutoSyncInvestor.Checked)
            {
                reg += "AutoSync:1;";
            }
            else
            {
                reg += "AutoSync:0;";
            }
            foreach (DataGridViewRow row in dataGridViewInvestorID.Rows)
            {
                if (row.Cells["ColumnIsChecked"].Value != null && (bool)row.Cells["ColumnIsChecked"].Value == true
                    && (row.Cells["ColumnSyncStatus"].Tag != null && (bool)row.Cells["ColumnSyncStatus"].Tag == true)
                    )
                {
                    reg += string.Format("{0}:{1};", row.Cells["ColumnInvestorID"].Value.ToString(), DateTime.Now.ToString("yyyyMMddHHmmss"));
                }
            }
            log.InfoFormat("SyncInvestorInfo:{0}", reg);
            // Stored under the current user, in a subkey per host name beneath almetroKeyPath.
            StrategyMonitor.SMGui.Utils.DTSTools.WriteRegistryKey("CurrentUser", almetroKeyPath + "\\" + LuaFrameWork.CallBackClass.HostName, "SyncInvestorInfo", reg);
        }

        /// <summary>
        /// 读取上一次同步资金的时间
        /// </summary>
        private void ReadSyncInvestorInfo()
        {
            // Reads the value written by WriteSyncInvestorInfo. Items without exactly one ':' are
            // skipped, and a time that fails to parse throws, which stops the remaining items
            // because the try covers the whole loop.
            try
            {

                log.Info("ReadSyncInvestorInfo start");
                string lastSyncInvestor = StrategyMonitor.SMGui.Utils.DTSTools.ReadRegistryKey("CurrentUser", almetroKeyPath + "\\" + LuaFrameWork.CallBackClass.HostName, "SyncInvestorInfo");
                if (string.IsNullOrEmpty(lastSyncInvestor))
                {
                    return;
                }
                log.InfoFormat("ReadSyncInvestorInfo:{0}", lastSyncInvestor);
                string[] lastSyncInvestorArray = lastSyncInvestor.Split(';');
                foreach (string item in lastSyncInvestorArray)
                {
                    if (string.IsNullOrEmpty(item))
                    {
                        continue;
                    }
                    string[] items = item.Split(':');
                    if (items.Length == 2)
                    {
                        switch (items[0])
                        {
                            case "AutoSync":
                                if (items[1] == "1")
                                {
                                    cbxAutoSyncInvestor.Checked = true;
                                }
                                else
                                {
                                    cbxAutoSyncInvestor.Checked = false;
                                }
                                break;
                            default:
                                DateTime tmpDateTime = DateTime.ParseExact(items[1], "yyyyMMddHHmmss", null);
                                // Stored for display as yyyy-MM-dd HH:mm.
                                m_LastSyncInvestorDic[items[0]] = tmpDateTime.ToString("yyyy-MM-dd HH:mm");
                                break;
                        }

                    }
                }
            }
            catch (Exception exp)
            {
                log.Debug(exp);
            }
        }

        /// <summary>
        /// OK only when the global list is non-empty and every entry is authenticated; an empty
        /// list gives Cancel.
        /// </summary>
        private void IDCConfirmResult()
        {
            bool result = true;
            lock (LuaFrameWork.CallBackClass.InvestorsLoginCheckedList)
            {
                if (LuaFrameWork.CallBackClass.InvestorsLoginCheckedList.Count == 0)
                {
                    this.DialogResult = DialogResult.Cancel;
                    return;
                }
                foreach (KeyValuePair<string, LuaFrameWork.InvestorInfo> kv in LuaFrameWork.CallBackClass.InvestorsLoginCheckedList)
                {
                    if (!kv.Value.IsIDCSInvestorChecked)
                    {
                        result = false;
                        break;
                    }
                }
            }

            if (result)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// A modal close that does not come through an OK path is forced to Cancel. The success
        /// paths run after CertifyAndSyncInvestor, which has already set m_IsClickOK, so their OK
        /// result is kept.
        /// </summary>
        private void IDCConfirmInvestorDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("IDCConfirmInvestorDialog_FormClosing");
            if (!m_IsClickOK && this.Modal)
            {
                this.DialogResult = DialogResult.Cancel;
            }

        }

        /// <summary>
        /// 弹窗显示信息
        /// </summary>
        /// <param name="msg"></param>
        private void ShowMessage(string msg)
        {
            // Shows at most one message at a time; a second call while one is open returns at
            // once. The flag is held for as long as the box is open and is cleared in finally.
            lock (m_LockObj)
            {
                if (m_IsShowMessage)
                {
                    return;
                }
            }
            m_IsShowMessage = true;
            try
            {
                // Off the UI thread, the box is shown through Invoke with this form as owner; on
                // the UI thread it is shown without an owner.
                if (InvokeRequired)
                {
                    if (IsHandleCreated && !IsDisposed)
                    {
                        Invoke(new EventHandler(delegate
                       {
                           MessageBox.Show(this, msg, LuaFrameWork.CallBackClass.HostName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                       }));
                    }
                }
                else
                {
                    MessageBox.Show(msg, LuaFrameWork.CallBackClass.HostName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                m_IsShowMessage = false;
            }

        }

        /// <summary>
        /// Pressing in any cell closes the popup and resets its button cell. This runs before
        /// CellMouseClick handles the same press.
        /// </summary>
        private void dataGridViewInvestorID_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (m_IDCTreeListViewDialog == null || !m_IDCTreeListViewDialog.IsHandleCreated || m_IDCTreeListViewDialog.IsDisposed || m_IDCTreeListViewDialog.Tag == null)
            {
                return;
            }
            DataGridViewDisableButtonCell btnCell = m_IDCTreeListViewDialog.Tag as DataGridViewDisableButtonCell;
            m_IDCTreeListViewDialog.Close();
            m_IDCTreeListViewDialog = null;
            btnCell.Tag = false;
        }

        /// <summary>
        /// Pressing anywhere on the grid's own surface closes the popup in the same way.
        /// </summary>
        private void dataGridViewInvestorID_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_IDCTreeListViewDialog == null || !m_IDCTreeListViewDialog.IsHandleCreated || m_IDCTreeListViewDialog.IsDisposed || m_IDCTreeListViewDialog.Tag == null)
            {
                return;
            }
            DataGridViewDisableButtonCell btnCell = m_IDCTreeListViewDialog.Tag as DataGridViewDisableButtonCell;
            m_IDCTreeListViewDialog.Close();
            m_IDCTreeListViewDialog = null;
            btnCell.Tag = false;
        }

        /// <summary>
        /// Registers this form for the out-event only (IsOnlyRegistOutEvent true) and sends the
        /// synchronous request. Without a login session nothing is registered and the m_* session
        /// fields keep their defaults.
        /// </summary>
        private void RequestControlSSBean()
        {
            //internal event InputTradingPassword
            LuaFrameWork.ControlSSInstance.ControlSSBean controlSSBean = new LuaFrameWork.ControlSSInstance.ControlSSBean();
            controlSSBean.PortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.StrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.VersionID = CallBackClass.Loginss_VersionID;
            controlSSBean.InEventPortfolioID = CallBackClass.Loginss_PortfolioID;
            controlSSBean.InEventStrategyID = CallBackClass.Loginss_StrategyID;
            controlSSBean.InEventVersionID = CallBackClass.Loginss_VersionID;
            controlSSBean.InEventEventID = "InputTradingPassword";
            controlSSBean.EventID = m_EventID;
            controlSSBean.IsOnlyRegistOutEvent = true;
            IntPtr Session = StrategyMonitor.SMGui.Utils.DTSTools.CheckLoginSSStatus();
            if (Session == IntPtr.Zero)
            {
                return;
            }
            controlSSBean.Session = Session;
            AddEventListener(controlSSBean);
            m_StrategyID = controlSSBean.StrategyID;
            m_VersionID = controlSSBean.VersionID;
            m_Session = controlSSBean.Session;
            LuaFrameWork.ControlSSInstance.GetInstance().SendSynRequestMethod(controlSSBean.EventID, controlSSBean.StrategyID, controlSSBean.VersionID, "", controlSSBean.Session, m_RequestID, controlSSBean);
        }

        /// <summary>
        /// The first call fetches a request ID. The form is then registered once as receiver for
        /// that ID; later calls find the key and change nothing.
        /// </summary>
        private void AddEventListener(LuaFrameWork.ControlSSInstance.ControlSSBean controlSSBean)
        {
            if (m_RequestID == 0)
            {
                m_RequestID = LuaFrameWork.CallBackClass.GetRequestID();
            }
            lock (LuaFrameWork.CallBackClass.EventFieldInfoDic)
            {
                if (!LuaFrameWork.CallBackClass.EventFieldInfoDic.ContainsKey(m_RequestID))
                {
                    StrategyMonitor.Server.SSEventFieldInfo theEventFieldInfo = new SSEventFieldInfo();
                    theEventFieldInfo.ReceiverFormList.Add(this);
                    theEventFieldInfo.EventID = controlSSBean.InEventEventID;
                    if (LuaFrameWork.CallBackClass.EventFieldInfoDic.ContainsKey(m_RequestID))
                    {
                        LuaFrameWork.CallBackClass.EventFieldInfoDic.Remove(m_RequestID);
                    }
                    LuaFrameWork.CallBackClass.AddField4InvestorIDCheckEvent(theEventFieldInfo);
                    LuaFrameWork.CallBackClass.EventFieldInfoDic.Add(m_RequestID, theEventFieldInfo);
                }
            }
        }

        /// <summary>
        /// Sends one InputTradingPassword in-event carrying the investor, password, user, type and
        /// counter-party. The password is encrypted first when DTSClientEncryptPassword is "1".
        /// Without a session it returns without sending.
        /// </summary>
        private void SendCheckAccountMessage_Sub(string investorId, string dtsuserID, string accountType, string counterPartyCode, string pwd)
        {
            LuaFrameWork.ControlSSInstance.ControlSSBean controlSSBean = new LuaFrameWork.ControlSSInstance.ControlSSBean();
            controlSSBean.PortfolioID = LuaFrameWork.CallBackClass.Loginss_PortfolioID;
            controlSSBean.StrategyID = LuaFrameWork.CallBackClass.Loginss_StrategyID;
            controlSSBean.VersionID = LuaFrameWork.CallBackClass.Loginss_VersionID;
            controlSSBean.InEventPortfolioID = LuaFrameWork.CallBackClass.Loginss_PortfolioID;
            controlSSBean.InEventStrategyID = LuaFrameWork.CallBackClass.Loginss_StrategyID;
            controlSSBean.InEventVersionID = LuaFrameWork.CallBackClass.Loginss_VersionID;
            controlSSBean.InEventEventID = "InputTradingPassword";
            controlSSBean.EventID = m_EventID;
            controlSSBean.IsOnlyRegistOutEvent = false;
            controlSSBean.InEventCharDic["InvestorID"] = investorId;
            if (LuaFrameWork.CallBackClass.DTSClientEncryptPassword == "1")
            {
                pwd = LuaFrameWork.CommonClass.EncryptPassward(pwd);
            }
            controlSSBean.InEventCharDic["TradingPWD"] = pwd;
            controlSSBean.InEventCharDic["UserID"] = dtsuserID;
            controlSSBean.InEventCharDic["AccountType"] = accountType;
            controlSSBean.InEventCharDic["CounterPartyCode"] = counterPartyCode;
            IntPtr Session = StrategyMonitor.SMGui.Utils.DTSTools.CheckLoginSSStatus();
            if (Session == IntPtr.Zero)
            {
                return;
            }
            controlSSBean.Session = Session;
            AddEventListener(controlSSBean);
            log.InfoFormat("send InvestorIDCheck event investorId:{0}, dtsuserID:{1}, accountType:{2}, counterPartyCode:{3}", investorId, dtsuserID, accountType, counterPartyCode);
            LuaFrameWork.ControlSSInstance.GetInstance().DealInEvent(controlSSBean);
        }


        #region IEventListener 成员
        public void OnEventMessage(StrategyMonitor.Server.IEventMessage msg)
        {
        }

        /// <summary>
        /// Only InvestorIDCheck messages are handled; the request ID is logged but not compared.
        /// </summary>
        public void OnSSEventMessage(StrategyMonitor.Server.SSMessageContainer ssMsgContainer)
        {
            if (ssMsgContainer.EventID == m_EventID)
            {
                log.InfoFormat("Recevied InvestorIDCheck. RequestID:{0} , Investor:{1}, Status:{2}", ssMsgContainer.RequestID, ssMsgContainer.FieldInfoDic["InvestorID"].FieldValue.ToString().Trim(), ssMsgContainer.FieldInfoDic["Status"].FieldValue.ToString().Trim());
                DoSSEventMessage(ssMsgContainer);
            }
        }

        private void DoSSEventMessage(StrategyMonitor.Server.SSMessageContainer ssMsgContainer)
        {
            // Handles one authentication reply. Status "1" means failure; any other value is
            // treated as success. The matching checked row and the global entry are updated, the
            // environment is saved for the investor, and once all global entries are authenticated
            // the dialog either starts a fund sync or closes with OK.
            string investorId = ssMsgContainer.FieldInfoDic["InvestorID"].FieldValue.ToString().Trim();
            string status = ssMsgContainer.FieldInfoDic["Status"].FieldValue.ToString().Trim();
            string companyCode = "";
            string companyName = "";
            Boolean isDefault = false;
            DataGridViewRowInfo dataGridViewRowInfo;
            string rowInvestorId;
            foreach (DataGridViewRow dataGridViewRow in dataGridViewInvestorID.Rows)
            {
                if (dataGridViewRow.Cells["ColumnIsChecked"].Value != null && (bool)dataGridViewRow.Cells["ColumnIsChecked"].Value == true && dataGridViewRow.Tag != null)
                {
                    dataGridViewRowInfo = dataGridViewRow.Tag as DataGridViewRowInfo;
                    if (dataGridViewRowInfo != null)
                    {
                        rowInvestorId = dataGridViewRow.Cells["ColumnInvestorID"].Value.ToString();
                        if (rowInvestorId == investorId)
                        {
                            // A failure clears the row's status text; the row's authenticated flag
                            // is not changed.
                            if (status == "1")
                            {
                                SetSyncInvestorStatus(dataGridViewRow, true, "");
                                break;
                            }
                            dataGridViewRowInfo.IsIDCSInvestorChecked = true;
                            // Company code and name are captured so the environment can be saved
                            // to gdts_usersettings below.
                            companyCode = dataGridViewRow.Cells["ColumnDTSEnv"].Tag.ToString();
                            companyName = dataGridViewRow.Cells["ColumnDTSEnv"].Value.ToString();
                            SetSyncInvestorStatus(dataGridViewRow, true, "");
                            try
                            {
                                string tmpAccountType = dataGridViewRow.Cells["ColumnAccountType"].Tag.ToString();
                                // A credit account has no separate fund sync, so authentication
                                // alone marks it synced for the completion check in
                                // SetSyncInvestor.
                                if (tmpAccountType.ToUpper() == "M")//信用资金账号
                                {
                                    dataGridViewRowInfo.IsSync = true;
                                    dataGridViewRow.Cells["ColumnSyncStatus"].Tag = true;
                                }
                            }
                            catch (Exception)
                            {
                            }

                            break;
                        }
                    }
                }
            }

            Boolean isAllChecked = true;
            // An investor missing from the global list, or a failed reply, ends the method here,
            // before any saving or completion checks.
            lock (LuaFrameWork.CallBackClass.InvestorsLoginCheckedList)
            {
                if (LuaFrameWork.CallBackClass.InvestorsLoginCheckedList.ContainsKey(investorId))
                {
                    if (status == "1")
                    {
                        LuaFrameWork.CallBackClass.InvestorsLoginCheckedList[investorId].IsIDCSInvestorChecked = false;
                        return;
                    }
                    LuaFrameWork.CallBackClass.InvestorsLoginCheckedList[investorId].IsIDCSInvestorChecked = true;
                    if (LuaFrameWork.CallBackClass.InvestorsLoginCheckedList[investorId].AccountType.ToUpper() == "M")//信用资金账号
                    {
                        LuaFrameWork.CallBackClass.InvestorsLoginCheckedList[investorId].IsSync = true;
                    }
                }
                else
                {
                    return;
                }

                // Completion is judged over the whole global list, not only the grid rows.
                foreach (KeyValuePair<string, LuaFrameWork.InvestorInfo> kv in LuaFrameWork.CallBackClass.InvestorsLoginCheckedList)
                {
                    if (!kv.Value.IsIDCSInvestorChecked)
                    {
                        isAllChecked = false;
                        break;
                    }
                }
            }
            // The third part is isDefault, which stays false in this method, so the stored value
            // ends in ":False". LoadInvestorList compares that part with "true" in any case and
            // reads it as false.
            string updateSql = @"insert into gdts_usersettings(UserID,SettingID,SettingName,SettingValue,Description) values('{0}','{1}','资金账号所属环境的CompanyCode和环境名','{2}:{3}:{4}','资金账号所属环境的CompanyCode和环境名')";
            string tmpExecSql = "";
            try
            {
                if (!string.IsNullOrEmpty(companyCode) && !string.IsNullOrEmpty(companyName))
                {
                    // An update runs only when the stored value differs, and an insert only when
                    // no row exists. For example, company C1 with environment ProdA gives
                    // "C1:ProdA:False".
                    DataSet tmpDs = WebServiceHelper.GetInstance().Query(string.Format("select * from gdts_usersettings where UserID='{0}' and SettingID='{1}'", EscapeSqlValue(LuaFrameWork.CallBackClass.OwnerID), EscapeSqlValue(investorId)));
                    if (tmpDs != null && tmpDs.Tables.Count > 0 && tmpDs.Tables[0].Rows.Count > 0)
                    {
                        string oldSettingValue = tmpDs.Tables[0].Rows[0]["SettingValue"].ToString().Trim();
                        string newSettingValue = string.Format("{0}:{1}:{2}", companyCode, companyName, isDefault);
                        if (oldSettingValue != newSettingValue)
                        {
                            tmpExecSql = string.Format("update gdts_usersettings set SettingValue = '{0}' where UserID='{1}' and SettingID='{2}'", EscapeSqlValue(newSettingValue), EscapeSqlValue(LuaFrameWork.CallBackClass.OwnerID), EscapeSqlValue(investorId));
                        }
                    }
                    else
                    {
                        tmpExecSql = string.Format(updateSql, EscapeSqlValue(LuaFrameWork.CallBackClass.OwnerID), EscapeSqlValue(investorId), EscapeSqlValue(companyCode), EscapeSqlValue(companyName), isDefault);
                    }
                }
            }
            catch (Exception exp)
            {
                log.Debug(exp);
            }

            try
            {
                if (!string.IsNullOrEmpty(tmpExecSql))
                {
                    // A failed write is only logged; authentication still counts.
                    int i = WebServiceHelper.GetInstance().Execute(tmpExecSql);
                }
            }
            catch (Exception exp)
            {
                log.Debug(exp);
            }

            if (isAllChecked)
            {
                // A sync starts when the box is checked or the Sync button began this round. This
                // method does not wait for it: the dialog stays open until SetSyncInvestor
                // completes the round or the timeout timer resets it.
                if (cbxAutoSyncInvestor.Checked || m_CurButtonName == btnSyncInvestor.Name)
                {
                    foreach (DataGridViewRow dataGridViewRow in dataGridViewInvestorID.Rows)
                    {
                        if (dataGridViewRow.Cells["ColumnIsChecked"].Value != null && (bool)dataGridViewRow.Cells["ColumnIsChecked"].Value == true && dataGridViewRow.Tag != null)
                        {
                            dataGridViewRowInfo = dataGridViewRow.Tag as DataGridViewRowInfo;
                            if (dataGridViewRowInfo != null && dataGridViewRowInfo.IsIDCSInvestorChecked)
                            {
                                SetSyncInvestorStatus(dataGridViewRow, false, "正在同步");
                            }
                        }
                    }


                    toolStripStatusLabelMsg.Text = "正在同步资金...";
                    Thread t = new Thread(new ThreadStart(StrategyMonitor.SMGui.Utils.DTSTools.SubThreadSyncInvestor));
                    t.IsBackground = true;
                    t.Start();
                }
                else
                {
                    // Marking completion stops the timeout from resetting the screen before the
                    // message and the OK close.
                    m_SyncOrCertifyCompleted = true;
                    SetStateBarCursorActive(false);
                    toolStripStatusLabelMsg.Text = "资金账号认证成功";
                    dataGridViewInvestorID.Refresh();
                    ShowMessage(string.Format("资金账号认证成功，欢迎进入{0}，进入实盘交易！投资有风险，交易需谨慎！", LuaFrameWork.CallBackClass.HostName));
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }

        #endregion

        /// <summary>
        /// 跳过按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSkip_Click(object sender, EventArgs e)
        {
            // Closes with OK without authenticating; m_IsClickOK keeps FormClosing from turning
            // the result into Cancel.
            log.Info("btnSkip_Click");
            m_IsClickOK = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 启动超时定时器和状态栏动画，并禁用操作按钮
        /// </summary>
        private void TimerStart()
        {
            // Starts the dot animation, restarts the 30-second timeout from zero, and locks the
            // controls until TimerStop.
            timer1.Start();
            timer.Stop();
            timer.Start();
            this.buttonOK.Enabled = false;
            this.btnSyncInvestor.Enabled = false;
            this.cbxAutoSyncInvestor.Enabled = false;
            SetStateBarCursorActive(true);
        }

        /// <summary>
        /// Runs on timeout. In a modal dialog, global entries not yet synced lose their
        /// authenticated mark, so the next OK sends their events again. Authenticated but unsynced
        /// non-credit rows show "同步失败", unauthenticated rows are cleared, and the controls are
        /// unlocked.
        /// </summary>
        private void TimerStop()
        {
            if (this.Modal)
            {
                lock (LuaFrameWork.CallBackClass.InvestorsLoginCheckedList)
                {
                    foreach (KeyValuePair<string, LuaFrameWork.InvestorInfo> kv in LuaFrameWork.CallBackClass.InvestorsLoginCheckedList)
                    {
                        if (!kv.Value.IsSync)
                        {
                            //标记没有完成认证
                            kv.Value.IsIDCSInvestorChecked = false;
                        }
                    }
                }
            }
            DataGridViewRowInfo dataGridViewRowInfo;
            foreach (DataGridViewRow dataGridViewRow in dataGridViewInvestorID.Rows)
            {
                if (dataGridViewRow.Cells["ColumnIsChecked"].Value != null && (bool)dataGridViewRow.Cells["ColumnIsChecked"].Value == true && dataGridViewRow.Tag != null)
                {
                    dataGridViewRowInfo = dataGridViewRow.Tag as DataGridViewRowInfo;
                    if (dataGridViewRowInfo != null && dataGridViewRowInfo.IsInvestorChecked)
                    {
                        if (dataGridViewRowInfo.IsIDCSInvestorChecked)
                        {
                            if (!dataGridViewRowInfo.IsSync)
                            {
                                try
                                {
                                    string tmpAccountType = dataGridViewRow.Cells["ColumnAccountType"].Tag.ToString();
                                    if (tmpAccountType.ToUpper() != "M")//信用资金账号
                                    {
                                        SetSyncInvestorStatus(dataGridViewRow, false, "同步失败");
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                        else
                        {
                            SetSyncInvestorStatus(dataGridViewRow, false, "");
                        }
                    }
                }
            }
            dataGridViewInvestorID.Refresh();

            timer1.Stop();
            timer.Stop();
            this.buttonOK.Enabled = true;
            this.btnSyncInvestor.Enabled = true;
            this.cbxAutoSyncInvestor.Enabled = true;
            SetStateBarCursorActive(false);
            toolStripStatusLabelMsg.Text = "";
        }

        /// <summary>
        /// Does nothing while a message box is open, so the spinner state is not changed behind it.
        /// </summary>
        private void SetStateBarCursorActive(bool isActive)
        {
            if (m_IsShowMessage)
            {
                return;
            }
            loadingCircleToolStripMenuItem1.LoadingCircleControl.Visible = isActive;
            loadingCircleToolStripMenuItem1.LoadingCircleControl.Active = isActive;
        }

        /// <summary>
        /// The timeout only resets the screen if no round has completed.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (!m_SyncOrCertifyCompleted)
            {
                TimerStop();
            }
        }

        /// <summary>
        /// Cycles the trailing dots of a status text: "..." becomes ".", "." becomes "..", and ".."
        /// becomes "...". Replace changes every match, which is harmless because the texts used
        /// contain dots only at the end; text without trailing dots is left alone.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (m_IsShowMessage)
            {
                return;
            }
            if (toolStripStatusLabelMsg.Text.EndsWith("..."))
            {
                toolStripStatusLabelMsg.Text = toolStripStatusLabelMsg.Text.Replace("...", ".");
            }
            else if (toolStripStatusLabelMsg.Text.EndsWith(".."))
            {
                toolStripStatusLabelMsg.Text = toolStripStatusLabelMsg.Text.Replace("..", "...");
            }
            else if (toolStripStatusLabelMsg.Text.EndsWith("."))
            {
                toolStripStatusLabelMsg.Text = toolStripStatusLabelMsg.Text.Replace(".", "..");
            }
        }

        /// <summary>
        /// 认证账号并同步账号
        /// </summary>
        /// <param name="isSyncInvestor"></param>
        private void CertifyAndSyncInvestor(bool isSyncInvestor)
        {
            // Collects the checked rows, records them in the global list, and either finishes or
            // syncs at once when all are already authenticated, or otherwise sends an
            // authentication event for each account not yet authenticated.
            try
            {
                if (dataGridViewInvestorID.Rows.Count == 0)
                {
                    MessageBox.Show("您还没有认证任何资金账号，请先在券商生产环境中认证资金账号。", LuaFrameWork.CallBackClass.HostName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                bool isChecked = false;
                Dictionary<string, LuaFrameWork.InvestorInfo> idcsNeedCheckinvestorInfoDic = new Dictionary<string, LuaFrameWork.InvestorInfo>();

                DataGridViewRowInfo dataGridViewRowInfo;
                string counterPartyCode, investorId, accountType, password, baMapID, companyCode, companyName;
                LuaFrameWork.InvestorInfo investorInfo;
                foreach (DataGridViewRow dataGridViewRow in dataGridViewInvestorID.Rows)
                {
                    // The cell Tags read below are always set by AddInvestor, so their ToString
                    // calls meet a value.
                    if (dataGridViewRow.Cells["ColumnIsChecked"].Value != null && (bool)dataGridViewRow.Cells["ColumnIsChecked"].Value == true && dataGridViewRow.Tag != null)
                    {
                        dataGridViewRowInfo = dataGridViewRow.Tag as DataGridViewRowInfo;
                        if (dataGridViewRowInfo != null)
                        {

                            counterPartyCode = dataGridViewRow.Cells["ColumnCounterPartyCodeTitle"].Tag.ToString();
                            investorId = dataGridViewRow.Cells["ColumnInvestorID"].Value.ToString();
                            accountType = dataGridViewRow.Cells["ColumnAccountType"].Tag.ToString();
                            password = dataGridViewRowInfo.Password;
                            baMapID = dataGridViewRowInfo.BAMapID;
                            companyCode = dataGridViewRow.Cells["ColumnDTSEnv"].Tag.ToString();
                            companyName = dataGridViewRow.Cells["ColumnDTSEnv"].Value.ToString();
                            if (dataGridViewRowInfo.IsInvestorChecked)
                            {
                                isChecked = true;

                                // Accounts not yet authenticated are queued for an event and have
                                // their sync text cleared; already authenticated ones show "正在同步".
                                if (!dataGridViewRowInfo.IsIDCSInvestorChecked)
                                {
                                    investorInfo = new LuaFrameWork.InvestorInfo();
                                    investorInfo.AccountType = accountType;
                                    investorInfo.BAMapID = baMapID;
                                    investorInfo.CounterPartyCode = counterPartyCode;
                                    investorInfo.Password = password;
                                    investorInfo.Status = true;
                                    idcsNeedCheckinvestorInfoDic[investorId] = investorInfo;
                                    if (accountType.ToUpper() != "M")//信用资金账号
                                    {
                                        dataGridViewRow.Cells["ColumnSyncStatus"].Value = "";
                                    }
                                }
                                else
                                {
                                    if (accountType.ToUpper() != "M")//信用资金账号
                                    {
                                        dataGridViewRow.Cells["ColumnSyncStatus"].Value = "正在同步";
                                    }
                                }
                            }

                            if (dataGridViewRowInfo.IsInvestorChecked)
                            {
                                // Existing global entries are kept as they are; only missing
                                // accounts are added, with the row's current flags.
                                lock (LuaFrameWork.CallBackClass.InvestorsLoginCheckedList)
                                {
                                    if (!LuaFrameWork.CallBackClass.InvestorsLoginCheckedList.ContainsKey(investorId))
                                    {
                                        investorInfo = new LuaFrameWork.InvestorInfo();
                                        investorInfo.AccountType = accountType;
                                        investorInfo.BAMapID = baMapID;
                                        investorInfo.CounterPartyCode = counterPartyCode;
                                        investorInfo.Password = password;
                                        investorInfo.Status = true;
                                        investorInfo.IsIDCSInvestorChecked = dataGridViewRowInfo.IsIDCSInvestorChecked;
                                        investorInfo.MainControlBarHandle = dataGridViewRowInfo.MainControlBarHandle;
                                        LuaFrameWork.CallBackClass.InvestorsLoginCheckedList[investorId] = investorInfo;
                                    }
                                }
                            }


                        }
                    }
                }
                // Rows exist but none is authenticated, so nothing can be sent.
                if (!isChecked)
                {
                    MessageBox.Show("您还没有认证任何资金账号，请先在券商生产环境中认证资金账号。", LuaFrameWork.CallBackClass.HostName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                //点击ok按钮立刻退出，点击sync investor则需等待SSv64的回应之后再退出
                if (idcsNeedCheckinvestorInfoDic.Count == 0)
                {
                    log.InfoFormat("idcsNeedCheckinvestorInfoDic.Count:{0}", idcsNeedCheckinvestorInfoDic.Count);
                    if (isSyncInvestor)
                    {
                        toolStripStatusLabelMsg.Text = "正在同步资金...";
                        TimerStart();
                        Thread t = new Thread(new ThreadStart(StrategyMonitor.SMGui.Utils.DTSTools.SubThreadSyncInvestor));
                        t.IsBackground = true;
                        t.Start();
                    }
                    else
                    {
                        m_IsClickOK = true;
                        DialogResult = DialogResult.OK;
                        this.Close();
                    }

                    return;
                }
                // Otherwise one event is sent per account; DoSSEventMessage handles the replies,
                // and the timeout resets the screen if they do not all arrive.
                toolStripStatusLabelMsg.Text = "云环境正在认证资金账号...";
                TimerStart();
                foreach (KeyValuePair<string, LuaFrameWork.InvestorInfo> kv in idcsNeedCheckinvestorInfoDic)
                {
                    SendCheckAccountMessage_Sub(kv.Key, CallBackClass.OwnerID, kv.Value.AccountType, kv.Value.CounterPartyCode, kv.Value.Password);
                    //防止IDCSv64因处理不及时消息队列消息满异常。
                    Thread.Sleep(30);
                }
            }
            catch (Exception exp)
            {
                log.Debug(exp);
            }
            finally
            {
                // Set on every path, including early returns and exceptions, so a later close
                // keeps whatever result has been set.
                m_IsClickOK = true;
            }
        }



        /// <summary>
        /// Registry path under the current user; ReadSyncInvestorInfo and WriteSyncInvestorInfo
        /// append the host name to it.
        /// </summary>
        public static string almetroKeyPath = "Software\\AlmeTro\\StrategyStudio";

        #region RowComparer
        //按照账号类型和认证时间排序
        private class RowComparer : System.Collections.IComparer
        {
            /// <summary>
            /// The field is static, so the most recently constructed comparer sets the direction
            /// for every instance.
            /// </summary>
            private static int sortOrderModifier = 1;

            public RowComparer(SortOrder sortOrder)
            {
                if (sortOrder == SortOrder.Descending)
                {
                    sortOrderModifier = -1;
                }
                else if (sortOrder == SortOrder.Ascending)
                {
                    sortOrderModifier = 1;
                }
            }

            /// <summary>
            /// Orders rows by the account-type rank string, then by the check-time string; for
            /// example rank "1" (S) sorts before "2" (F), and within a rank an earlier time comes
            /// first. A null sort cell would throw, which the caller catches.
            /// </summary>
            public int Compare(object x, object y)
            {
                DataGridViewRow DataGridViewRow1 = (DataGridViewRow)x;

                DataGridViewRow DataGridViewRow2 = (DataGridViewRow)y;
                int CompareResult = System.String.Compare(
                DataGridViewRow1.Cells["ColumnAccoutTypeSort"].Value.ToString(),
                DataGridViewRow2.Cells["ColumnAccoutTypeSort"].Value.ToString());
                if (CompareResult == 0)
                {
                    CompareResult = System.String.Compare(
                    DataGridViewRow1.Cells["ColumnCheckedTimeSort"].Value.ToString(),
                    DataGridViewRow2.Cells["ColumnCheckedTimeSort"].Value.ToString());
                }
                return (CompareResult * sortOrderModifier);

            }
        }
        #endregion
    }
}
