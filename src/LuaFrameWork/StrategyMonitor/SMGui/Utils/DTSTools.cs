/*
 * Static helpers for a strategy-monitor UI: sending input events to a strategy, exporting grid
 * contents to Excel through COM interop, converting between bytes, hex strings, streams and files,
 * deleting files and directory trees, building dotted control scope names, and taking the first or
 * last item of a sequence. The Lua-facing DealInEvent overload works out the portfolio, strategy
 * and version IDs from the system data handler for a guid. It may wrap the payload through
 * DealInEventSub, then passes everything on to DealInEvent. The typed DealInEvent overload asks
 * the native layer for each field's type, sorts every value into integer, double or string
 * dictionaries on a ControlSSBean, and sends that bean through the ControlSSInstance singleton.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.IO;
using log4net;
using LuaFrameWork;
using LuaInterface;
using SMLibrary.SMGui.Utils;
using StrategyMonitor.SMGui.CustomerControls;
using LuaFrameWork.SMGui.CustomerControls;
using MainForm = LuaFrameWork.SMGui.MainForm;
using LuaFrameWork.SMGui.Common;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.SMGui;

namespace StrategyMonitor.SMGui.Utils
{
    public partial class DTSTools
    {
        /// <summary>
        /// 发送IE事件的快捷函数
        /// </summary>
        /// <param name="portfolioID">组合ID</param>
        /// <param name="strategyID">策略ID</param>
        /// <param name="versionID">版本ID</param>
        /// <param name="eventID">IE事件名称[在客户端就是事件ID,而不一定是变量名称(外部程序用来标码事件而已)]</param>
        /// <param name="fieldValue">待发送的数据,必须是Dictionary或LuaTable!!</param>
        /// <param name="luaTools">IE事件的回调脚本所属的脚本对象</param>
        /// <param name="luaCBFunction">IE事件的回调函数名</param>
        public static void DealInEvent(string portfolioID, string strategyID, string versionID, string eventID, object fieldValue
            , LuaTools luaTools, string luaCBFunction)
        {

            // A null payload is logged and the method returns; no bean is built and no callback is
            // registered.
            if (null == fieldValue)
            {
                log.Error("空数据集合！无法发送InEvent.");
                return;
            }
            LuaTable ltFieldValue = null;
            Dictionary<string, String> dicFieldValue = null;
            // LuaTable is tested first, and anything else must cast to Dictionary<string,String>.
            // A Dictionary<string,object>, for example, fails the cast and is rejected below.
            if (fieldValue is LuaTable)
            {
                ltFieldValue = fieldValue as LuaTable;
            }
            else
            {
                dicFieldValue = fieldValue as Dictionary<string, String>;
                if (null == dicFieldValue)
                {
                    log.Error("错误的数据集合！无法发送InEvent.");
                    return;
                }
            }


            // The bean carries the four IDs, an optional Lua callback and the three typed value
            // dictionaries filled in the loops below.
            ControlSSInstance.ControlSSBean ieBean = new ControlSSInstance.ControlSSBean();
            ieBean.InEventPortfolioID = portfolioID;
            ieBean.InEventStrategyID = strategyID;
            ieBean.InEventVersionID = versionID;
            ieBean.InEventEventID = eventID;


            // The callback script and function are stored only when a function name is given; a
            // non-null luaTools is ignored without one.
            if (!string.IsNullOrEmpty(luaCBFunction))
            {
                ieBean.luaTools = luaTools;
                ieBean.LuaCBFunction = luaCBFunction;
            }

            // Exceptions from the native calls, value conversion or sending are logged by the
            // catch below and not rethrown, so the caller gets no signal that the event was not
            // sent.
            try
            {
                //获取事件的字段信息,并判断如何打包此IE事件的参数

                int HdataFieldDic = LuaFrameWork.SystemFile.MethodFormCppDll.subscribeEvent(CallBackClass.ClientSession, strategyID
                    , eventID, versionID);
                // HdataFieldDic, returned by subscribeEvent, is the handle used to look up each
                // key's field attributes. The two branches apply the same type mapping to the two
                // accepted payload shapes.
                if (fieldValue is LuaTable)
                {
                    foreach (string key in ltFieldValue.Keys)
                    {
                        // If getFieldAttr does not write fieldType, the starting value 0 sends the
                        // key down the integer case.
                        int fieldType = 0;
                        int fieldLen = 0;

                        LuaFrameWork.SystemFile.MethodFormCppDll.getFieldAttr(HdataFieldDic, key, ref fieldType, ref fieldLen);
                        // Type code 0 maps to int, 1 to double, and 2 or 3 to string. Keys with
                        // any other code are skipped and are not sent.
                        switch (fieldType)
                        {
                            case 0:
                                //整型暂时假设为32位整数
                                int intValue = 0;
                                // A value that does not parse leaves 0; for example "12.5" or
                                // "abc" on an integer field is sent as 0. A null table value
                                // throws on ToString and ends in the catch below.
                                int.TryParse(ltFieldValue[key].ToString(), out intValue);
                                ieBean.InEventIntDic[key] = intValue;
                                break;
                            case 1:
                                double doubleValue = 0;
                                // double.TryParse without a culture uses the current culture's
                                // number format, and a failed parse sends 0.
                                double.TryParse(ltFieldValue[key].ToString(), out doubleValue);
                                ieBean.InEventDoubleDic[key] = doubleValue;
                                break;
                            case 2:
                            case 3:
                                {
                                    // String-typed fields are stored as the value's string form.
                                    ieBean.InEventCharDic[key] = ltFieldValue[key].ToString();
                                    break;
                                }
                        }
                    }
                }
                else if (null != dicFieldValue)
                {
                    //取得事件字段列表,读取字段属性
                    foreach (string key in dicFieldValue.Keys)
                    {
                        int fieldType = 0;
                        int fieldLen = 0;
                        // Same lookup as the Lua branch, keyed by the dictionary's keys.
                        LuaFrameWork.SystemFile.MethodFormCppDll.getFieldAttr(HdataFieldDic, key, ref fieldType, ref fieldLen);
                        switch (fieldType)
                        {
                            case 0:
                                //整型暂时假设为32位整数
                                int intValue = 0;
                                // Dictionary values are already strings, so ToString returns them
                                // unchanged; a null value throws and is logged by the catch.
                                int.TryParse(dicFieldValue[key].ToString(), out intValue);
                                ieBean.InEventIntDic[key] = intValue;
                                break;
                            case 1:
                                double doubleValue = 0;
                                double.TryParse(dicFieldValue[key].ToString(), out doubleValue);
                                ieBean.InEventDoubleDic[key] = doubleValue;
                                break;
                            case 2:
                            case 3:
                                {
                                    ieBean.InEventCharDic[key] = dicFieldValue[key].ToString();
                                    break;
                                }
                        }
                    }
                }

                // The send happens only after every key has been processed, so a throw partway
                // through the loop sends nothing.
                ControlSSInstance.GetInstance().SendInEvent(ieBean);
            }
            catch (Exception exception)
            {
                // The class and method names are logged with the exception so the failure can be
                // traced to this call.
                SMExceptionLog.RecordExceptionLog("DTSTools", "DealInEvent", exception);
            }

        }

        //lua界面用到
        public static void DealInEvent(string portfolioID, string strategyID, string versionID, string eventID, Dictionary<string, String> data, string guid)
        {
            // The server path runs only when a workspace exists for guid and the run mode is
            // DTSServerRunSS. Otherwise an empty strategyID dispatches the event locally, and a
            // non-empty strategyID does nothing.
            if (null != BaseForm.GetDialogWorkSpace(guid) && BaseForm.GetSystemDataHandler(guid).StrategyRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
            {
                // An empty strategyID means the dialog's own strategy. Its IDs come from the
                // handler, and the event is re-sent as "_LuaInputEvent" with the original eventID
                // inside the payload.
                if (strategyID == "")
                {
                    portfolioID = BaseForm.GetSystemDataHandler(guid).PortfolioID;
                    strategyID = BaseForm.GetSystemDataHandler(guid).StrategyID;
                    versionID = BaseForm.GetSystemDataHandler(guid).VersionID;
                    string userID = BaseForm.GetSystemDataHandler(guid).UserID;
                    string inEvent = "_LuaInputEvent";
                    DealInEventSub(portfolioID, strategyID, versionID, inEvent, eventID, data, guid);
                    return;
                }
                string u = BaseForm.GetSystemDataHandler(guid).UserID;
                // Non-empty IDs are passed through the handler's Get*ID methods before use.
                strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(strategyID);
                portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(portfolioID);
                versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(versionID);
                log.DebugFormat("before p:{0},s:{1},v:{2},u:{3}", portfolioID, strategyID, versionID, u);
                // If the portfolio or version is still empty, the database lookup fills both. When
                // either is still empty after the lookup, the method returns without sending.
                if (portfolioID == "" || versionID == "")
                {
                    CallBackClass.PSV psv = GetPSVInfoFromDB(u, portfolioID, strategyID, versionID);
                    if (psv.portfolioID == "" || psv.versionID == "")
                        return;
                    portfolioID = psv.portfolioID;
                    versionID = psv.versionID;
                }
                log.DebugFormat("after p:{0},s:{1},v:{2}", portfolioID, strategyID, versionID);
                // The final IDs go to StartPSVIfStoppedOrNoStatus before the send, so whatever it
                // starts happens first.
                StartPSVIfStoppedOrNoStatus(portfolioID, strategyID, versionID, guid);
                DealInEvent(portfolioID, strategyID, versionID, eventID, data);
            }
            else if (strategyID == "")
            {
                // Local mode: the original eventID and data go straight to the workspace's
                // LuaDataDispatcher, with no ID resolution.
                BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.SendInEvent(eventID, data);
            }
        }

        /// <summary>
        /// Wraps an event as a two-entry dictionary: EventID holds the logical event name and Data
        /// holds the Lua-serialized payload. It is sent under newEventID.
        /// </summary>
        static void DealInEventSub(string portfolioID, string strategyID, string versionID, string newEventID, string logicEventID, Dictionary<string, String> data, string guid)
        {
            Dictionary<string, String> dicData = new Dictionary<string, string>();
            dicData["EventID"] = logicEventID;
            // Every link from the handler to the workspace's LuaTools must be non-null. If any
            // link is null, dicData holds only EventID and no Data key is sent.
            if (null != BaseForm.GetSystemDataHandler(guid) && null != BaseForm.GetSystemDataHandler(guid).MainFormInstance && null != BaseForm.GetSystemDataHandler(guid).MainFormInstance.dialogWorkSpace && null != BaseForm.GetSystemDataHandler(guid).MainFormInstance.dialogWorkSpace.LuaTools)
            {
                // The dictionary becomes a LuaTable in the workspace's Lua VM, and the Lua
                // function "serialize" turns it into a string; its first return value becomes
                // Data.
                LuaTable tmpTable = GetLuaTableFromMsgDic(BaseForm.GetDialogWorkSpace(guid).LuaTools.GetLuaVM(), data);
                object[] obj = BaseForm.GetSystemDataHandler(guid).MainFormInstance.dialogWorkSpace.LuaTools.ExecuteFunction("serialize", tmpTable);
           
            // No return value from serialize gives an empty Data string, which is logged at info
            // level.
            if (null != obj && obj.Length > 0)
            {

                dicData["Data"] = obj[0].ToString();
            }
            else
            {
                dicData["Data"] = "";
                log.Info("parameter(lt) is null or empty string,so event data = empety string");
            }
            }
            // The wrapped event is sent whether or not serialization ran.
            DealInEvent(portfolioID, strategyID, versionID, newEventID, dicData);
        }

        /// <summary>
        /// 将dgv导出到excel文件中
        /// </summary>
        /// <param name="dgv">DataGridView</param>
        /// <param name="saveFileName">导出后保存的文件名（带路径）</param>
        public static void ExportToExcel(DataGridView dgv, string saveFileName)
        {
            // A null grid returns before any Excel process is started.
            if (dgv == null)
                return;
            Microsoft.Office.Interop.Excel.Application excelApplication = new Microsoft.Office.Interop.Excel.ApplicationClass();
            if (excelApplication == null)
            {
                BaseMessageBox.Show("无法创建Excel对象，可能您的计算机未安装Excel！");
                return;
            }
            try
            {
                Microsoft.Office.Interop.Excel.Workbooks workbooks = excelApplication.Workbooks;
                // The workbook is created with a single worksheet, and everything is written to
                // Worksheets[1].
                Microsoft.Office.Interop.Excel.Workbook workbook = workbooks.Add(Microsoft.Office.Interop.Excel.XlWBATemplate.xlWBATemplateSheet);
                Microsoft.Office.Interop.Excel.Worksheet worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Worksheets[1];

                // With no columns the method returns before anything is written or saved.
                if (dgv.Columns.Count == 0) return;
                // The range spans one header row plus every grid row and column, including hidden
                // ones. For example, 10 rows and 4 columns gives A1:D11, and the whole range gets
                // the "@ " text number format before cells are filled.
                Microsoft.Office.Interop.Excel.Range range = worksheet.get_Range(worksheet.Cells[1, 1], worksheet.Cells[dgv.Rows.Count + 1, dgv.Columns.Count]);// 多生成一行列头
                range.NumberFormatLocal = "@ ";
                // colindex advances only for visible columns, so hidden columns leave no gaps.
                // Visible A, hidden B and visible C put headers in sheet columns 1 and 2.
                int colindex = 0;
                foreach (DataGridViewColumn col in dgv.Columns)//输出列头
                {
                    if (col.Visible)
                    {
                        worksheet.Cells[1, colindex + 1] = col.HeaderText;
                        colindex++;
                    }
                }
                int rowIndex = 0;
                // Row 1 holds headers, so data starts at row 2. rowIndex advances only for visible
                // rows, so hidden rows leave no blank lines.
                foreach (DataGridViewRow rowData in (IEnumerable)dgv.Rows)//输出每行的数据
                {
                    if (rowData.Visible)
                    {
                        int colIndex = 0;
                        foreach (DataGridViewColumn col in dgv.Columns)
                        {
                            if (col.Visible)
                            {
                                // Cells are looked up by column Name, and a null cell value is
                                // written as an empty string.
                                string colData = rowData.Cells[col.Name].Value != null ? rowData.Cells[col.Name].Value.ToString() : string.Empty;
                                worksheet.Cells[rowIndex + 2, colIndex + 1] = colData;
                                colIndex++;
                            }
                        }
                        // Lets the UI process pending window messages between rows while a long
                        // export runs.
                        Application.DoEvents();
                        rowIndex++;
                    }
                }

                worksheet.Columns.EntireColumn.AutoFit();           //列宽自适应
                // An empty file name skips saving; Excel is still quit below.
                if (saveFileName != "")
                {
                    try
                    {
                        // Marking the workbook as saved keeps Quit from prompting about unsaved
                        // changes. SaveCopyAs writes the file without changing the workbook's own
                        // path.
                        workbook.Saved = true;
                        workbook.SaveCopyAs(saveFileName);
                    }
                    catch (Exception e)
                    {
                        // Save errors are shown to the user rather than logged, and the method
                        // goes on to quit Excel.
                        BaseMessageBox.Show("导出文件时出错,文件可能正被打开！\n" + e.Message);
                    }
                }
                excelApplication.Quit();
                // Forces a collection after Quit so the released COM wrapper objects can be
                // finalized.
                GC.Collect();
            }
            catch (Exception er)
            {
                // Any other COM or grid error is logged under ExportToExcel.
                SMExceptionLog.RecordExceptionLog("DTSTools", "ExportToExcel", er);
            }
        }

        /// <summary>
        /// 把CdgvLayPanel控件里的数据导出到excel里面，并显示统计栏数据和列头
        /// </summary>
        /// <param name="cdgvLayPanel"></param>
        /// <param name="saveFileName"></param>
        public static void ExportToExcel(CDGVLayPanel cdgvLayPanel, string saveFileName)
        {
            // Only Cdgv is checked here; the panel itself must be non-null.
            if (cdgvLayPanel.Cdgv == null)
                return;
            // This Excel instance is the one the export below uses and quits.
            Microsoft.Office.Interop.Excel.Application excelApplication = new Microsoft.Office.Interop.Excel.ApplicationClass();
            if (excelApplication == null)
            {
                BaseMessageBox.Show("无法创建Excel对象，可能您的计算机未安装Excel！");
                return;
            }

            try
            {

                // With no columns, Excel is quit before returning, and no file is written.
                if (cdgvLayPanel.Cdgv.Columns.Count == 0) { excelApplication.Quit(); return; }
                // Visible grid data is first copied into a DataTable whose column names are the
                // grid column Names and whose captions are the HeaderTexts.
                DataTable dt = new DataTable();
                DataColumn column;
                //添加DataTable列头
                foreach (DataGridViewColumn col in cdgvLayPanel.Cdgv.Columns)
                {
                    if (col.Visible)
                    {
                        // A DataColumn built from only a name has DataType string, so every column
                        // here takes the string branch in the array-filling loop below.
                        column = new DataColumn(col.Name);
                        column.Caption = col.HeaderText;
                        dt.Columns.Add(column);
                    }
                }

                //添加DataTable内容
                foreach (DataGridViewRow rowData in (IEnumerable)cdgvLayPanel.Cdgv.Rows)//输出每行的数据
                {
                    if (rowData.Visible)
                    {
                        DataRow dr = dt.NewRow();
                        foreach (DataGridViewColumn col in cdgvLayPanel.Cdgv.Columns)
                        {
                            if (col.Visible)
                            {
                                // Null cells become empty strings, keyed by column Name.
                                dr[col.Name] = rowData.Cells[col.Name].Value == null ? string.Empty : rowData.Cells[col.Name].Value.ToString();

                            }
                        }
                        dt.Rows.Add(dr);
                    }
                }
                //添加统计栏内容
                if (cdgvLayPanel.StatisticsCDGV != null)
                {
                    // Statistics rows are appended after the data rows in the same table, matched
                    // by column Name. A visible statistics column with no matching visible main
                    // column makes dr[col.Name] throw, and the outer catch logs it.
                    foreach (DataGridViewRow rowData in (IEnumerable)cdgvLayPanel.StatisticsCDGV.Rows)//输出每行的数据
                    {
                        if (rowData.Visible)
                        {
                            DataRow dr = dt.NewRow();
                            foreach (DataGridViewColumn col in cdgvLayPanel.StatisticsCDGV.Columns)
                            {
                                if (col.Visible)
                                {
                                    dr[col.Name] = rowData.Cells[col.Name].Value == null ? string.Empty : rowData.Cells[col.Name].Value.ToString();

                                }
                            }
                            dt.Rows.Add(dr);
                        }
                    }
                }

                // The array has one extra row for captions and one extra column that stays null.
                // For example, 3 rows and 2 columns gives a 4×3 array, written to A1:C4.
                Object[,] gridObj = new Object[dt.Rows.Count + 1, dt.Columns.Count + 1];
                for (int j = 0; j < dt.Columns.Count; j++)
                    gridObj[0, j] = dt.Columns[j].Caption;

                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // The leading apostrophe makes Excel store the value as text, so "00123" stays
                    // "00123" instead of becoming 123.
                    if (dt.Columns[j].DataType == Type.GetType("System.String"))
                    {
                        for (int i = 1; i <= dt.Rows.Count; i++)
                            gridObj[i, j] = "'" + dt.Rows[i - 1][j].ToString();
                    }
                    else if (dt.Columns[j].DataType == Type.GetType("System.DateTime"))
                    {
                        for (int i = 1; i <= dt.Rows.Count; i++)
                            gridObj[i, j] = "'" + ((DateTime)dt.Rows[i - 1][j]).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        for (int i = 1; i <= dt.Rows.Count; i++)
                            gridObj[i, j] = dt.Rows[i - 1][j];
                    }
                }

                GC.Collect();//强行销毁

                Microsoft.Office.Interop.Excel._Worksheet ws = null;
                Microsoft.Office.Interop.Excel.Application excelAPP = excelApplication;
                Microsoft.Office.Interop.Excel.Workbook wBook;
                // Builds the workbook in the same Excel instance that was created at the top,
                // which is then quit below.
                wBook = excelAPP.Workbooks.Add(true);

                ws = (Microsoft.Office.Interop.Excel._Worksheet)wBook.Worksheets[1];
                // The header row is centered and bolded across the same width as the array,
                // including its extra empty column.
                ws.get_Range(ws.Cells[1, 1], ws.Cells[1, dt.Columns.Count + 1]).HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                ws.get_Range(ws.Cells[1, 1], ws.Cells[1, dt.Columns.Count + 1]).Font.Bold = true;
                // Assigning Value2 once writes the whole block in a single COM call instead of one
                // call per cell.
                ws.get_Range(ws.Cells[1, 1], ws.Cells[dt.Rows.Count + 1, dt.Columns.Count + 1]).Value2 = gridObj;

                // saveFileName is passed to SaveCopyAs without an empty check. Close(false) then
                // closes without saving the workbook itself, so Quit does not prompt.
                wBook.SaveCopyAs(saveFileName);
                wBook.Close(false, null, null);
                excelAPP.Quit();
                // References are cleared before the forced collection so their COM wrappers can be
                // released.
                wBook = null;
                excelAPP = null;
                ws = null;
                GC.Collect();

            }
            catch (Exception er)
            {
                // Any failure, including an invalid save path, is logged under ExportToExcel.
                SMExceptionLog.RecordExceptionLog("DTSTools", "ExportToExcel", er);
            }
        }

        /// <summary>
        /// 将字节数组转为16进制字符串
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static String byteArrayToHexString(byte[] bytes)
        {
            // Each byte becomes two uppercase hex digits, so {0x0A, 0xFF} gives "0AFF" and an
            // empty array gives "".
            String returnStr = "";

            for (int i = 0; i < bytes.Length; i++)
            {
                returnStr += String.Format("{0:X2}", bytes[i]);
            }
            return returnStr;
        }
        /// <summary>
        /// 转换字符串为数组类型(内容)
        /// </summary>
        /// <param name="hexString"></param>
        /// <returns></returns>
        public static byte[] hexStrToByteArray(string hexString)
        {
            // Only uppercase hex digits are found in this table; any other character, including
            // lowercase, gives IndexOf -1.
            string str = "0123456789ABCDEF";
            char[] chars = hexString.ToCharArray();
            // An odd-length input drops its last character; for example, "ABC" yields one byte.
            byte[] data = new byte[hexString.Length / 2];
            int index;
            for (int i = 0; i < data.Length; i++)
            {
                // The high digit is weighted by 16: "7F" gives 7*16 + 15 = 127.
                index = str.IndexOf(chars[i * 2]) * 16;
                index += str.IndexOf(chars[i * 2 + 1]);
                // The mask keeps the low 8 bits. "1a" gives 1*16 + (-1) = 15, which becomes 0x0F.
                data[i] = (byte)(index & 0xFF);
            }
            return data;
        }
        /// <summary>
        /// 转换一个文件流为字节数组 
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static byte[] StreamToBytes(Stream stream)
        {
            // The buffer is sized from Length, so the stream must report a length. Reading starts
            // at the current Position, and the stream is rewound to the start afterwards.
            byte[] bytes = new byte[stream.Length];
            stream.Read(bytes, 0, bytes.Length);
            // 设置当前流的位置为流的开始 
            stream.Seek(0, SeekOrigin.Begin);
            return bytes;
        }
        /// <summary>
        /// 转换一个byte数组成为一个文件流对象
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static Stream BytesToStream(byte[] bytes)
        {
            Stream stream = new MemoryStream(bytes);
            return stream;
        }
        /// <summary>
        /// 转换一个文件流为文件
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="fileName"></param>
        public static void StreamToFile(Stream stream, string fileName)
        {
            // Reads the stream the same way as StreamToBytes and rewinds it. FileMode.Create
            // overwrites any existing file at fileName.
            byte[] bytes = new byte[stream.Length];
            stream.Read(bytes, 0, bytes.Length);
            // 设置当前流的位置为流的开始 
            stream.Seek(0, SeekOrigin.Begin);
            FileStream fs = new FileStream(fileName, FileMode.Create);
            BinaryWriter bw = new BinaryWriter(fs);
            bw.Write(bytes);
            bw.Close();
            fs.Close();
        }

        /// <summary>
        /// 转换文件为文件流
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static Stream FileToStream(string fileName)
        {
            // The whole file is read into memory and the file is closed before returning, so the
            // returned MemoryStream holds no file handle and starts at position 0.
            FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            byte[] ba = new byte[fileStream.Length];
            fileStream.Read(ba, 0, ba.Length);
            fileStream.Close();
            Stream fileSS = new MemoryStream(ba);
            return fileSS;
        }
        /// <summary>
        /// 转换文件为byte数组
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static byte[] FileToByte(string fileName)
        {
            // Same full read as FileToStream, returning the buffer itself; FileShare.Read lets
            // other readers open the file meanwhile.
            FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            byte[] ba = new byte[fileStream.Length];
            fileStream.Read(ba, 0, ba.Length);
            fileStream.Close();

            return ba;
        }
        /// <summary>
        /// 转换byte数组文件
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="fileName"></param>
        public static void ByteToFile(byte[] bytes, string fileName)
        {

            // WriteAllBytes creates or overwrites fileName, and any exception is rethrown with its
            // stack trace kept.
            try
            {
                File.WriteAllBytes(fileName, bytes);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 删除目录
        /// </summary>
        /// <param name="FPath"></param>
        /// <returns></returns>
        public static bool RemoteDelDir(string FPath)
        {
            // A path naming an existing file deletes just that file and returns its result.
            FileInfo fi = new FileInfo(FPath);

            //判断其是否为文件,如果是，则删除文件

            if (fi.Exists)
            {
                return SigleFileDel(FPath);
            }

            DirectoryInfo info = new DirectoryInfo(FPath);

            // A path that is neither an existing file nor an existing directory returns false.
            if (!info.Exists) return false;

            //如果没有子目录，则直接删除当目.
            if (info.GetFiles().Length <= 0 && info.GetDirectories().Length <= 0)
            {
                // An empty directory is deleted directly.
                info.Delete();
                return true;
            }

            //有子文件.
            foreach (FileInfo fileinfo in info.GetFiles())
            {
                string CurFilePath = fileinfo.FullName;
                // Files are deleted first, and the first failure returns false, leaving earlier
                // deletions done.
                if (SigleFileDel(CurFilePath) == false) return false;
            }

            //有子目录.则执行删除.
            foreach (DirectoryInfo otherinfo in info.GetDirectories())
            {
                string CurFPath = otherinfo.FullName;
                // Subdirectories are removed by recursion, with the same stop-on-first-failure
                // rule.
                if (RemoteDelDir(CurFPath) == false) return false;//递归.
            }
            //删除当前
            info.Delete();
            // DirectoryInfo.Delete without the recursive flag works only because all children were
            // removed above.
            return true;
        }

        /// <summary>
        /// 删除一个指定的文件。
        /// </summary>
        /// <param name="FilePath">指定的文件。</param>
        /// <returns>是否成功。</returns>
        public static bool SigleFileDel(string FilePath)
        {
            // Returns false when the file does not exist; exceptions from Delete, such as on a
            // read-only file, propagate.
            FileInfo info = new FileInfo(FilePath);
            if (info.Exists)
            {
                info.Delete();
                return true;
            }
            return false;
        }

        #region 获取控件作用范围
        /// <summary>
        /// 获取控件作用范围
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static string GetControlScope(Control c)
        {
            // Walks up the parents until one is an EventDialog or CustomerControlEvent, and the
            // name used is that ancestor's direct child. For example, a button inside panel P
            // inside an EventDialog gives "<event name>.P". A control with no such ancestor gives
            // an empty string.
            string strScope = c.Name;
            if (c.Parent != null)
            {
                if (c.Parent is EventDialog)
                {
                    EventDialog ed = c.Parent as EventDialog;
                    return ed.CustomEvent.Name + "." + strScope;
                }
                else if (c.Parent is CustomerControlEvent)
                {
                    CustomerControlEvent ccb = c.Parent as CustomerControlEvent;
                    // The form and sub-window IDs are searched upward from the
                    // CustomerControlEvent itself, giving "formID.subID.name"; either part is
                    // empty when no matching ancestor exists.
                    return GetFormID(ccb) + "." + GetSubID(ccb) + "." + strScope;
                }
                else
                {
                    return GetControlScope(c.Parent);
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Returns the SplitterWndID of the nearest CustomPanel ancestor, or an empty string when
        /// there is none.
        /// </summary>
        private static string GetSubID(Control c)
        {
            if (c.Parent != null)
            {
                if (c.Parent is CustomPanel)
                {
                    CustomPanel cp = c.Parent as CustomPanel;
                    return cp.SubNodeInfo.SplitterWndID;
                }
                else
                {
                    return GetSubID(c.Parent);
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// At each level the parent is tested as WorkSpacePanel, then DialogMainForm, then
        /// MainForm, which here refers to LuaFrameWork.SMGui.MainForm. The nearest match wins.
        /// </summary>
        private static string GetFormID(Control c)
        {
            if (c.Parent != null)
            {
                if (c.Parent is WorkSpacePanel)
                {
                    WorkSpacePanel wp = c.Parent as WorkSpacePanel;
                    return wp.SubFormID;
                }
                else if (c.Parent is DialogMainForm)
                {
                    DialogMainForm dmf = c.Parent as DialogMainForm;
                    return dmf.GetWorkSpaceID;
                }
                else if (c.Parent is MainForm)
                {
                    MainForm dmf = c.Parent as MainForm;
                    return dmf.GetWorkSpaceID;
                }
                else
                {
                    return GetFormID(c.Parent);
                }
            }
            return string.Empty;
        }

        #endregion
        #region フィールドIndex変換メソッド
        /// <summary>
        /// DiscionaryのTSourceType型に対する変換メソッド（フィールド名領域）
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static TSource GetDicFirst<TSource>(IEnumerable<TSource> source)
        {
            // Returns the first element, or default for an empty sequence (0 for int, null for
            // reference types). The enumerator is disposed either way.
            using (IEnumerator<TSource> enumerator = source.GetEnumerator())
            {
                if (enumerator.MoveNext())
                {
                    return enumerator.Current;
                }
            }
            return default(TSource);
        }
        /// <summary>
        ///DiscionaryのTSourceType型に対する変換メソッド（値領域）
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static TSource GetDicLast<TSource>(IEnumerable<TSource> source)
        {
            // Enumerates the whole sequence to reach the last element, so {1, 2, 3} gives 3 after
            // three MoveNext calls. An empty sequence gives default.
            using (IEnumerator<TSource> enumerator = source.GetEnumerator())
            {
                if (enumerator.MoveNext())
                {
                    TSource current;
                    do
                    {
                        current = enumerator.Current;
                    }
                    while (enumerator.MoveNext());
                    return current;
                }
            }
            return default(TSource);
        }
        #endregion

        /// <summary>
        /// 忽略大小写处理XML Name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetIgnoreXmlName(string name)
        {

            // Inserts name as argument 0 of the Ignore format string.
            return string.Format(Ignore, name);

        }

    }
}
