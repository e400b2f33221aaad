/*
 * Holds one monitored session's settings: portfolio, strategy and version IDs, user, server host
 * and port, message subjects, window placement and size, log and help paths, encryption and
 * back-test flags, and window handles. Nearly every member is a plain property over a private
 * field. There are two exceptions. checkParameter confirms that the fields needed to connect are
 * filled in. SsStatus looks up the session's status in a dictionary shared through CallBackClass.
 */
using System;
using Microsoft.Win32;
using System.Management;
using LuaFrameWork.SMGui.Utils;
using LuaFrameWork;
using LuaFrameWork.SMGui;
using STOCKCHARTXLib;
using System.Runtime.InteropServices;
using System.Data.Common;
using StrategyMonitor.SMGui;
using System.Net.Sockets;
using TestMonitor;
using StrategyMonitor.SMGui.Common;

namespace TestMonitor
{
    public class TMSystemDataHandler
    {
        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }
        public string PortfolioID
        {
            set { portfolioID = value; }
            get { return portfolioID; }
        }
        public string StrategyID
        {
            set { strategyID = value; }
            get { return strategyID; }
        }
        public string VersionID
        {
            set { versionID = value; }
            get { return versionID; }
        }
        public string UserID
        {
            set { userID = value; }
            get { return userID; }
        }
        public string HostIP
        {
            set { hostIP = value; }
            get { return hostIP; }
        }
        public string HostPort
        {
            set { hostPort = value; }
            get { return hostPort; }
        }
        public string UserName
        {
            set { userName = value; }
            get { return userName; }
        }
        public string StrategyName
        {
            set { strategyName = value; }
            get { return strategyName; }
        }
        public IntPtr ParentHandler
        {
            set { parentHandler = value; }
            get { return parentHandler; }
        }
        /// <summary>
        /// Window placement and size (LocationX, LocationY, Width, Height) are stored as given,
        /// with no range check.
        /// </summary>
        private int locationX;
        public int LocationX
        {
            set { locationX = value; }
            get { return locationX; }
        }
        private int locationY;
        public int LocationY
        {
            set { locationY = value; }
            get { return locationY; }
        }
        private int width;
        public int Width
        {
            set { width = value; }
            get { return width; }
        }
        private int height;
        public int Height
        {
            set { height = value; }
            get { return height; }
        }
        public string ScsGuiEditSubject
        {
            set { scsGuiEditSubject = value; }
            get { return scsGuiEditSubject; }
        }
        public string ScsMonitorSubject
        {
            set { scsMonitorSubject = value; }
            get { return scsMonitorSubject; }
        }
        public string SslCalpSubject
        {
            set { sslCalpSubject = value; }
            get { return sslCalpSubject; }
        }
        public string LogPath
        {
            set { logPath = value; }
            get { return logPath; }
        }

        public string SsLogStatus
        {
            set { ssLogStatus = value; }
            get { return ssLogStatus; }
        }
        public string IsEncrypt
        {
            set { isEncrypt = value; }
            get { return isEncrypt; }
        }
        public string HelpPath
        {
            set { helpPath = value; }
            get { return helpPath; }
        }
        public string BackTestStatus
        {
            set { backTestStatus = value; }
            get { return backTestStatus; }
        }

        /// <summary>
        /// Back-test settings object; it stays null until assigned.
        /// </summary>
        private LuaFrameWork.TMControl.BTBean backTestBean;

        public LuaFrameWork.TMControl.BTBean BackTestBean
        {
            get { return backTestBean; }
            set { backTestBean = value; }
        }
        private Boolean isLocalBackTest;

        public Boolean IsLocalBackTest
        {
            get { return isLocalBackTest; }
            set { isLocalBackTest = value; }
        }

        /// <summary>
        /// Stays IntPtr.Zero until a caller sets MainFormHandler.
        /// </summary>
        IntPtr mainFormHandler = IntPtr.Zero;

        private XmlHandler xmlHandler;

        public XmlHandler XmlHandler
        {
            get { return xmlHandler; }
            set { xmlHandler = value; }
        }
        public IntPtr MainFormHandler
        {
            get { return mainFormHandler; }
            set { mainFormHandler = value; }
        }

        /// <summary>
        /// The status the event library last reported for this session's strategy server (1 runs,
        /// 2 failed); 0 before any report.
        /// </summary>
        public int SsStatus
        {
            get
            {
                // The lookup key combines the portfolio, strategy and version IDs, so sessions
                // that share all three read the same status entry.
                CallBackClass.PSV key = new CallBackClass.PSV();
                key.portfolioID = portfolioID;
                key.strategyID = strategyID;
                key.versionID = versionID;
                SSInfo info;
                // Locks on the shared dictionary itself, so any code writing to it must take the
                // same lock for this read to stay consistent.
                lock (CallBackClass.SsStatusDic)
                {
                    // An unknown key returns 0 and does not throw.
                    return CallBackClass.SsStatusDic.TryGetValue(key, out info) ? info.SsStatus : 0;
                }
            }
        }

        /// <summary>
        /// Returns true only when all eight connection-related fields are non-null and non-empty. A
        /// new instance fails this check, since every field starts empty. UserName, StrategyName,
        /// SslCalpSubject and LogPath are not checked.
        /// </summary>
        public Boolean checkParameter()
        {
            // Only the portfolio ID is trimmed first, so a whitespace-only portfolio ID fails
            // while a whitespace-only value in any other field passes.
            if (portfolioID == null || portfolioID.Trim().Length <= 0) return false;
            if (strategyID == null || strategyID.Length <= 0) return false;
            if (versionID == null || versionID.Length <= 0) return false;
            if (userID == null || userID.Length <= 0) return false;
            if (hostIP == null || hostIP.Length <= 0) return false;
            if (hostPort == null || hostPort.Length <= 0) return false;
            if (scsGuiEditSubject == null || scsGuiEditSubject.Length <= 0) return false;
            if (scsMonitorSubject == null || scsMonitorSubject.Length <= 0) return false;
            return true;
        }

        #region private fields
        /// <summary>
        /// Strings default to empty rather than null, so getters return a non-null value until a
        /// caller explicitly assigns null.
        /// </summary>
        private string guid = String.Empty;
        private string portfolioID = String.Empty;
        private string strategyID = String.Empty;
        private string versionID = String.Empty;
        private string userID = String.Empty;
        private string hostIP = String.Empty;
        private string hostPort = String.Empty;
        private string userName = String.Empty;
        private string strategyName = String.Empty;
        private IntPtr parentHandler = IntPtr.Zero;
        private string scsGuiEditSubject = String.Empty;
        private string scsMonitorSubject = String.Empty;
        private string sslCalpSubject = String.Empty;
        private string logPath = String.Empty;
        private string ssLogStatus = String.Empty;
        /// <summary>
        /// The encrypt flag and back-test status are kept as strings rather than numbers or
        /// booleans; compare them as text.
        /// </summary>
        private string isEncrypt = "0";
        /// <summary>
        /// The default help path starts with a backslash and carries no drive or base directory.
        /// </summary>
        private string helpPath = "\\help\\回测监视使用说明.htm";
        private string backTestStatus = "00";
        #endregion
    }
}
