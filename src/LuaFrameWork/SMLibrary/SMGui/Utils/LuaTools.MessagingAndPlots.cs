/*
 * Extends LuaTools with two groups of Lua-callable services: cross-window messaging by subject and
 * chart drawing. BroadCastMessage wraps a subject and body in XML and sends it by WM_COPYDATA to
 * every window handle that SQLite lists for that subject. SubscribeMessage records this instance's
 * handle and a callback for a subject, and ProcessSMMessage later drains SMMsgQueue into those
 * callbacks. Plot sets the shared myPc chart that PlotX and PlotXY draw on, and SubPlot sets the
 * shared myPsc grid that Plots, PlotSubX and PlotSubXY draw on. So each setup call must come
 * before its drawing calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using LuaFrameWork.SystemFile;
using StrategyMonitor.SMGui.CustomerControls;
using System.Runtime.InteropServices;
using LuaFrameWork.SMGui.CustomerControls.NewGraph;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using LuaFrameWork.SMGui;
using LuaInterface;
using StrategyMonitor;
using LuaFrameWork;
using LuaFrameWork.LocalLuaVM;
using StrategyMonitor.SMGui.Utils;
namespace SMLibrary.SMGui.Utils
{
    public partial class LuaTools
    {
        /// <summary>
        /// Sends one subject message to every window found for the subject and returns the strategy
        /// ids of the windows that accepted it, joined by "|". For example, handles 100 (id "A")
        /// and 200 (id "B") both answering gives "A|B". If the SQLite lookup throws, the error is
        /// only logged, and with no handles the result is an empty string.
        /// </summary>
        public String BroadCastMessage(String subject, String messageBody)
        {
            StringBuilder sbSMMsg = new StringBuilder();
            // The XML declaration names GB2312 or Shift-JIS only when the default ANSI code page
            // is 936 or 932. Any other code page gets a declaration without an encoding attribute.
            if (Encoding.Default.CodePage == 936)//GB2312
            {
                sbSMMsg.Append("<?xml version=\"1.0\" encoding=\"GB2312\"?>");
            }
            else if (Encoding.Default.CodePage == 932)//SHIFT-JIS
            {
                sbSMMsg.Append("<?xml version=\"1.0\" encoding=\"Shift-JIS\"?>");
            }
            else
            {
                sbSMMsg.Append("<?xml version=\"1.0\"?>");
            }
            sbSMMsg.Append("<SMSubjectMessage>");
            sbSMMsg.Append("<Subject>{0}</Subject>");
            sbSMMsg.Append("<MessageBody>{1}</MessageBody>");
            sbSMMsg.Append("</SMSubjectMessage>");
            // The subject is placed into the XML as it is, while the body is wrapped in a CDATA
            // section. Because the texts are passed as Format arguments, braces inside them do not
            // disturb the {0}/{1} template.
            String smMsg = string.Format(sbSMMsg.ToString(), subject, "<![CDATA[" + messageBody + "]]>");

            if (CallBackClass.IsNeedLogs)
            {
                log.InfoFormat("broadcast message,{0}", smMsg);
            }

            // StringToHGlobalUni writes UTF-16, two bytes per char, which is why cbData below is
            // Length * 2. For example, a 60-char message gives 120 bytes. The buffer stays
            // allocated until every SendMessageTimeout in the loop has returned.
            IntPtr ptrMessage = Marshal.StringToHGlobalUni(smMsg);

            MethodFormCppDll.COPYDATASTRUCT wParam = new MethodFormCppDll.COPYDATASTRUCT();
            wParam.dwData = (IntPtr)75;
            wParam.cbData = smMsg.Length * 2;
            wParam.lpData = ptrMessage;

            // Maps each window handle to the strategy id that GetSMHandles4SMMsg reports for it.
            // It stays empty if the lookup fails.
            Dictionary<int, String> smHandleDic = new Dictionary<int, string>();
            try
            {
                if (CallBackClass.IsNeedLogs)
                {
                    log.Info("get all sm handles from sqlite");
                }
                // 取得所有打开的界面句柄信息
                SQLLiteHelper.GetInstance().GetSMHandles4SMMsg(subject, smHandleDic);
            }
            catch (Exception exsql)
            {
                log.Error(exsql);
            }

            String messageReceived = String.Empty;
            foreach (int handle in smHandleDic.Keys)
            {
                String strategyid = smHandleDic[handle];
                if (CallBackClass.IsNeedLogs)
                {
                    log.InfoFormat("SendMessageTimeout handle,{0}", handle);
                }
                // Zero or negative handles are logged but never sent to.
                if (handle <= 0)
                {
                    continue;
                }

                if (strategyid == null)
                {
                    strategyid = String.Empty;
                }
                UIntPtr lpdwResult;

                // Each send blocks for at most 5000 ms per window. A non-zero return is taken as
                // delivery, and only then is the window's strategy id added to the result.
                IntPtr result = MethodFormCppDll.SendMessageTimeout(new IntPtr(handle), MethodFormCppDll.WM_COPYDATA,
                                                                    (int)(0), ref wParam,
                                                                    MethodFormCppDll.SendMessageTimeoutFlags.
                                                                        SMTO_NORMAL, 5000, out lpdwResult);
                if (result != IntPtr.Zero)
                {
                    // The separator is added only when something is already collected, so a single
                    // success gives a bare id with no leading "|".
                    if (String.IsNullOrEmpty(messageReceived))
                    {
                        messageReceived = strategyid;
                    }
                    else
                    {
                        messageReceived = messageReceived + "|" + strategyid ;
                    }
                }
            }


            // Freed only after the loop, because every COPYDATASTRUCT sent above points into this
            // buffer.
            Marshal.FreeHGlobal(ptrMessage);

    
            if (CallBackClass.IsNeedLogs)
            {
                log.InfoFormat("received ss list:{0}", messageReceived);
            }
            return messageReceived;

        }

        /// <summary>
        /// Reads the comma-separated handle list from the current user's registry value and appends
        /// each entry that parses as an Int32 to the caller's list. For example, "123,,abc,456"
        /// adds 123 and 456. Empty and non-numeric entries are skipped, and the list is not cleared
        /// first.
        /// </summary>
        private void GetSMHandlesFromRegistry(List<int> smHandleList)
      {
            String handles = String.Empty;
            // The read is serialized on m_objLock4RegistrySMHandle. Only the read is inside the
            // lock; parsing happens after it is released.
            lock (m_objLock4RegistrySMHandle)
            {
                handles = DTSTools.ReadRegistryKey("CurrentUser", "Software\\AlmeTro\\VELRITOR", "SMHandle");
            }
            String[] handlesArray = handles.Split(',');
            foreach (String handlestr in handlesArray)
            {
                if (!String.IsNullOrEmpty(handlestr))
                {
                    int handle = 0;
                    if (Int32.TryParse(handlestr,out handle))
                    {
                        smHandleList.Add(handle);
                    }
                }
            }
        }


        /// <summary>
        /// Adds a callback for the subject and records this instance's main form handle against the
        /// subject through the same SQLite helper that BroadCastMessage queries by subject.
        /// Repeated calls with the same subject and callback add further listeners, and all of them
        /// run for each message.
        /// </summary>
        public void SubscribeMessage(String subject, String callBackFunction)
        {
            SMMessageListener smsl = new SMMessageListener(subject, callBackFunction, guid);
            // The list for a subject is created on first use, so each subject key holds one list
            // that grows with every subscription.
            if (!m_SMMessageListenerDic.ContainsKey(subject))
            {
                m_SMMessageListenerDic.Add(subject, new List<SMMessageListener>());
            }
            m_SMMessageListenerDic[subject].Add(smsl);

            // The main form handle comes from the system data handler registered under this
            // instance's guid.
            int mainFormHandle = (int)LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).MainFormHandler;
            SQLLiteHelper.GetInstance().InsertSMMsg(mainFormHandle, subject);
        }

        //将注册在系统变量SMHandle中所有无效的句柄去掉
        private void DeleteInvalidSMHandle4Registry()
        {
            // Keeps only handles that IsWindow still reports as live windows, rebuilding them into
            // a comma list. The registry value is rewritten only when at least one handle was
            // dropped. For example, "10,20" with window 20 gone is written back as "10"; if every
            // window is gone, an empty string is written.
            List<int> smHandleList = new List<int>();
            GetSMHandlesFromRegistry(smHandleList);
            // An empty or fully unparseable registry value leaves nothing to check, so the
            // registry is not touched.
            if (smHandleList.Count == 0)
            {
                return;
            }
            Boolean deleteInvalidHandle = false;
            StringBuilder validSMHandle = new StringBuilder();
            foreach (int handle in smHandleList)
            {
                if (MethodFormCppDll.IsWindow(new IntPtr(handle)))
                {
                    if (validSMHandle.Length == 0)
                    {
                        validSMHandle.Append(handle.ToString());
                    }
                    else
                    {
                        validSMHandle.Append(",");
                        validSMHandle.Append(handle);
                    }
                }
                else
                {
                    deleteInvalidHandle = true;
                }
            }
            if (deleteInvalidHandle)
            {
                DTSTools.WriteRegistryKey("CurrentUser", "Software\\AlmeTro\\VELRITOR", "SMHandle",validSMHandle.ToString());
            }
        }

        /// <summary>
        /// Incoming messages are queued here as string arrays of the form [subject, body].
        /// ProcessSMMessage locks the queue object itself, so any code filling it must lock the
        /// same instance.
        /// </summary>
        public Queue<String[]> SMMsgQueue
        {
            get { return m_SMMsgQueue; }
            set { m_SMMsgQueue = value; }
        }

        /// <summary>
        /// Empties the queue and hands each body to every listener subscribed to its subject, in
        /// subscription order. Callbacks run while the queue lock is held, so a producer waiting on
        /// that lock waits for them too.
        /// </summary>
        public void ProcessSMMessage()
        {
            lock (m_SMMsgQueue)
            {
                while (m_SMMsgQueue.Count > 0)
                {
                    String[] msg = m_SMMsgQueue.Dequeue();
                    // Arrays with fewer than two elements are discarded. Elements after the second
                    // are ignored.
                    if (msg.Length < 2)
                    {
                        continue;
                    }
                    String subject = msg[0];
                    String message = msg[1];
                    // A message whose subject has no listener is dequeued and dropped, not kept
                    // for later subscribers.
                    if (m_SMMessageListenerDic.ContainsKey(subject))
                    {
                        List<SMMessageListener> smslList = m_SMMessageListenerDic[subject];
                        foreach (SMMessageListener sml in smslList)
                        {
                            sml.OnSMMessage(message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Plot实现构图
        /// </summary>
        /// <param name="targetControl"></param>
        /// <param name="xMember"></param>
        /// <param name="yMember"></param>
        /// <param name="Options"></param>
        public void Plot(Object targetControl, Object xMember, Object yMember, Object Options)
        {
            // Both the target control and xMember must be non-null; otherwise a prompt is shown
            // and nothing is drawn.
            if ((targetControl) == null)
            {
                BaseMessageBox.Show("无法找到目标控件,请检查控件信息是否正确！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else if (xMember == null)
            {
                BaseMessageBox.Show("xMember为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            try
            {
                //构图函数


                myPc = targetControl as PlotChart;

                LuaTable xtable = xMember as LuaTable;
                LuaTable ytable = yMember as LuaTable;
                LuaTable Optable = Options as LuaTable;
                // The branching relies on a LuaTable's ToString() returning "table". With y
                // missing or not a table, only x is drawn. With both as tables, an x/y chart is
                // drawn. An x that is not a table combined with a y table matches neither branch
                // and draws nothing.
                if (Optable == null)
                {
                    if (xMember != null && (yMember == null || yMember.ToString() != "table"))
                    {
                        PlotX(xMember, Optable);
                    }
                    else if (xMember.ToString() == "table" && yMember.ToString() == "table")
                    {
                        // The count check applies only when both first elements are tables, i.e.
                        // grouped series. For example, x = {{...},{...}} and y = {{...}} give 2
                        // against 1 and stop with a prompt. Flat tables skip this check.
                        if (xtable[1] is LuaTable && ytable[1] is LuaTable && xtable.Values.Count != ytable.Values.Count)
                        {
                            BaseMessageBox.Show("x与y值的个数不相等,无法构图,请检查函数参数是否正确！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        PlotXY(xMember, yMember, Optable);

                    }
                }
                else
                {
                    if (xMember != null && (yMember == null || yMember.ToString() != "table"))
                    {
                        // In this branch Error is set to an empty string and nothing assigns it
                        // before the test, so the test passes and PlotX is called. The else branch
                        // only runs if Error is non-empty.
                        String Error = "";
                        if (string.IsNullOrEmpty(Error.Trim()))
                        {

                            PlotX(xMember, Optable);
                        }
                        else
                        {
                            BaseMessageBox.Show(Error.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                    else if (xMember.ToString() == "table" && yMember.ToString() == "table")
                    {
                        //判断x与y的值是否是组图形式
                        String Error = "";
                        if (xtable[1] is LuaTable && ytable[1] is LuaTable && xtable.Values.Count != ytable.Values.Count)
                        {
                            BaseMessageBox.Show("x与y值的个数不相等,无法构图,请检查函数参数是否正确！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        if (string.IsNullOrEmpty(Error.Trim()))
                        {
                            PlotXY(xMember, yMember, Optable);
                        }
                        else
                        {
                            BaseMessageBox.Show(Error.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                }

            }
            catch (System.Exception ex)
            {
                BaseMessageBox.Show(ex.ToString(), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                log.Error(ex);
            }
        }


        /// <summary>
        /// Plot X图
        /// </summary>
        /// <param name="xMember"></param>
        /// <param name="Option"></param>
        public void PlotX(Object xMember, Object Option)
        {
            if (!(xMember is LuaTable))
            {
                BaseMessageBox.Show("x的值必须为LuaTable!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            LuaTable op = null;
            if (Option != null)
            {
                if (!(Option is LuaTable))
                {
                    BaseMessageBox.Show("Option参数项必须为LuaTable!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                op = Option as LuaTable;
            }
            LuaTable xtable = xMember as LuaTable;
            myPc.PlotXChart(xtable, op);
        }

        /// <summary>
        /// Plot XY图
        /// </summary>
        /// <param name="xMember"></param>
        /// <param name="yMember"></param>
        /// <param name="Option"></param>
        public void PlotXY(Object xMember, Object yMember, Object Option)
        {
            if (!(xMember is LuaTable))
            {
                BaseMessageBox.Show("x的值必须为LuaTable!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (!(yMember is LuaTable))
            {
                BaseMessageBox.Show("y的值必须为LuaTable!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            LuaTable op = null;
            if (Option != null)
            {
                if (!(Option is LuaTable))
                {
                    BaseMessageBox.Show("Option参数项必须为LuaTable!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                op = Option as LuaTable;
            }
            LuaTable xtable = xMember as LuaTable;
            LuaTable ytable = yMember as LuaTable;
            myPc.PlotXYChart(xtable, ytable, op);
        }
        /// <summary>
        /// 初始化Sub图
        /// </summary>
        /// <param name="targetControl"></param>
        /// <param name="RowCount"></param>
        /// <param name="ColumnCount"></param>
        public void SubPlot(Object targetControl, double RowCount, double ColumnCount)
        {
            double Rowcount = RowCount;
            double Colcount = ColumnCount;
            if ((targetControl) == null)
            {
                BaseMessageBox.Show("找不到目标控件，无法绘图！请检查Lua代码是否正确");
                return;
            }
            myPsc = targetControl as PlotSubChart;
            // The double is turned into text and parsed. A whole value such as 2 becomes "2" and
            // parses, but a fractional value such as 2.5 becomes "2.5", which
            // Convert.ToInt32(string) rejects with a FormatException.
            int rc = Convert.ToInt32(Rowcount.ToString().Trim());
            int cc = Convert.ToInt32(Colcount.ToString().Trim());
            int count = rc * cc;
            if (count <= 0)
            {
                BaseMessageBox.Show("您在一个界面绘制了过多的图表！");
                return;
            }
            if (count < 10 && count > 0)
            {
                myPsc.PlotSub(rc, cc);
            }
        }
        /// <summary>
        /// Sub图绘图
        /// </summary>
        /// <param name="xMember"></param>
        /// <param name="yMember"></param>
        /// <param name="Options"></param>
        /// <param name="RowCount"></param>
        /// <param name="ColomnCount"></param>
        public void Plots(Object xMember, Object yMember, Object Options, double RowCount, double ColomnCount)
        {
            LuaTable xtable = xMember as LuaTable;
            LuaTable ytable = yMember as LuaTable;
            LuaTable Optable = Options as LuaTable;
            if (Optable == null)
            {

                if (xMember != null && (yMember == null || yMember.ToString() != "table"))
                {
                    PlotSubX(xMember, Optable, RowCount, ColomnCount);
                }
                else if (xMember.ToString() == "table" && yMember.ToString() == "table")
                {
                    if (xtable[1] is LuaTable && ytable[1] is LuaTable && xtable.Values.Count != ytable.Values.Count)
                    {
                        BaseMessageBox.Show("x与y值的个数不相等,无法构图,请检查函数参数是否正确！");
                        return;
                    }
                    PlotSubXY(xMember, yMember, Optable, RowCount, ColomnCount);
                }
                else
                {
                    BaseMessageBox.Show("请检查X或Y的格式是否正确,带入参数不是Luatable格式的数据，无法作图!");
                    return;
                }
            }
            else
            {
                // With options, an x-only plot is checked as one series. For example, an
                // option.series holding two entries yields an error message.
                if (xMember != null && (yMember == null || yMember.ToString() != "table"))
                {
                    String Error = PlotParmCheck(1, Optable);
                    if (string.IsNullOrEmpty(Error.Trim()))
                    {
                        PlotSubX(xMember, Optable, RowCount, ColomnCount);
                    }
                    else
                    {
                        BaseMessageBox.Show(Error.ToString());
                        return;
                    }
                }
                else if (xMember.ToString() == "table" && yMember.ToString() == "table")
                {
                    //判断x与y的值是否是组图形式
                    String Error = "";
                    // The series count passed to PlotParmCheck follows the shape of y. Flat x and
                    // y count as one series. Flat x with grouped y counts as the number of y
                    // groups. Grouped x and y must have equal counts, and then y's count is used.
                    // For example, y = {{...},{...},{...}} allows up to 3 entries in option.col.
                    if (xtable[1] is Double && ytable[1] is Double)
                    {
                        Error = PlotParmCheck(1, Optable);
                    }
                    else if (xtable[1] is Double && ytable[1] is LuaTable)
                    {
                        Error = PlotParmCheck(ytable.Values.Count, Optable);

                    }
                    else if (xtable[1] is LuaTable && ytable[1] is LuaTable)
                    {
                        if (xtable.Values.Count != ytable.Values.Count)
                        {
                            BaseMessageBox.Show("x与y值的个数不相等,无法构图,请检查函数参数是否正确！");
                            return;
                        }
                        Error = PlotParmCheck(ytable.Values.Count, Optable);
                    }
                    // With grouped x and flat y, none of the shape tests match, so Error stays
                    // empty and PlotSubXY runs without option checking.
                    if (string.IsNullOrEmpty(Error.Trim()))
                    {
                        PlotSubXY(xMember, yMember, Optable, RowCount, ColomnCount);
                    }
                    else
                    {
                        BaseMessageBox.Show(Error.ToString());
                        return;
                    }

                }
                else
                {
                    BaseMessageBox.Show("请检查X或Y的格式是否正确,带入参数不是Luatable格式的数据，无法作图!");
                    return;
                }
            }
        }


        /// <summary>
        /// Plot X图
        /// </summary>
        /// <param name="xMember"></param>
        /// <param name="Option"></param>
        public void PlotSubX(Object xMember, Object Option, double RowCount, double ColomnCount)
        {
            if (!(xMember is LuaTable))
            {
                BaseMessageBox.Show("x的值必须为LuaTable!");
                return;
            }
            LuaTable op = null;
            if (Option != null)
            {
                if (!(Option is LuaTable))
                {
                    BaseMessageBox.Show("Option参数项必须为LuaTable!");
                    return;
                }
                op = Option as LuaTable;
            }
            LuaTable xtable = xMember as LuaTable;
            double collcount = ColomnCount;
            double rowcount = RowCount;
            int col = Convert.ToInt32(collcount.ToString().Trim());
            int row = Convert.ToInt32(rowcount.ToString().Trim());
            // Drawing happens only when myPsc reports isfounded. Otherwise the prompt asks for the
            // sub window to be created first, and SubPlot is the method here that calls PlotSub on
            // myPsc.
            if (myPsc.isfounded)
            {
                myPsc.PlotXChart(xtable, op, row, col);
            }
            else
            {
                BaseMessageBox.Show("请先创建Sub窗口!");
            }
        }

        /// <summary>
        /// Plot XY图
        /// </summary>
        /// <param name="xMember"></param>
        /// <param name="yMember"></param>
        /// <param name="Option"></param>
        public void PlotSubXY(Object xMember, Object yMember, Object Option, double RowCount, double ColomnCount)
        {
            if (!(xMember is LuaTable))
            {
                BaseMessageBox.Show("x的值必须为LuaTable!");
                return;
            }
            if (!(yMember is LuaTable))
            {
                BaseMessageBox.Show("y的值必须为LuaTable!");
                return;
            }
            LuaTable op = null;
            if (Option != null)
            {
                if (!(Option is LuaTable))
                {
                    BaseMessageBox.Show("Option参数项必须为LuaTable!");
                    return;
                }
                op = Option as LuaTable;
            }
            LuaTable xtable = xMember as LuaTable;
            LuaTable ytable = yMember as LuaTable;
            double collcount = ColomnCount;
            double rowcount = RowCount;
            int col = Convert.ToInt32(collcount.ToString().Trim());
            int row = Convert.ToInt32(rowcount.ToString().Trim());
            if (myPsc.isfounded)
            {
                myPsc.PlotXYChart(xtable, ytable, op, row, col);
            }
            else
            {
                BaseMessageBox.Show("请先创建Sub窗口!");
            }
        }

        /// <summary>
        /// 参数检查 参数与输入的参数个数是否匹配
        /// </summary>
        /// <param name="yMembercount">YMember的个数</param>
        /// <param name="Option">参数项</param>
        private String PlotParmCheck(int yMembercount, Object Option)
        {
            if (!(Option is LuaTable))
            {
                BaseMessageBox.Show("Option参数项必须为LuaTable!");
                return "";
            }
            LuaTable op = Option as LuaTable;
            StringBuilder erromessage = new StringBuilder();
            foreach (DictionaryEntry de in op)
            {

                // Keys are matched after ToUpper and Trim, so "col", " Col " and "COL" are handled
                // alike. Unrecognized keys are ignored. Each recognized key's value is used as a
                // LuaTable.
                switch (de.Key.ToString().ToUpper().Trim())
                {
                    case "SERIES":
                        LuaTable SeriesTable = de.Value as LuaTable;
                        int Series_Count = SeriesTable.Values.Count;
                        // Only more entries than series is reported; fewer entries pass. For
                        // example, 2 series names for 3 y groups are accepted, while 4 are not.
                        if (Series_Count > yMembercount)
                        {
                            erromessage.AppendLine("option.series 个数与 Y值的数量不相等,参数SERIES个数为:" + Series_Count + "    Y值的个数为:" + yMembercount);
                        }
                        break;
                    case "LWD":
                        LuaTable LwdTable = de.Value as LuaTable;
                        int Lwd_Count = LwdTable.Values.Count;
                        if (Lwd_Count > yMembercount)
                        {
                            erromessage.AppendLine("option.lwd个数与 Y值的数量不相等,参数SERIES个数为:" + Lwd_Count + "    Y值的个数为:" + yMembercount);
                        }
                        break;
                    case "COL":
                        StringBuilder color = new StringBuilder();
                        List<String> collist = new List<string>();
                        LuaTable ColTable = de.Value as LuaTable;
                        int col_Count = ColTable.Values.Count;
                        // Each colour entry is uppercased and compared with every COL_LIST item.
                        // Matches are gathered both as a comma-joined text for the message and as
                        // a list for counting.
                        foreach (DictionaryEntry codic in ColTable)
                        {
                            for (int i = 0; i < COL_LIST.Length; i++)
                            {
                                if (codic.Value.ToString().ToUpper() == COL_LIST[i].ToString())
                                {
                                    color.Append(COL_LIST[i].ToString() + ",");
                                    collist.Add(COL_LIST[i].ToString());
                                }
                            }
                        }


                        if (col_Count > yMembercount)
                        {
                            erromessage.AppendLine("option.col 个数与 Y值的数量不相等,参数COL个数为:" + col_Count + "    Y值的个数为:" + yMembercount);
                        }
                        // Fewer matches than entries means some entry matched nothing in COL_LIST.
                        // For example, two entries with one match gives 1 < 2 and an error listing
                        // only the matched colour.
                        if (collist.Count < col_Count)
                        {
                            erromessage.AppendLine("option.col  中有输入不规范的参数,其中规范的参数为: " + color.ToString());
                        }

                        break;
                    case "TYPE":
                        StringBuilder style = new StringBuilder();
                        List<String> stylelist = new List<string>();
                        LuaTable TypeTable = de.Value as LuaTable;
                        int type_Count = TypeTable.Values.Count;
                        // TYPE is checked the same way as COL, but against STYLE_LIST.
                        foreach (DictionaryEntry stypedic in TypeTable)
                        {
                            for (int i = 0; i < STYLE_LIST.Length; i++)
                            {
                                if (stypedic.Value.ToString().ToUpper() == STYLE_LIST[i].ToString())
                                {
                                    style.Append(STYLE_LIST[i].ToString() + ",");
                                    stylelist.Add(STYLE_LIST[i].ToString());
                                }
                            }
                        }
                        if (type_Count > yMembercount)
                        {
                            erromessage.AppendLine("option.type个数与 Y值的数量不相等,参数TYPE个数为:" + type_Count + "    Y值的个数为:" + yMembercount);
                        }
                        if (stylelist.Count < type_Count)
                        {
                            erromessage.AppendLine("option.type 中有输入不规范的参数, 规范的参数为: " + style.ToString());
                        }
                        break;
                    case "XLIM":
                        LuaTable XlimTable = de.Value as LuaTable;
                        int xlim_Count = XlimTable.Values.Count;
                        // XLIM and YLIM must each hold exactly two values, the lower and upper
                        // range. Any other count, including zero, adds an error line.
                        if (xlim_Count != 2)
                        {
                            erromessage.AppendLine("option.xlim 中参数数量有误，请检查X范围参量是否有2个");
                        }
                        break;
                    case "YLIM":
                        LuaTable YlimTable = de.Value as LuaTable;
                        int Ylim_Count = YlimTable.Values.Count;
                        if (Ylim_Count != 2)
                        {
                            erromessage.AppendLine("option.ylim中参数数量有误，请检查Y范围参量是否有2个");
                        }
                        break;
                    default:
                        break;

                }
            }
            // The lines are joined with AppendLine, so a non-empty result ends with a newline.
            // Callers trim it before testing for emptiness.
            if (!string.IsNullOrEmpty(erromessage.ToString()))
            {
                return erromessage.ToString();
            }
            return "";
        }
        /// <summary>
        /// 盘口交易接口获取策略名称
        /// </summary>
        /// <param name="callBackMethod"></param>
        public void GetSendOrderStrategyList(String callBackMethod)
        {
            if (!CallBackClass.LuaToolsList.Contains(this))
            {
                CallBackClass.LuaToolsList.Add(this);
            }

            log.Info("LUA API 函数GetSendOrderStrategyList，发消息给ControlBar，请求策略列表，再通过callBackMethod 将数据返回给界面Lua");

            LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).MainFormInstance.GetDataFromControlBar(1012, callBackMethod);

        }

        /// <summary>
        /// 添加策略状态监控定时器
        /// </summary>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="cbFuncName"></param>
        public void RegistSSStatusListener(String portfolioID, String strategyID, String cbFuncName)
        {
            SSStatusListener ssl = new SSStatusListener(portfolioID, strategyID, cbFuncName, this.guid);
            String key = portfolioID + "|" + strategyID;
            lock (statusDic)
            {
                statusDic[key] = ssl;
            }
            ssl.AddListener(key);
        }
        /// <summary>
        /// 删除相应的监控定时器
        /// </summary>
        public void RemoveSSStatusListener(String portfolioID, String strategyID)
        {
            // The same "portfolioID|strategyID" key as in RegistSSStatusListener. The listener is
            // stopped with RemoveListener before its entry is taken out of statusDic, and an
            // unknown key does nothing.
            String key = portfolioID + "|" + strategyID;
            if (statusDic.ContainsKey(key))
            {
                SSStatusListener ssl = statusDic[key];
                ssl.RemoveListener(key);
            }
            lock (statusDic)
            {
                // The key is tested again inside the lock, so a second removal of the same key is
                // a no-op.
                if (statusDic.ContainsKey(key))
                {
                    statusDic.Remove(key);
                }
            }
        }

        /// <summary>
        /// Stops and removes every status listener. The values are first copied under the lock
        /// because RemoveSSStatusListener removes entries from statusDic, which cannot be changed
        /// while it is being enumerated.
        /// </summary>
        private void ClearAllSSStatusListener()
        {
            List<SSStatusListener> sslList = new List<SSStatusListener>();

            lock (statusDic)
            {
                foreach (SSStatusListener ssl in statusDic.Values)
                {
                    sslList.Add(ssl);
                }
            }
            foreach (SSStatusListener ssl in sslList)
            {
                RemoveSSStatusListener(ssl.PortfolioID,ssl.StrategyID);
            }
            sslList.Clear();
        }

        public void InitDZHOrderChannel()
        {
        }
        /// <summary>
        /// Data is passed to LinkDTS2DZH only while CallBackClass.DZHMainFormHandle is still a live
        /// window. Otherwise the call returns without sending or reporting anything.
        /// </summary>
        public void SendData2DZH(String data)
        {
            if (MethodFormCppDll.IsWindow(CallBackClass.DZHMainFormHandle))
            {
                LinkDTS2DZH.GetInstance().SendData2DZH(null, data);
                
            }
        }

        public VELRITORSystemInfo GetVELRITORSystemInfo()
        {
            return systeminfo;
        }
        /// <summary>
        /// Returns the system data handler registered under this instance's guid, the same lookup
        /// that SubscribeMessage and GetSendOrderStrategyList use.
        /// </summary>
        public StrategyMonitor.SMGui.SystemDataHanlder GetSMSystemDataHanlder()
        {
            return LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid);
        }



        /// <summary>
        /// This getter and the three after it differ only in the category name passed to
        /// GetDataScriptList.
        /// </summary>
        public List<String> GetSecuritiesDataScriptList()
        {
            return GetDataScriptList("SecuritiesData");
        }
        public List<String> GetTimeSeriesDataScriptList()
        {
            return GetDataScriptList("TimeSeriesData");
        }
        public List<String> GetBlockDataScriptList()
        {
            return GetDataScriptList("BlockData");
        }
        public List<String> GetPlateTimeSeriesDataScriptList()
        {
            return GetDataScriptList("PlateTimeSeriesData");
        }

    }
}
