using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using log4net;
using LuaFrameWork;
using LuaFrameWork.SMGui;
using LuaFrameWork.LocalLuaVM;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.Common;

namespace StrategyMonitor.SMGui.Utils
{
    /// <summary>
    /// The shared state of the monitor's tools (log, the lock of the local data files, the
    /// reference tables the Lua side queries) and the helpers the controls share: which messages
    /// a control takes, commands to controls, fonts for the chart, file search, INI and CSV
    /// writing, strategy lookups and in-events.
    /// </summary>
    public partial class DTSTools
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(DTSTools));
        private static CommonAccess dbAccess = new CommonAccess();

        /// <summary>
        /// One lock for the local data files that several threads read and write, with a timeout
        /// in milliseconds and counters of the reads, writes and timed-out waits.
        /// </summary>
        public static ReaderWriterLock readWriteLock = new ReaderWriterLock();
        public static int timeOut = 10000;
        public static int reads;
        public static int writes;
        public static int readerTimeouts;
        public static int writerTimeouts;

        private static bool m_IsReadWebDisconMessage;
        private static bool m_WebDisconMessageShowing;

        private const string UserModelLuaPath = "\\lua\\user\\";
        private const string SystemModeLuaPath = "\\lua\\system\\";

        /// <summary>
        /// The reference tables QuerySMData searches, set once they are loaded.
        /// </summary>
        public static DataTable DtIssueCode;
        public static DataTable DtIssueMarket;
        public static DataTable DtMarketCode;
        public static DataTable DtIndexHeadData;
        public static DataTable DtProductMaster;
        public static DataTable DtPriceTick;

        /// <summary>
        /// Field types of messages built here (those of SSMessageContainer.FieldType).
        /// </summary>
        public enum FieldMask
        {
            F_NUM = 1,
            F_STRING = 2
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct LOGFONT
        {
            public int lfHeight;
            public int lfWidth;
            public int lfEscapement;
            public int lfOrientation;
            public int lfWeight;
            public byte lfItalic;
            public byte lfUnderline;
            public byte lfStrikeOut;
            public byte lfCharSet;
            public byte lfOutPrecision;
            public byte lfClipPrecision;
            public byte lfQuality;
            public byte lfPitchAndFamily;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string lfFaceName;
        }

        /// <summary>
        /// Whether a message for this monitor is its own data to show as it comes: true when the
        /// strategy runs in the monitor (pure Lua), where each control takes what its out-event
        /// sends; false on the strategy server, where only registered requests count.
        /// </summary>
        public static bool CheckDataMatch(int requestID, string guid)
        {
            SystemDataHanlder sdh = BaseForm.GetSystemDataHandler(guid);
            return BaseForm.Preview_Flag || sdh == null || sdh.StrategyRunMode != StrategyRunMode.DTSServerRunSS;
        }

        /// <summary>
        /// Whether a message answers the request myRequestID: on the strategy server only that ID
        /// with its field info registered, in the monitor also the broadcast ID 0.
        /// </summary>
        public static bool CheckDataMatch(int requestID, int myRequestID, string guid)
        {
            if (!CheckDataMatch(requestID, guid))
            {
                return requestID == myRequestID && CallBackClass.EventFieldInfoDic.ContainsKey(requestID);
            }
            return requestID == 0 || requestID == myRequestID;
        }

        /// <summary>
        /// Carries out a command message on a control: Clear empties it, Refresh repaints it.
        /// Returns true when the message was a command (and so holds no data).
        /// </summary>
        public static bool ProcCmd4Control(Control control, SSMessageContainer ssMsgContainer)
        {
            if (ssMsgContainer == null || ssMsgContainer.EventMsgType != EEventMsgType.Command)
            {
                return false;
            }
            if (ssMsgContainer.EventCommandType == EEventCommandType.Clear)
            {
                if (control is ComboBox)
                {
                    ((ComboBox)control).Items.Clear();
                }
                if (control is DataGridView && ((DataGridView)control).DataSource == null)
                {
                    ((DataGridView)control).Rows.Clear();
                }
                else if (!(control is NumericUpDown) && !(control is DataGridView))
                {
                    control.Text = string.Empty;
                }
            }
            control.Refresh();
            return true;
        }

        /// <summary>
        /// The LOGFONT of a layout font, as the chart control takes it.
        /// </summary>
        public static LOGFONT CSharpFontToLogFont(CustomFont font)
        {
            LOGFONT lf = new LOGFONT();
            if (font == null)
            {
                font = new CustomFont();
            }
            float size = font.Size > 0 ? font.Size : 9;
            lf.lfHeight = -(int)Math.Round(size * 96 / 72);
            lf.lfWeight = font.Bold ? 700 : 400;
            lf.lfItalic = (byte)(font.Italic ? 1 : 0);
            lf.lfCharSet = 1;
            string face = !string.IsNullOrEmpty(font.FontFamilyName) ? font.FontFamilyName : (font.Type != null ? font.Type.Name : SystemFonts.DefaultFont.FontFamily.Name);
            lf.lfFaceName = face;
            return lf;
        }

        public static byte[] LogfontToByteArray(LOGFONT logFont)
        {
            int size = Marshal.SizeOf(typeof(LOGFONT));
            byte[] bytes = new byte[size];
            IntPtr p = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(logFont, p, false);
                Marshal.Copy(p, bytes, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(p);
            }
            return bytes;
        }

        /// <summary>
        /// The node named name (full path "parent.child" of names) under root, searched depth first.
        /// </summary>
        public static TreeNode GetTNByName(TreeNode root, string name)
        {
            if (root == null)
            {
                return null;
            }
            if (root.Name == name)
            {
                return root;
            }
            foreach (TreeNode node in root.Nodes)
            {
                TreeNode found = GetTNByName(node, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// The portfolio, strategy and version of userID's strategy: the given ones where they
        /// are set, the rest from the user's portfolio strategy table (latest version).
        /// </summary>
        public static CallBackClass.PSV GetPSVInfoFromDB(string userID, string portfolioID, string strategyID, string versionID)
        {
            string sql = string.Format(CommonAccess.QUERY_PSVVERSION_BYSTRATEGYID, EscapeSqlValue(userID), EscapeSqlValue(strategyID));
            return PSVFromRows(sql, portfolioID, strategyID, versionID);
        }

        /// <summary>
        /// As GetPSVInfoFromDB, by portfolio and strategy whatever the user.
        /// </summary>
        public static CallBackClass.PSV GetPSVInfoFromDBByPS(string portfolioID, string strategyID, string versionID)
        {
            string sql = string.Format(CommonAccess.QUERY_PSVVERSION_BYPANDS, EscapeSqlValue(portfolioID), EscapeSqlValue(strategyID));
            return PSVFromRows(sql, portfolioID, strategyID, versionID);
        }

        private static CallBackClass.PSV PSVFromRows(string sql, string portfolioID, string strategyID, string versionID)
        {
            CallBackClass.PSV psv = new CallBackClass.PSV();
            psv.strategyID = strategyID ?? string.Empty;
            psv.portfolioID = portfolioID ?? string.Empty;
            psv.versionID = versionID ?? string.Empty;
            DataTable dt = null;
            try
            {
                dt = dbAccess.GetPSVInfo(CallBackClass.ClientSession, sql);
            }
            catch (Exception ex)
            {
                log.Error("GetPSVInfoFromDB", ex);
            }
            if (dt == null)
            {
                return psv;
            }
            foreach (DataRow row in dt.Rows)
            {
                if (psv.portfolioID.Length > 0 && row["PortfolioID"].ToString() != psv.portfolioID)
                {
                    continue;
                }
                psv.portfolioID = row["PortfolioID"].ToString();
                if (psv.versionID.Length == 0)
                {
                    psv.versionID = row["SVNVersion"].ToString();
                }
                break;
            }
            return psv;
        }

        /// <summary>
        /// Starts the strategy on the server when it is not known to run.
        /// </summary>
        public static void StartPSVIfStoppedOrNoStatus(string portfolioID, string strategyID, string versionID, string guid)
        {
            CallBackClass.PSV psv = new CallBackClass.PSV();
            psv.portfolioID = portfolioID;
            psv.strategyID = strategyID;
            psv.versionID = versionID;
            lock (CallBackClass.SsStatusDic)
            {
                SSInfo info;
                if (CallBackClass.SsStatusDic.TryGetValue(psv, out info) && info.SsStatus == 1)
                {
                    return;
                }
            }
            log.InfoFormat("start p:{0},s:{1},v:{2} for {3}", portfolioID, strategyID, versionID, guid);
            CallBackClass.ControlSS(SSEnum.Start, portfolioID, strategyID, versionID);
        }

        /// <summary>
        /// Sends an in-event with no Lua callback.
        /// </summary>
        public static void DealInEvent(string portfolioID, string strategyID, string versionID, string eventID, object fieldValue)
        {
            DealInEvent(portfolioID, strategyID, versionID, eventID, fieldValue, null, null);
        }
    }
}

namespace StrategyMonitor.SMGui.Utils
{
    /// <summary>
    /// DTSTools' conversions as methods of the text they read.
    /// </summary>
    public static class DTSStringExtensions
    {
        public static int ConvertToInt(this string str, int defaultValue)
        {
            return DTSTools.ConvertToInt(str, defaultValue);
        }
    }
}
