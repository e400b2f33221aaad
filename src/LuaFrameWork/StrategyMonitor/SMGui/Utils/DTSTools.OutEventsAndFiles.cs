using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using log4net;
using LuaFrameWork;
using LuaFrameWork.LocalLuaVM;
using LuaFrameWork.Server;
using LuaFrameWork.SMGui;
using LuaFrameWork.WebServicesInterface4SM;
using LuaFrameWork.SMGui.Utils;
using LuaFrameWork.SystemFile;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.Common;

namespace StrategyMonitor.SMGui.Utils
{
    /// <summary>
    /// Helpers that the other DTSTools pieces and their callers use: commands of out-events, the
    /// event-field look-ups, the log-in strategy server, tables and files, and window helpers.
    /// </summary>
    public partial class DTSTools
    {
        /// <summary>
        /// XPath of a child whose name equals {0} whatever the letter case.
        /// </summary>
        private const string Ignore = "*[translate(local-name(),'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')=translate('{0}','ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')]";

        public delegate void RefreshInvestorDelegate(List<Dictionary<string, string>> investorListInfo);

        /// <summary>
        /// Set by the investor dialog while it is open: the cloud-sync results of the investors go there.
        /// </summary>
        public static RefreshInvestorDelegate RefreshInvestorHandler;

        [DllImport("user32.dll")]
        public static extern int GetWindowThreadProcessId(IntPtr hWnd, ref uint lpdwProcessId);

        [DllImport("user32.dll")]
        private static extern bool IsWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("kernel32")]
        public static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        #region out-event data

        /// <summary>
        /// A field value that names a command (Clear, Refresh: EEventCommandType) turns the message into
        /// that command; true when it did.
        /// </summary>
        public static bool ProcCmd(SSMessageContainer ssMsg, string cmd)
        {
            EEventCommandType commandType;
            if (!TryGetCommand(cmd, out commandType))
            {
                return false;
            }
            ssMsg.EventMsgType = EEventMsgType.Command;
            ssMsg.EventCommandType = commandType;
            return true;
        }

