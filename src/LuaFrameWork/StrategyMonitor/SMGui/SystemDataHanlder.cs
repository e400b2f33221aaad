/*
 * Holds the per-session state of the strategy monitor GUI: user and connection settings, window
 * geometry, SS session status, and shared registries of callbacks, dialogs and PSV entries that
 * other code reads and fills. Almost every member is a plain property over a field. The Guid
 * setter also builds a new XmlHandler from the value, so setting Guid replaces any XmlHandler
 * assigned earlier. The collections are created with the instance and have public setters, so
 * callers can share them or swap them out. Volatile fields and a ManualResetEvent let threads
 * exchange SS session state, and IsL2CStrategy needs MainFormInstance set before it is called.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Data;
using LuaFrameWork.SMGui;
using static LuaFrameWork.CallBackClass;
using LuaFrameWork.LocalLuaVM;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.Common;
using SMLibrary.SMGui.CustomerControls;
using LuaFrameWork.SMGui.Utils;

namespace StrategyMonitor.SMGui
{
    /// <summary>
    /// Adds monitor-specific state to CommonSystemDataHandler; one instance is meant to be shared,
    /// so its collections are handed out by reference rather than copied.
    /// </summary>
    public class SystemDataHanlder : CommonSystemDataHandler
    {
        private IntPtr mainFormHandler;    
        private MainForm mainFormInstance;
        private string guid = string.Empty;
        private string userID = string.Empty;
        private string userName = string.Empty;
        private string hostIp = string.Empty;
        private string hostPort = string.Empty;
        private IntPtr parentHandle = IntPtr.Zero; 
        private string strategyName = string.Empty;
        private string scsGuiEditSubject = string.Empty;
        private string scsMonitorSubject = string.Empty;
        private string modelName = string.Empty;
        private string routeInfo;
        private Common.XmlHandler xmlHandler;
        private int locationX;
        private int locationY;
        private int width;
        private int height;
        private string userType;
        private string sslCalpSubject;
        private string sslPort;
        private string loginSequence;
        private string mainWorkSpaceID = string.Empty;

        /// <summary>
        /// Keyed by string; each EventDialogInfo pairs one SSMessageContainer with the EventDialog
        /// windows that belong to it.
        /// </summary>
        private Dictionary<string, EventDialogInfo> eventDialogCallBackInfo = new Dictionary<string, EventDialogInfo>();
        private List<PSV> allPsvList = new List<PSV>();
        /// <summary>
        /// Status for each PSV; a StatusInfo created without a value reports -2 until a caller
        /// assigns SsStatus.
        /// </summary>
        private Dictionary<PSV, StatusInfo> allPsvStatusDic = new Dictionary<PSV, StatusInfo>();
        private List<PSV> allG59PsvList = new List<PSV>();

        private Dictionary<string, ComboBoxInfo> savedOutEventCallBackInfo = new Dictionary<string, ComboBoxInfo>();
        private Dictionary<string, GridComboHelperInfo> gridViewEventCallBackInfo = new Dictionary<string, GridComboHelperInfo>();
        private Dictionary<string, DialogWorkSpace> dicDialogWorkSpace = new Dictionary<string, DialogWorkSpace>();

        private List<string> messageIDList = new List<string>(); 

        /// <summary>
        /// Nested map per PSV from one int to another; the inner dictionaries are created and
        /// filled by callers through SsRequestIdDic.
        /// </summary>
        private Dictionary<PSV, Dictionary<int, int>> ssRequestIdDic = new Dictionary<PSV, Dictionary<int, int>>();

        /// <summary>
        /// Stays null unless the constructor is passed true, so users of InvestorIDForm must handle
        /// null.
        /// </summary>
        private InvestorIDForm investorIDForm = null;
        private List<PSV> ssOperationList = new List<PSV>();
        /// <summary>
        /// Created unsignaled, so WaitOne blocks until some thread calls Set; it then stays
        /// signaled for all waiters until Reset is called.
        /// </summary>
        public ManualResetEvent InitialSSSessionEvent = new ManualResetEvent(false);
        /// <summary>
        /// Volatile so that a write on one thread is seen by reads on others without a lock; starts
        /// at -1, which is distinct from the -2 default in StatusInfo.
        /// </summary>
        private volatile int ssStatus = -1;
        /// <summary>
        /// Starts at int.MinValue and holds that value until a caller assigns FirstRequestID.
        /// </summary>
        private volatile int firstRequestID = int.MinValue;
        /// <summary>
        /// Public volatile flags that other threads read and write directly, without going through
        /// a property.
        /// </summary>
        public volatile bool isDataChangeSound = true;
        public volatile bool isDateComingFlag = false;
        private string isNewsSm = string.Empty;
        /// <summary>
        /// The form is built only when the flag is true; for example new SystemDataHanlder(false)
        /// leaves InvestorIDForm null.
        /// </summary>
        public SystemDataHanlder(bool isNeedInvesortFormFlag)
        {
            if (isNeedInvesortFormFlag && null == investorIDForm)
            {
                investorIDForm = new InvestorIDForm();
            }
        }
        public IntPtr MainFormHandler
        {
            get { return mainFormHandler; }
            set { mainFormHandler = value; }
        }
        public MainForm MainFormInstance
        {
            get { return mainFormInstance; }
            set { mainFormInstance = value; }
        }
        /// <summary>
        /// Reads and writes go through the volatile field, so access through this property is also
        /// volatile.
        /// </summary>
        public int SsStatus
        {
            get { return ssStatus; }
            set { ssStatus = value; }
        }
        public string RouteInfo
        {
            get { return routeInfo; }
            set { routeInfo = value; }
        }
        public string Guid
        {
            get { return guid; }
            set
            {
                // The handler is built before guid is assigned, so if the XmlHandler constructor
                // throws, guid keeps its previous value.
                xmlHandler = new Common.XmlHandler(value);
                guid = value;
            }
        }


        /// <summary>
        /// Can be replaced on its own, but the next Guid assignment overwrites it with a handler
        /// built from the new value.
        /// </summary>
        public StrategyMonitor.SMGui.Common.XmlHandler XmlHandler
        {
            get { return xmlHandler; }
            set { xmlHandler = value; }
        }
        public string UserID
        {
            get { return userID; }
            set { userID = value; }
        }
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }
        public string HostIp
        {
            get { return hostIp; }
            set { hostIp = value; }
        }
        public string HostPort
        {
            get { return hostPort; }
            set { hostPort = value; }
        }
        public IntPtr ParentHandle
        {
            get { return parentHandle; }
            set { parentHandle = value; }
        }
        public string StrategyName
        {
            get { return strategyName; }
            set { strategyName = value; }
        }
        public int LocationX
        {
            get { return locationX; }
            set { locationX = value; }
        }
        public int LocationY
        {
            get { return locationY; }
            set { locationY = value; }
        }
        public int Width
        {
            get { return width; }
            set { width = value; }
        }
        public int Height
        {
            get { return height; }
            set { height = value; }
        }
        public string ScsGuiEditSubject
        {
            get { return scsGuiEditSubject; }
            set { scsGuiEditSubject = value; }
        }
        public string ScsMonitorSubject
        {
            get { return scsMonitorSubject; }
            set { scsMonitorSubject = value; }
        }
        public string ModelName
        {
            get { return modelName; }
            set { modelName = value; }
        }
        public string UserType
        {
            get { return userType; }
            set { userType = value; }
        }
        public string SslCalpSubject
        {
            get { return sslCalpSubject; }
            set { sslCalpSubject = value; }
        }
        public string SSLPort
        {
            get { return sslPort; }
            set { sslPort = value; }
        }
        public string LoginSequence
        {
            get { return loginSequence; }
            set { loginSequence = value; }
        }
        public string MainWorkSpaceID
        {
            get { return mainWorkSpaceID; }
            set { mainWorkSpaceID = value; }
        }
        public Dictionary<string, EventDialogInfo> EventDialogCallBackInfo
        {
            get { return eventDialogCallBackInfo; }
            set { eventDialogCallBackInfo = value; }
        }
        /// <summary>
        /// The setter replaces the reference; code that kept the old list does not see later
        /// changes, and this holds for every collection property here.
        /// </summary>
        public List<PSV> AllPsvList
        {
            get { return allPsvList; }
            set { allPsvList = value; }
        }
        public Dictionary<PSV, StatusInfo> AllPsvStatusDic
        {
            get { return allPsvStatusDic; }
            set { allPsvStatusDic = value; }
        }
        public List<PSV> AllG59PsvList
        {
            get { return allG59PsvList; }
            set { allG59PsvList = value; }
        }
        public Dictionary<string, ComboBoxInfo> SavedOutEventCallBackInfo
        {
            get { return savedOutEventCallBackInfo; }
            set { savedOutEventCallBackInfo = value; }
        }
        public Dictionary<string, GridComboHelperInfo> GridViewEventCallBackInfo
        {
            get { return gridViewEventCallBackInfo; }
            set { gridViewEventCallBackInfo = value; }
        }
        public Dictionary<string, DialogWorkSpace> DicDialogWorkSpace
        {
            get { return dicDialogWorkSpace; }
            set { dicDialogWorkSpace = value; }
        }
        public List<string> MessageIDList
        {
            get { return messageIDList; }
            set { messageIDList = value; }
        }
        public Dictionary<PSV, Dictionary<int, int>> SsRequestIdDic
        {
            get { return ssRequestIdDic; }
            set { ssRequestIdDic = value; }
        }
        public InvestorIDForm InvestorIDForm
        {
            get { return investorIDForm; }
            set { investorIDForm = value; }
        }
        public List<PSV> SsOperationList
        {
            get { return ssOperationList; }
            set { ssOperationList = value; }
        }
        public int FirstRequestID
        {
            get { return firstRequestID; }
            set { firstRequestID = value; }
        }
        public string IsNewsSm
        {
            get { return isNewsSm; }
            set { isNewsSm = value; }
        }
        /// <summary>
        /// Holds a separate volatile status for each PSV, starting at -2.
        /// </summary>
        public class StatusInfo
        {
            private volatile int ssStatus = -2;
            public int SsStatus
            {
                get { return ssStatus; }
                set { ssStatus = value; }
            }
        }
        /// <summary>
        /// Starts with an empty message container and an empty dialog list, so callers can add to
        /// them at once without null checks.
        /// </summary>
        public class EventDialogInfo
        {
            private SSMessageContainer ssMsgContainer = new SSMessageContainer();
            private List<EventDialog> eventDialogList = new List<EventDialog>();
            public SSMessageContainer SsMsgContainer
            {
                get { return ssMsgContainer; }
                set { ssMsgContainer = value; }
            }
            public List<EventDialog> EventDialogList
            {
                get { return eventDialogList; }
                set { eventDialogList = value; }
            }
        }
        /// <summary>
        /// Pairs the rows in a DataTable with the ComboBox controls that display them; DisplayType
        /// is 0 until it is set.
        /// </summary>
        public class ComboBoxInfo
        {
            private DataTable dtComboBox = new DataTable();
            private int displayType;
            private List<ComboBox> comboBoxList = new List<ComboBox>();
            public int DisplayType
            {
                get { return displayType; }
                set { displayType = value; }
            }
            public DataTable DtComboBox 
            {
                get { return dtComboBox; }
                set { dtComboBox = value; }  
            }
            public List<ComboBox> ComboBoxList
            {
                get { return comboBoxList; }
                set { comboBoxList = value; }
            }
        }
        /// <summary>
        /// Wraps a list of CGridComboHelper objects that starts empty.
        /// </summary>
        public class GridComboHelperInfo
        {
            private List<CGridComboHelper> gridComboHelperList = new List<CGridComboHelper>();
            public List<CGridComboHelper> GridComboHelperList
            {
                get { return gridComboHelperList; }
                set { gridComboHelperList = value; }
            }
        }
        /// <summary>
        /// Returns true only when both tests pass: run mode DTSServerRunSS and client mode
        /// BackgroundRunL2C. DTSServerRunSS with any other client mode returns false, and a null
        /// MainFormInstance throws a NullReferenceException.
        /// </summary>
        public bool IsL2CStrategy()
        {
            if (mainFormInstance.TheServerRunMode == StrategyRunMode.DTSServerRunSS
                && ClientMode == LuaFrameWork.ClientMode.BackgroundRunL2C)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Dialog windows keyed by string; the property below exposes the same dictionary to
        /// callers.
        /// </summary>
        private Dictionary<string, DialogMainForm> showOneWSDialogs = new Dictionary<string, DialogMainForm>();
        /// <summary>
        /// Starts as an empty string rather than null, so callers can use it before it is assigned.
        /// </summary>
        private string m_ParamDatas = "";
        private string m_StrategyVisible = ""; 
        public string ParamDatas { 
            get { return m_ParamDatas; }
            set { m_ParamDatas = value; }
        }
        public string StrategyVisible {
            get { return m_StrategyVisible; }
            set { m_StrategyVisible = value; }
        }
        
        /// <summary>
        /// Holds -1 until a caller assigns StyleIndex.
        /// </summary>
        private int styleIndex = -1;

        public Dictionary<string,DialogMainForm> ShowOneWSDialogs
        {
            get { return showOneWSDialogs; }
            set { showOneWSDialogs = value; }
        }
 
        public int StyleIndex
        {
            get { return styleIndex; }
            set { styleIndex = value; }
        }

      

        /// <summary>
        /// There is no setter, so every caller locks on the same object for the life of this
        /// instance.
        /// </summary>
        private object m_Lock4LuaTools = new object();

        public object Lock4LuaTools
        {
            get { return m_Lock4LuaTools; }
        }
    }
}