        private static bool TryGetCommand(string cmd, out EEventCommandType commandType)
        {
            commandType = EEventCommandType.Clear;
            if (string.IsNullOrEmpty(cmd))
            {
                return false;
            }
            foreach (EEventCommandType value in Enum.GetValues(typeof(EEventCommandType)))
            {
                if (string.Equals(value.ToString(), cmd.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    commandType = value;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A command string sent to a control (SendToUIControl) reaches it as a command message.
        /// </summary>
        public static bool ProcCmdString(IDisplayGUIData dUIData, string cmd)
        {
            SSMessageContainer msg = new SSMessageContainer();
            if (!ProcCmd(msg, cmd))
            {
                return false;
            }
            dUIData.SendDataToDisplay(msg);
            return true;
        }

        /// <summary>
        /// The rows of a table of tables, by their position (1, 2, ...), each as field name to value.
        /// </summary>
        public static Dictionary<int, Dictionary<string, string>> GetFieldValueListFromLuaTable(LuaInterface.LuaTable lt)
        {
            Dictionary<int, Dictionary<string, string>> rows = new Dictionary<int, Dictionary<string, string>>();
            foreach (object value in lt.Values)
            {
                LuaInterface.LuaTable row = value as LuaInterface.LuaTable;
                if (row == null)
                {
                    continue;
                }
                Dictionary<string, string> fields = new Dictionary<string, string>();
                foreach (DictionaryEntry field in row)
                {
                    fields[field.Key.ToString()] = field.Value == null ? string.Empty : field.Value.ToString();
                }
                rows[rows.Count + 1] = fields;
            }
            return rows;
        }

        public static Dictionary<int, Dictionary<string, string>> GetFieldValueListFromLuaTable(LuaCLI.LuaTable lt)
        {
            Dictionary<int, Dictionary<string, string>> rows = new Dictionary<int, Dictionary<string, string>>();
            foreach (LuaCLI.LuaValue value in lt.Values)
            {
                if (value == null || value.ValueType != LuaCLI.LuaValueType.TTABLE || value.tableValue == null)
                {
                    continue;
                }
                Dictionary<string, string> fields = new Dictionary<string, string>();
                IDictionaryEnumerator entries = value.tableValue.GetEnumerator();
                while (entries.MoveNext())
                {
                    fields[entries.Key.ToString()] = entries.Value == null ? string.Empty : entries.Value.ToString();
                }
                rows[rows.Count + 1] = fields;
            }
            return rows;
        }

        /// <summary>
        /// Ends an out-event subscription of a script: the listener leaves the monitor's dispatcher
        /// and the strategy server is told to stop sending.
        /// </summary>
        public static void UnrequestEvent(string portfolioID, string strategyID, string versionID, string eventID, int requestID, Dictionary<int, IEventListener> listeners, string guid)
        {
            IEventListener listener;
            lock (listeners)
            {
                if (!listeners.TryGetValue(requestID, out listener))
                {
                    return;
                }
                listeners.Remove(requestID);
            }
            if (BaseForm.GetDialogWorkSpace(guid) != null)
            {
                BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.RemoveListener(requestID, listener);
            }
            CallBackClass.RemoveEventFieldInfo(requestID, listener);
            log.DebugFormat("UnrequestEvent p:{0},s:{1},v:{2},eventID:{3},requestID:{4}", portfolioID, strategyID, versionID, eventID, requestID);
            ControlSSInstance.GetInstance().SendUnrequestMethod(eventID, strategyID, versionID, CallBackClass.ClientSession, requestID);
        }

        #endregion

        #region PSV and event fields

        /// <summary>
        /// The field names of an out-event of a strategy version, from the event-field table.
        /// </summary>
        public static List<string> GetEventFieldFromDB(string strategyID, string versionID, string eventID)
        {
            List<string> fields = new List<string>();
            try
            {
                string sql = string.Format(CommonAccess.QUERY_EVENTFIELDLIST, EscapeSqlValue(strategyID), EscapeSqlValue(versionID), EscapeSqlValue(eventID));
                DataTable dt = dbAccess.GetStrategyEventFieldList(CallBackClass.ClientSession, sql);
                if (dt != null)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        fields.Add(row["FieldName"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("GetEventFieldFromDB", ex);
            }
            return fields;
        }

        /// <summary>
        /// Thread body after the investor dialogs: hands each confirmed investor's trading password to
        /// the log-in strategy server (LoginSSHelper's InputTradingPassword).
        /// </summary>
        public static void SubThreadConfirmInvestor()
        {
            List<string[]> investors = new List<string[]>();
            lock (CallBackClass.InvestorsLoginCheckedList)
            {
                foreach (KeyValuePair<string, InvestorInfo> kv in CallBackClass.InvestorsLoginCheckedList)
                {
                    if (kv.Value.Status)
                    {
                        investors.Add(new string[] { kv.Key, kv.Value.Password });
                    }
                }
            }
            foreach (string[] investor in investors)
            {
                CallLoginSSDllHelper.GetInstance().CallLoginSSHelperSendMsg("SendInputTradingPassword", investor);
            }
        }

        /// <summary>
        /// Thread body of the fund sync: asks the log-in strategy server to refresh the user's cash data
        /// (LoginSSHelper's RefreshUserCashData) and reports each confirmed, not yet synced investor to
        /// RefreshInvestorHandler as {InvestorID, Status}: "0" when the request went out, "1" when the
        /// log-in strategy server is not running.
        /// </summary>
        public static void SubThreadSyncInvestor()
        {
            string status = CheckLoginSSStatus() != IntPtr.Zero
                && CallLoginSSDllHelper.GetInstance().CallLoginSSHelperSendMsg("SendRefreshCacheDataMsg", new string[] { CallBackClass.OwnerID, "0" }) ? "0" : "1";
            List<Dictionary<string, string>> result = new List<Dictionary<string, string>>();
            lock (CallBackClass.InvestorsLoginCheckedList)
            {
                foreach (KeyValuePair<string, InvestorInfo> kv in CallBackClass.InvestorsLoginCheckedList)
                {
                    if (kv.Value.IsIDCSInvestorChecked && !kv.Value.IsSync)
                    {
                        result.Add(new Dictionary<string, string> { { "InvestorID", kv.Key }, { "Status", status } });
                    }
                }
            }
            RefreshInvestorDelegate handler = RefreshInvestorHandler;
            if (handler != null && result.Count > 0)
            {
                handler(result);
            }
        }

        /// <summary>
        /// The session of the log-in strategy server when that strategy runs; IntPtr.Zero (after asking
        /// for its start) when it does not.
        /// </summary>
        public static IntPtr CheckLoginSSStatus()
        {
            CallBackClass.PSV psv = new CallBackClass.PSV();
            psv.portfolioID = CallBackClass.Loginss_PortfolioID;
            psv.strategyID = CallBackClass.Loginss_StrategyID;
            psv.versionID = CallBackClass.Loginss_VersionID;
            lock (CallBackClass.SsStatusDic)
            {
                SSInfo info;
                if (CallBackClass.SsStatusDic.TryGetValue(psv, out info) && info.SsStatus == 1 && info.SsSession != IntPtr.Zero)
                {
                    return info.SsSession;
                }
            }
            log.Info("LoginSS is not running");
            StartPSVIfStoppedOrNoStatus(psv.portfolioID, psv.strategyID, psv.versionID, string.Empty);
            return IntPtr.Zero;
        }

        /// <summary>
        /// The server-side small-VM strategies of this user with the given names (one table, a row per
        /// strategy and its server PSV); null when the web service can't be reached.
        /// </summary>
        public static DataSet GetUserSmallVMSSByWebServices(List<string> strategyNames)
        {
            DataSet result = new DataSet();
            try
            {
                foreach (string name in strategyNames)
                {
                    DataTable dt = WebServices4SM.MainInterface.GDTSStrategyMapServerpsvGetByStrategyName(name, CallBackClass.OwnerID);
                    if (dt == null)
                    {
                        continue;
                    }
                    if (result.Tables.Count == 0)
                    {
                        result.Tables.Add(dt.Clone());
                    }
                    result.Tables[0].Merge(dt);
                }
            }
            catch (Exception ex)
            {
                log.Error("GetUserSmallVMSSByWebServices", ex);
                ShowWebDisconMessage();
                return null;
            }
            if (result.Tables.Count == 0)
            {
                result.Tables.Add(new DataTable());
            }
            return result;
        }

        #endregion

        #region tables and files

        public static int GetDayOfMonth(DateTime dt)
        {
            return DateTime.DaysInMonth(dt.Year, dt.Month);
        }

        /// <summary>
        /// A Lua list of the rows (1..n), each a table of column name to value.
        /// </summary>
        public static LuaInterface.LuaTable DataTableToLuaTable(DataTable dt, LuaInterface.Lua lua)
        {
            string name = "dt" + Guid.NewGuid().ToString("N");
            lua.NewTable(name);
            LuaInterface.LuaTable lt = lua.GetTable(name);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string rowName = name + "_" + i;
                lua.NewTable(rowName);
                LuaInterface.LuaTable row = lua.GetTable(rowName);
                foreach (DataColumn column in dt.Columns)
                {
                    object value = dt.Rows[i][column];
                    row[column.ColumnName] = value == DBNull.Value ? string.Empty : value.ToString();
                }
                lt[i + 1] = row;
            }
            return lt;
        }

        public static string DataTable2Xml(DataTable dt)
        {
            if (string.IsNullOrEmpty(dt.TableName))
            {
                dt.TableName = "Table";
            }
            using (StringWriter writer = new StringWriter())
            {
                dt.WriteXml(writer, XmlWriteMode.WriteSchema);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Writes the grid's visible rows and columns, in display order with the header first, as
        /// comma-separated values (UTF-8); false when the file can't be written (or none was chosen).
        /// </summary>
        public static bool ExportToCsv(DataGridView grid, string fileName)
        {
            try
            {
                List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
                foreach (DataGridViewColumn column in grid.Columns)
                {
                    if (column.Visible)
                    {
                        columns.Add(column);
                    }
                }
                columns.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
                using (StreamWriter writer = new StreamWriter(fileName, false, Encoding.UTF8))
                {
                    List<string> cells = new List<string>();
                    foreach (DataGridViewColumn column in columns)
                    {
                        cells.Add(CsvCell(column.HeaderText));
                    }
                    writer.WriteLine(string.Join(",", cells.ToArray()));
                    foreach (DataGridViewRow row in grid.Rows)
                    {
                        if (row.IsNewRow || !row.Visible)
                        {
                            continue;
                        }
                        cells.Clear();
                        foreach (DataGridViewColumn column in columns)
                        {
                            object value = row.Cells[column.Index].FormattedValue;
                            cells.Add(CsvCell(value == null ? string.Empty : value.ToString()));
                        }
                        writer.WriteLine(string.Join(",", cells.ToArray()));
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("ExportToCsv", ex);
                return false;
            }
        }

        /// <summary>
        /// Writes a tree a node per line, each node in the column of its depth.
        /// </summary>
        public static bool ExportToCsv(Crownwood.DotNetMagic.Controls.TreeControl tree, string fileName)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(fileName, false, Encoding.UTF8))
                {
                    WriteNodes(writer, tree.Nodes, 0);
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("ExportToCsv", ex);
                return false;
            }
        }

        private static void WriteNodes(StreamWriter writer, Crownwood.DotNetMagic.Controls.NodeCollection nodes, int depth)
        {
            foreach (Crownwood.DotNetMagic.Controls.Node node in nodes)
            {
                writer.WriteLine(new string(',', depth) + CsvCell(node.Text));
                WriteNodes(writer, node.Nodes, depth + 1);
            }
        }

        private static string CsvCell(string text)
        {
            return text.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0 ? "\"" + text.Replace("\"", "\"\"") + "\"" : text;
        }

        /// <summary>
        /// Copies fileName from sourceDir to destDir, replacing what is there.
        /// </summary>
        public static void CopyFile(string sourceDir, string destDir, string fileName)
        {
            string source = Path.Combine(sourceDir, fileName);
            if (!File.Exists(source))
            {
                log.InfoFormat("CopyFile: {0} not found", source);
                return;
            }
            Directory.CreateDirectory(destDir);
            File.Copy(source, Path.Combine(destDir, fileName), true);
        }

        /// <summary>
        /// The files with the extension under the folder and its subfolders.
        /// </summary>
        public static List<FileInfo> GetDirectoryExtensionFiles(string directory, string extension)
        {
            List<FileInfo> files = new List<FileInfo>();
            if (Directory.Exists(directory))
            {
                foreach (FileInfo file in new DirectoryInfo(directory).GetFiles("*", SearchOption.AllDirectories))
                {
                    if (string.Equals(file.Extension, extension, StringComparison.OrdinalIgnoreCase))
                    {
                        files.Add(file);
                    }
                }
            }
            return files;
        }

        public static void DeleteDirectoryWithReadOnlyFile(string directoryName)
        {
            CommonFunction.DeleteDirectoryWithReadOnlyFile(directoryName);
        }

        /// <summary>
        /// True while another process holds the file open (it can't be opened for exclusive use).
        /// </summary>
        public static bool IsFileUsedbyAnotherProcess(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return false;
            }
            try
            {
                using (new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    return false;
                }
            }
            catch (IOException)
            {
                return true;
            }
        }

        /// <summary>
        /// Waits up to waitMilliseconds for the file to be free; true when it is still in use.
        /// </summary>
        public static bool IsFileUsedbyAnotherProcess(string fileName, int waitMilliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(waitMilliseconds);
            while (IsFileUsedbyAnotherProcess(fileName))
            {
                if (DateTime.Now >= end)
                {
                    return true;
                }
                Thread.Sleep(20);
            }
            return false;
        }

        /// <summary>
        /// The file as named when it exists, else the first file of that name below its folder.
        /// </summary>
        public static string SearchFilePath(string path, string fileName)
        {
            if (File.Exists(path))
            {
                return path;
            }
            string directory = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(directory) && Directory.Exists(directory))
            {
                string[] found = Directory.GetFiles(directory, fileName, SearchOption.AllDirectories);
                if (found.Length > 0)
                {
                    return found[0];
                }
            }
            return path;
        }

        public static string ConvertToUTF8Str(string unicodeString)
        {
            return TestMonitor.Utils.DTSTools.ConvertToUTF8Str(unicodeString);
        }

        #endregion

        #region windows and fonts

        /// <summary>
        /// The program file of the process that owns the window; empty when it can't be told.
        /// </summary>
        public static string GetWindowModuleFileName(IntPtr hWnd)
        {
            try
            {
                uint processID = 0;
                GetWindowThreadProcessId(hWnd, ref processID);
                return processID == 0 ? string.Empty : Process.GetProcessById((int)processID).MainModule.FileName;
            }
            catch (Exception ex)
            {
                log.Info(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Restores the window and brings it in front of the others.
        /// </summary>
        public static void BringFormTop(IntPtr hWnd)
        {
            const int SW_RESTORE = 9;
            ShowWindow(hWnd, SW_RESTORE);
            SetForegroundWindow(hWnd);
        }

        #endregion
    }
}
