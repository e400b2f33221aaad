/*
 * Provides helpers on the partial LuaTools class that Lua window code calls. They look up
 * contracts in the per-window XML handler's price-tick and issue-master tables, set up spin
 * controls from those tables, and close, read or write properties of the form that holds a named
 * control. They also show local file dialogs, read and write text files, show message boxes and
 * bulk-edit a grid's check column. Named controls are resolved by setTargetControls, which fills
 * targetControlsDic (or allTargetControlsDic per window code) before each loop reads it. Several
 * operations come as a direct call, an Async variant that queues the matching _Impl onto the main
 * form's UI thread with BeginInvoke, and the _Impl that does the work. The fields parentForm,
 * propertyInfo and targetControl are overwritten by each call, and the file methods share
 * thisLock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LuaInterface;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Common;
using LuaFrameWork.SMGui.CustomerControls;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;
using log4net;

namespace SMLibrary.SMGui.Utils
{
    /// <summary>
    /// 用于Lua窗口调用的一组工具
    /// </summary>
    public partial class LuaTools
    {
        /// <summary>
        /// 获取票价最小变动单位
        /// </summary>
        /// <param name="issueCode">合约代码</param>
        /// <returns>票价的最小变动介个</returns>
        public string GetPriceTickByIssueCode(string issueCode)
        {
            // Looks the code up in the price-tick table of the XML handler for this instance's
            // guid; a code not present yields an empty string rather than a zero, so a caller can
            // tell "no tick" apart from a real value.
            if (BaseForm.GetXmlHandler(guid).GetPriceTick().ContainsKey(issueCode))
            {
                PriceTick temp = BaseForm.GetXmlHandler(guid).GetPriceTick()[issueCode];
                // The tick is converted with its default ToString, so a decimal tick keeps its
                // scale, for example 0.50 comes back as "0.50".
                return temp.Tick.ToString();
            }
            else 
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 是否存在指定合约
        /// </summary>
        /// <param name="issueCode">合约代码</param>
        /// <returns>系统中是否存在指定的合约</returns>
        public bool JudgeExistsIssueCode(string issueCode)
        {
            // Existence is judged against the issue-master table, not the price-tick table used by
            // GetPriceTickByIssueCode, so a code can exist here and still have no tick.
            Dictionary<string, PriceTick> issueMasterTable = BaseForm.GetXmlHandler(guid).GetIssueMaster();
            // The null check comes first because Dictionary.ContainsKey throws on a null key; a
            // null code simply reports false.
            if (issueCode != null && issueMasterTable.ContainsKey(issueCode))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取系统合约表
        /// </summary>
        /// <returns>合约表</returns>
        public Dictionary<string, PriceTick> GetIssueMasterTable()
        {
            // Returns the handler's issue-master dictionary itself as GetIssueMaster supplies it,
            // keyed by contract code with PriceTick entries carrying product, market and
            // underlying codes.
            return BaseForm.GetXmlHandler(guid).GetIssueMaster();
        }

        /// <summary>
        /// 按票价异步设置目标控件约束
        /// </summary>
        /// <param name="issueCode">合约代码</param>
        /// <param name="targetScope">目标控件名</param>
        public void SetSpinByPriceTickAsync(string issueCode, string targetScope)
        {
            // The call is queued only when the main form's window handle exists, because
            // BeginInvoke needs a handle; before that the request is dropped without any error or
            // return value.
            if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.IsHandleCreated)
            {
                // The delegate is created once on first use and cached in the field, so later
                // calls reuse the same instance.
                if (null == m_SetSpinByPriceTickDelegate)
                {
                    m_SetSpinByPriceTickDelegate = new SetSpinByPriceTickDelegate(SetSpinByPriceTick_Impl);
                }
                // BeginInvoke returns at once and SetSpinByPriceTick_Impl later runs on the main
                // form's UI thread with the two arguments in the same order as its parameters.
                BaseForm.GetSystemDataHandler(guid).MainFormInstance.BeginInvoke(m_SetSpinByPriceTickDelegate, new object[] { issueCode, targetScope });
            }
        }

        /// <summary>
        /// 按票价设置目标控件约束
        /// </summary>
        /// <param name="issueCode">合约代码</param>
        /// <param name="targetScope">目标控件名</param>
        public void SetSpinByPriceTick(string issueCode, string targetScope)
        {
            // Runs on the caller's thread with no marshalling, so it should be used only when the
            // caller is already on the thread that owns the target controls.
            SetSpinByPriceTick_Impl(issueCode, targetScope);
        }

        /// <summary>
        /// 按票价设置目标控件约束
        /// </summary>
        /// <param name="issueCode">合约代码</param>
        /// <param name="targetScope">目标控件名</param>
        public void SetSpinByPriceTick_Impl(string issueCode, string targetScope)
        {
            // Defaults used when no tick is found or the XML handler is missing: increment 1 with
            // 0 decimal places.
            decimal value = 1;
            decimal decimalplace = 0;
            // tempValue collects the largest tick seen; it starts at 0 so any positive tick
            // replaces it, and it staying 0 means no leg matched.
            decimal tempValue = 0;
            if (BaseForm.GetXmlHandler(guid) != null)
            {
                // An ampersand marks a combined code made of several legs, for example "SP a&b";
                // the spin is set to the coarsest tick among the legs.
                if (issueCode.Contains("&"))
                {
                    string[] tempArray = issueCode.Split('&');
                    if (tempArray != null && tempArray.Length > 0)
                    {
                        foreach (string s in tempArray)
                        {
                            string currentIssueCode = s;
                            // A leading "SP " or "SPC " marker is stripped from a leg. The two
                            // prefixes cannot both match because the fourth character differs, and
                            // the checks look at the untrimmed leg s.
                            if (s.StartsWith("SP "))
                            {
                                currentIssueCode = s.Substring(3);
                            }
                            if (s.StartsWith("SPC "))
                            {
                                currentIssueCode = s.Substring(4);
                            }
                            // Trimming after the prefix strip also removes spaces around the
                            // separator, so "a & b" yields "a" and "b".
                            currentIssueCode = currentIssueCode.Trim();
                            // Legs that are not in the price-tick table are skipped silently and
                            // do not affect the maximum.
                            if (BaseForm.GetXmlHandler(guid).GetPriceTick().ContainsKey(currentIssueCode))
                            {
                                PriceTick temp = BaseForm.GetXmlHandler(guid).GetPriceTick()[currentIssueCode];
                                decimal tickValue = temp.Tick;
                                if (tickValue > tempValue)
                                {
                                    tempValue = tickValue;
                                }
                            }
                        }
                    }

                    // With no matching leg tempValue is still 0, so the defaults of increment 1
                    // and 0 decimal places stay in place.
                    if (tempValue != 0)
                    {
                        value = tempValue;
                        // The decimal places are counted from the tick's text. For a tick of 0.05
                        // the text is "0.05", the dot is at index 1 and the length is 4, so 4 - 1
                        // - 1 = 2 places. A whole tick such as 5 has no dot and keeps 0.
                        int dotLocation = tempValue.ToString().IndexOf(".");
                        if (dotLocation != -1)
                        {
                            int digitsAfterDot = tempValue.ToString().Length - dotLocation - 1;
                            decimalplace = (decimal)digitsAfterDot;
                        }
                    }
                }
                else if (BaseForm.GetXmlHandler(guid).GetPriceTick().ContainsKey(issueCode))
                {
                    // A single code takes its tick directly; the decimal-place count below works
                    // the same way as for combined codes.
                    PriceTick temp = BaseForm.GetXmlHandler(guid).GetPriceTick()[issueCode];
                    tempValue = temp.Tick;
                    value = tempValue;
                    int dotLocation = tempValue.ToString().IndexOf(".");
                    if (dotLocation != -1)
                    {
                        int digitsAfterDot = tempValue.ToString().Length - dotLocation - 1;
                        decimalplace = (decimal)digitsAfterDot;
                    }
                }
            }
            // Both properties go through SetPropertyByFlag with flag 1, Increment first and
            // DecimalPlaces second, and as strings that it is left to convert.
            SetPropertyByFlag(targetScope, "Increment", value.ToString(), 1);
            SetPropertyByFlag(targetScope, "DecimalPlaces", decimalplace.ToString(), 1);
        }

        /// <summary>
        /// 按合约表异步设置目标控件约束
        /// </summary>
        /// <param name="issueCode">合约代码</param>
        /// <param name="targetScope">目标控件名</param>
        public void SetSpinByIssueMasterAsync(string issueCode, string targetScope)
        {
            // Same pattern as SetSpinByPriceTickAsync: a request made before the main form has a
            // handle is dropped, and otherwise the _Impl runs later on the UI thread.
            if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.IsHandleCreated)
            {
                if (null == m_SetSpinByIssueMasterDelegate)
                {
                    m_SetSpinByIssueMasterDelegate = new SetSpinByIssueMasterDelegate(SetSpinByIssueMaster_Impl);
                }
                BaseForm.GetSystemDataHandler(guid).MainFormInstance.BeginInvoke(m_SetSpinByIssueMasterDelegate, new object[] { issueCode, targetScope });
            }
        }

        /// <summary>
        /// 按合约表设置目标控件约束
        /// </summary>
        /// <param name="issueCode">合约代码</param>
        /// <param name="targetScope">目标控件名</param>
        public void SetSpinByIssueMaster(string issueCode, string targetScope)
        {
            // Synchronous variant; it runs on the calling thread.
            SetSpinByIssueMaster_Impl(issueCode, targetScope);
        }

        /// <summary>
        /// 按合约表设置目标控件约束
        /// </summary>
        /// <param name="issueCode">合约代码</param>
        /// <param name="targetScope">目标控件名</param>
        public void SetSpinByIssueMaster_Impl(string issueCode, string targetScope)
        {
            // A code missing from the issue-master table leaves the target control untouched.
            if (BaseForm.GetXmlHandler(guid).GetIssueMaster().ContainsKey(issueCode))
            {
                PriceTick priceTick = BaseForm.GetXmlHandler(guid).GetIssueMaster()[issueCode];
                string clname = priceTick.ProductCode;
                string clauth = priceTick.MarketCode;
                string appno = priceTick.UnderlyingAssetCode;
                // For product code "21" with market code 4, 5 or 6, the underlying-asset code is
                // replaced by "*", so all such contracts share one lookup key whatever their asset
                // code.
                if (clname == "21")
                {
                    if (clauth == "4" || clauth == "5" || clauth == "6")
                    {
                        appno = "*";
                    }
                }
                // The key joins product, market and asset codes with dashes. For example, product
                // "02", market "2" and asset "01" give "02-2-01", which sets increment and value
                // to 10.
                string logKey = clname + "-" + clauth + "-" + appno;
                // Each matched group sets Increment and Value to the same number, 100, 1 or 10.
                // Any key not listed falls to default and changes nothing.
                switch (logKey)
                {
                    case "10-1-0":
                    case "10-2-0":
                    case "02-1-0":
                    case "02-2-0":
                    case "03-1-0":
                    case "03-2-0":
                        SetPropertyByFlag(targetScope, "Increment", "100", 1);
                        SetPropertyByFlag(targetScope, "Value", "100", 1);
                        break;
                    case "21-4-*":
                    case "21-5-*":
                    case "21-6-*":
                    case "31-3-1":
                    case "02-1-01":
                        SetPropertyByFlag(targetScope, "Increment", "1", 1);
                        SetPropertyByFlag(targetScope, "Value", "1", 1);
                        break;
                    case "02-2-01":
                        SetPropertyByFlag(targetScope, "Increment", "10", 1);
                        SetPropertyByFlag(targetScope, "Value", "10", 1);
                        break;
                    default:
                        break;
                }
            }
        }

        public void CloseParentFormAsync(string targetScope)
        {
            // Queues CloseParentForm_Impl on the main form's UI thread; without a window handle
            // the close request is dropped.
            if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.IsHandleCreated)
            {
                if (null == m_CloseParentFormDelegate)
                {
                    m_CloseParentFormDelegate = new CloseParentFormDelegate(CloseParentForm_Impl);
                }
                BaseForm.GetSystemDataHandler(guid).MainFormInstance.BeginInvoke(m_CloseParentFormDelegate, new object[] { targetScope });
            }
        }

        /// <summary>
        /// 通过目标控件名关闭父窗体
        /// </summary>
        /// <param name="targetScope">目标控件名</param>
        public void CloseParentForm(string targetScope)
        {
            // Synchronous variant that closes the form on the calling thread.
            CloseParentForm_Impl(targetScope);
        }

        /// <summary>
        /// 通过目标控件名关闭父窗体
        /// </summary>
        /// <param name="targetScope">目标控件名</param>
        private void CloseParentForm_Impl(string targetScope)
        {
            // flag 1 selects how setTargetControls finds controls by name; if none are found there
            // is nothing to close.
            if (!setTargetControls(targetScope, 1))
            {
                return;
            }
            foreach (Control tempControl in targetControlsDic[targetScope])
            {
                // A CustomerButton carries the unique code of a dialog workspace, so its dialog
                // form is looked up by that code instead of walking the control's parents.
                if (tempControl is CustomerButton)
                {
                    string uniqueCode = (tempControl as CustomerButton).Guid;
                    if (BaseForm.GetDialogWorkSpace(uniqueCode) == null)
                    {
                        // A button with no registered workspace moves on to the next matched
                        // control and skips the parent walk below.
                        continue;
                    }
                    // CloseMeByLua is set before Close so that the flag is already true when the
                    // form's closing logic runs.
                    BaseForm.GetDialogWorkSpace(uniqueCode).FormInstance.CloseMeByLua = true;
                    BaseForm.GetDialogWorkSpace(uniqueCode).FormInstance.Close();
                    // Only the first form that is successfully closed is handled; the loop stops
                    // there.
                    break;
                }

                Control tempBaseControl = tempControl;
                // Climbs the Parent chain until the immediate parent is an XmlHandlerBaseForm, so
                // tempBaseControl ends as the top-level child directly on that form.
                while (!(tempBaseControl.Parent is XmlHandlerBaseForm))
                {
                    tempBaseControl = tempBaseControl.Parent;
                }
                // After the loop this test is true whenever the walk finished, so the found form
                // is flagged and closed and the loop ends.
                if (tempBaseControl.Parent is XmlHandlerBaseForm)
                {
                    (tempBaseControl.Parent as XmlHandlerBaseForm).CloseMeByLua = true;
                    (tempBaseControl.Parent as XmlHandlerBaseForm).Close();
                    break;
                }
            }
        }

        /// <summary>
        /// 按文件类型读取外部文件
        /// </summary>
        /// <param name="filter">过滤器</param>
        /// <returns>返回外部文件内容</returns>
        public string ReadLocalFileByFilter(object filter)
        {
            try
            {
                // Only a Lua table is accepted as a filter; any other argument falls through to
                // the empty-string return at the end.
                if (filter is LuaTable)
                {
                    LuaTable luaFilter = filter as LuaTable;

                    StringBuilder filterBuilder = new StringBuilder();

                    int i = 0;
                    // Each value of the table is taken as an extension without a dot. A value that
                    // is not a string throws InvalidCastException here, which the catch below logs
                    // before returning empty.
                    foreach (string str in luaFilter.Values)
                    {
                        // The pipe separator goes before every entry except the first, so the
                        // entries join without a leading "|".
                        if (i != 0)
                            filterBuilder.Append("|");

                        //实例 .txt Files(*.txt)|*.txt|Initial Files(*.ini)|*.ini|AllFiles(*.*)|*.*
                        filterBuilder.Append(str + " Files(*." + str + ")|*." + str);
                        i++;
                    }
                    // The trailing All Files entry is always appended, with a separator only if at
                    // least one extension came first. With values {"txt","ini"} the filter becomes
                    // "txt Files(*.txt)|*.txt|ini Files(*.ini)|*.ini|All Files(*.*)|*.*", and an
                    // empty table yields "All Files(*.*)|*.*".
                    if (luaFilter.Values.Count != 0)
                    {
                        filterBuilder.Append("|");
                    }
                    filterBuilder.Append("All Files(*.*)|*.*");

                    // thisLock is shared with the other file helpers, so only one of their dialogs
                    // or reads runs at a time on this instance.
                    lock (thisLock)
                    {
                        OpenFileDialog openFileDialog = new OpenFileDialog();
                        openFileDialog.Filter = filterBuilder.ToString();
                        // FilterIndex is 1-based, so the first supplied extension is preselected.
                        openFileDialog.FilterIndex = 1;
                        // With CheckFileExists off, the dialog accepts any typed name, and the
                        // File.Exists test below is what keeps a missing file from being opened.
                        openFileDialog.CheckFileExists = false;
                        openFileDialog.RestoreDirectory = true;
                        if (openFileDialog.ShowDialog() == DialogResult.OK && File.Exists(openFileDialog.FileName))
                        {
                            using (FileStream fileStream = (FileStream)(new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read)))
                            {
                                // The text is decoded with Encoding.Default, the system's default
                                // code page on the .NET Framework, while SaveLocalFile writes
                                // UTF-8.
                                using (StreamReader streamRader = new StreamReader(fileStream, Encoding.Default))
                                {
                                    // Every "\n" becomes "\r\n" in the returned string.
                                    return streamRader.ReadToEnd().Replace("\n", "\r\n");
                                }
                            }
                        }
                        else
                        {
                            // Cancelling the dialog or naming a file that does not exist both give
                            // an empty string, the same result as an empty file.
                            return string.Empty;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from building the filter, showing the dialog or reading is logged
                // under this class's type name and turns into an empty-string result.
                SMExceptionLog.RecordDTSClientExceptionLog(GetType().Name, ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// 读取外部文件
        /// </summary>
        /// <returns>返回外部文件内容</returns>
        public string ReadLocalFile()
        {
            // Same dialog and read steps as ReadLocalFileByFilter but with only the All Files
            // filter. Here there is no try/catch, so a read failure such as a locked file reaches
            // the caller.
            lock (thisLock)
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "All Files(*.*)|*.*";
                openFileDialog.FilterIndex = 1;
                openFileDialog.CheckFileExists = false;
                openFileDialog.RestoreDirectory = true;
                if (openFileDialog.ShowDialog() == DialogResult.OK && File.Exists(openFileDialog.FileName))
                {
                    using (FileStream fileStream = (FileStream)(new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read)))
                    {
                        using (StreamReader streamRader = new StreamReader(fileStream, Encoding.Default))
                        {
                            return streamRader.ReadToEnd().Replace("\n", "\r\n");
                        }
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// 打开文件对话框
        /// </summary>
        /// <returns>文件路径</returns>
        public string OpenLocalFileDialog()
        {
            // Returns only the chosen path without reading it; a cancel or a path to a file that
            // does not exist returns an empty string.
            lock (thisLock)
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "All Files(*.*)|*.*";
                openFileDialog.FilterIndex = 1;
                openFileDialog.CheckFileExists = false;
                openFileDialog.RestoreDirectory = true;
                if (openFileDialog.ShowDialog() == DialogResult.OK && File.Exists(openFileDialog.FileName))
                {
                    return openFileDialog.FileName;
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 读取外部文本文件
        /// </summary>
        /// <param name="fileName">外部文件路径</param>
        /// <returns>返回外部文件内容</returns>
        public string ReadLocalTextFile(string fileName)
        {
            lock (thisLock)
            {
                // A missing path returns an empty string instead of throwing.
                if (!File.Exists(fileName))
                {
                    return "";
                }
                // Other failures when opening or reading are not caught and propagate to the Lua
                // caller.
                using (FileStream fileStream = (FileStream)(new FileStream(fileName, FileMode.Open, FileAccess.Read)))
                {
                    using (StreamReader streamRader = new StreamReader(fileStream, Encoding.Default))
                    {
                        return streamRader.ReadToEnd().Replace("\n", "\r\n");
                    }
                }
            }
        }

        /// <summary>
        /// 写文件
        /// </summary>
        /// <param name="text">文件内容</param>
        /// <returns>true成功，false失败</returns>
        public bool SaveLocalFile(string text)
        {
            lock (thisLock)
            {
                // Shows a save dialog and writes the whole text to the chosen path; the lock keeps
                // it from overlapping the other file dialogs on this instance.
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "All Files(*.*)|*.*";
                saveFileDialog.FilterIndex = 1;
                saveFileDialog.CheckFileExists = false;
                saveFileDialog.RestoreDirectory = true;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // FileMode.Create replaces an existing file's contents rather than appending.
                    using (FileStream fileStream = (FileStream)(new FileStream(saveFileDialog.FileName, FileMode.Create)))
                    {
                        // Encoding.UTF8 makes StreamWriter emit a byte-order mark before the text.
                        using (StreamWriter streamWriter = new StreamWriter(fileStream, Encoding.UTF8))
                        {
                            streamWriter.Write(text);
                            // Returning inside the using blocks still disposes the writer and
                            // stream first, which flushes the text to disk before the caller sees
                            // true.
                            return true;
                        }
                    }
                }
                // false means only that the dialog was not confirmed; write errors throw instead.
                return false;
            }
        }

        /// <summary>
        /// 消息框
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="message">消息</param>
        /// <returns>1Yes,2No</returns>
        public int MessageBoxShow(string title, string message)
        {
            // The dialog always has Yes and No buttons and a question icon; title and message are
            // passed in swapped order compared to this method's parameters.
            DialogResult drResult = BaseMessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            // Only Yes maps to 1; No or any other close result maps to 2.
            if (drResult == DialogResult.Yes)
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }

        /// <summary>
        /// 消息框
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="message">消息</param>
        /// <param name="messageboxbuttonStyle">按钮风格0-5</param>
        /// <param name="messgeBoxIconStyle">图标风格</param>
        /// <returns></returns>
        public int MessageBoxShowNew(string title, string message, int messageboxbuttonStyle, int messgeBoxIconStyle)
        {
            MessageBoxButtons messageboxbutton = MessageBoxButtons.YesNo;
            MessageBoxIcon messageboxIcon = MessageBoxIcon.Question;

            // Button styles 0 to 5 map to OK, OKCancel, AbortRetryIgnore, YesNoCancel, YesNo and
            // RetryCancel; any other number falls back to YesNo.
            switch (messageboxbuttonStyle)
            {
                case 0:
                    messageboxbutton = MessageBoxButtons.OK;
                    break;
                case 1:
                    messageboxbutton = MessageBoxButtons.OKCancel;
                    break;
                case 2:
                    messageboxbutton = MessageBoxButtons.AbortRetryIgnore;
                    break;
                case 3:
                    messageboxbutton = MessageBoxButtons.YesNoCancel;
                    break;
                case 4:
                    messageboxbutton = MessageBoxButtons.YesNo;
                    break;
                case 5:
                    messageboxbutton = MessageBoxButtons.RetryCancel;
                    break;
                default:
                    messageboxbutton = MessageBoxButtons.YesNo;
                    break;
            }
            // Icon styles 0 to 3 map to Question, Information, Warning and Error; other numbers
            // fall back to Question.
            switch (messgeBoxIconStyle)
            {
                case 0:
                    messageboxIcon = MessageBoxIcon.Question;
                    break;
                case 1:
                    messageboxIcon = MessageBoxIcon.Information;
                    break;
                case 2:
                    messageboxIcon = MessageBoxIcon.Warning;
                    break;
                case 3:
                    messageboxIcon = MessageBoxIcon.Error;
                    break;
                default:
                    messageboxIcon = MessageBoxIcon.Question;
                    break;
            }
            DialogResult drResult = BaseMessageBox.Show(message, title, messageboxbutton, messageboxIcon);
            // The result is numbered by button position: 1 for the first or affirmative button, 2
            // for the second, 3 for the third. For example, style 3 (YesNoCancel) with Cancel
            // pressed returns 3.
            int rusultint = 1;
            switch (messageboxbutton)
            {
                case MessageBoxButtons.OK:
                case MessageBoxButtons.OKCancel:
                // For the one- and two-button affirmative styles, OK or Yes gives 1 and anything
                // else, including Cancel, No or closing the box, gives 2.
                case MessageBoxButtons.YesNo:
                    if (drResult == DialogResult.OK || drResult == DialogResult.Yes)
                    {
                        rusultint = 1;
                    }
                    else
                    {
                        rusultint = 2;
                    }
                    break;
                case MessageBoxButtons.YesNoCancel:
                    if (drResult == DialogResult.Yes)
                    {
                        rusultint = 1;
                    }
                    else if (drResult == DialogResult.No)
                    {
                        rusultint = 2;
                    }
                    else
                    {
                        rusultint = 3;
                    }
                    break;
                // Abort is 1, Retry is 2 and Ignore (or any other result) is 3.
                case MessageBoxButtons.AbortRetryIgnore:
                    if (drResult == DialogResult.Abort)
                    {
                        rusultint = 1;
                    }
                    else if (drResult == DialogResult.Retry)
                    {
                        rusultint = 2;
                    }
                    else
                    {
                        rusultint = 3;
                    }
                    break;
                case MessageBoxButtons.RetryCancel:
                    if (drResult == DialogResult.Retry)
                    {
                        rusultint = 1;
                    }
                    else
                    {
                        rusultint = 2;
                    }
                    break;
            }
            return rusultint;
        }

        /// <summary>
        /// 获取父窗体
        /// </summary>
        /// <param name="control">控件</param>
        public void GetParentForm(Control control)
        {
            // The recursion starts from the control's parent, so the control itself is never taken
            // as the form. It stops at the first Form ancestor and stores it in the shared
            // parentForm field.
            if (control.Parent != null)
            {
                if (control.Parent is Form)
                {
                    parentForm = control.Parent as Form;
                    return;
                }
                else
                {
                    // When no ancestor is a Form, parentForm keeps whatever it held before; the
                    // callers in this class reset it to null first so a stale form is not reused.
                    GetParentForm(control.Parent);
                }
            }
        }

        /// <summary>
        /// 按标记位异步设置目标控件的父窗口的指定属性
        /// </summary>
        /// <param name="targetScope">目标控件名</param>
        /// <param name="property">属性名</param>
        /// <param name="value">属性值</param>
        /// <param name="flag">查找方式标记位</param>
        public void SetParentFormPropertyByFlagAsync(string targetScope, string property, string value, int flag)
        {
            // Queues SetParentFormPropertyByFlag_Impl with its four arguments on the UI thread; it
            // is dropped if the main form has no handle yet.
            if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.IsHandleCreated)
            {
                if (null == m_SetParentFormPropertyByFlagDelegate)
                {
                    m_SetParentFormPropertyByFlagDelegate = new SetParentFormPropertyByFlagDelegate(SetParentFormPropertyByFlag_Impl);
                }
                BaseForm.GetSystemDataHandler(guid).MainFormInstance.BeginInvoke(m_SetParentFormPropertyByFlagDelegate, new object[] { targetScope, property, value, flag });
            }
        }

        /// <summary>
        /// 按标记位设置目标控件的父窗口的指定属性
        /// </summary>
        /// <param name="targetScope">目标控件名</param>
        /// <param name="property">属性名</param>
        /// <param name="value">属性值</param>
        /// <param name="flag">查找方式标记位</param>
        public void SetParentFormPropertyByFlag(string targetScope, string property, string value, int flag)
        {
            // Synchronous variant; SetParentFormProperty calls this with flag 1.
            SetParentFormPropertyByFlag_Impl(targetScope, property, value, flag);
        }

        /// <summary>
        /// 按标记位设置目标控件的父窗口的指定属性
        /// </summary>
        /// <param name="targetScope">目标控件名</param>
        /// <param name="property">属性名</param>
        /// <param name="value">属性值</param>
        /// <param name="flag">查找方式标记位</param>
        private void SetParentFormPropertyByFlag_Impl(string targetScope, string property, string value, int flag)
        {
            try
            {
                // flag chooses how setTargetControls finds controls named targetScope; no match
                // leaves every form unchanged.
                if (!setTargetControls(targetScope, flag))
                {
                    return;
                }
                // Unlike the getters, which stop at the first hit, the value is applied to the
                // parent form of every matched control.
                foreach (Control tempControl in targetControlsDic[targetScope])
                {
                    parentForm = null;
                    GetParentForm(tempControl);
                    if (parentForm != null)
                    {
                        // The property's reflection info is stored in the shared propertyInfo
                        // field; an unknown property name skips that form.
                        if ((propertyInfo = GetPropertyInfo(parentForm, property)) != null)
                        {
                            if (propertyInfo.PropertyType == typeof(bool))
                            {
                                // Booleans accept "true" or "false" in any letter case; any other
                                // text leaves the property unchanged.
                                if (value.ToUpper() == "TRUE")
                                {
                                    propertyInfo.SetValue(parentForm, true, null);
                                }
                                else if (value.ToUpper() == "FALSE")
                                {
                                    propertyInfo.SetValue(parentForm, false, null);
                                }
                            }
                            else if (propertyInfo.PropertyType == typeof(Color))
                            {
                                // Colours are parsed by ColorHandler.GetColor, the counterpart of
                                // ColorHandler.WriteColor used by the getters.
                                Color c = ColorHandler.GetColor(value);
                                propertyInfo.SetValue(parentForm, c, null);
                            }
                            else if (propertyInfo.PropertyType == typeof(Font))
                            {
                                FontConverter f = new FontConverter();
                                // Fonts use FontConverter's string form, the same format that
                                // GetParentFormPropertyByFlag returns through ConvertToString.
                                propertyInfo.SetValue(parentForm, f.ConvertFromString(value), null);
                            }
                            else if (propertyInfo.PropertyType == typeof(Size))
                            {
                                // A size is given as "width,height"; any other number of parts is
                                // ignored, and a part that fails to parse becomes 0.
                                string[] d = value.Split(',');
                                if (d.Length == 2)
                                {
                                    int width = 0;
                                    int height = 0;
                                    int.TryParse(d[0].Trim(), out width);
                                    int.TryParse(d[1].Trim(), out height);
                                    Size temp = new Size(width, height);
                                    propertyInfo.SetValue(parentForm, temp, null);
                                }
                            }
                            else if (propertyInfo.PropertyType == typeof(Point))
                            {
                                // A location is "x,y" relative to the screen showing the main
                                // form: its bounds' origin is added. For example, "100,50" on a
                                // screen whose bounds start at (1920,0) places the form at
                                // (2020,50).
                                string[] d = value.Split(',');
                                if (d.Length == 2)
                                {
                                    int width = 0;
                                    int height = 0;
                                    int.TryParse(d[0].Trim(), out width);
                                    int.TryParse(d[1].Trim(), out height);
                                    Point temp = new Point(width + Screen.GetBounds(BaseForm.GetSystemDataHandler(guid).MainFormInstance).X, height + Screen.GetBounds(BaseForm.GetSystemDataHandler(guid).MainFormInstance).Y);
                                    propertyInfo.SetValue(parentForm, temp, null);
                                }
                            }
                            else if (propertyInfo.PropertyType == typeof(FormBorderStyle))
                            {
                                // Enum.Parse needs a FormBorderStyle member name such as
                                // "FixedDialog"; an unknown name throws and is logged below.
                                propertyInfo.SetValue(parentForm, (FormBorderStyle)Enum.Parse(typeof(FormBorderStyle), value), null);
                            }
                            else if (propertyInfo.PropertyType == typeof(decimal))
                            {
                                // Convert.ToDecimal parses with the current culture; bad text
                                // throws and is logged below.
                                propertyInfo.SetValue(parentForm, Convert.ToDecimal(value), null);
                            }
                            else
                            {
                                // Other property types receive the raw string, which works for
                                // string properties and otherwise throws an exception that the
                                // catch logs.
                                propertyInfo.SetValue(parentForm, value, null);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, including those from conversions, is logged and swallowed, so the
                // Lua caller gets no error back.
                log.Error(ex);
            }
        }

        /// <summary>
        /// 取得目标控件的父窗口的指定属性
        /// </summary>
        /// <param name="targetScope">目标控件名</param>
        /// <param name="property">属性名</param>
        /// <returns>属性值</returns>
        public string GetParentFormProperty(string targetScope, string property)
        {
            // Shortcut that uses control-lookup flag 1.
            return GetParentFormPropertyByFlag(targetScope, property, 1);
        }

        /// <summary>
        /// 按标记位取得目标控件的父窗口的指定属性
        /// </summary>
        /// <param name="targetScope">目标控件名</param>
        /// <param name="property">属性名</param>
        /// <param name="flag">查找方式标记位</param>
        /// <returns>属性值</returns>
        public string GetParentFormPropertyByFlag(string targetScope, string property, int flag)
        {
            // No matching control yields an empty string, which is also the result for an unknown
            // property or a null value.
            if (!setTargetControls(targetScope, flag))
            {
                return string.Empty;
            }
            // The first control whose parent form exposes the property decides the result; the
            // remaining controls are not examined.
            foreach (Control tempControl in targetControlsDic[targetScope])
            {
                parentForm = null;
                GetParentForm(tempControl);
                if (parentForm != null)
                {
                    if ((propertyInfo = GetPropertyInfo(parentForm, property)) != null)
                    {
                        object result = propertyInfo.GetValue(parentForm, null);
                        if (propertyInfo.PropertyType == typeof(Color))
                        {
                            // Each type is turned into text that the setter's parsing for the same
                            // type can read: colours through ColorHandler, fonts through
                            // FontConverter and sizes as "width,height".
                            return ColorHandler.WriteColor((Color)result);
                        }
                        else if (propertyInfo.PropertyType == typeof(Font))
                        {
                            FontConverter f = new FontConverter();
                            return f.ConvertToString(result);
                        }
                        else if (propertyInfo.PropertyType == typeof(Size))
                        {
                            Size temp = (Size)result;
                            return temp.Width + "," + temp.Height;
                        }
                        else if (propertyInfo.PropertyType == typeof(Point))
                        {
                            // The location is made relative to the main form's screen by
                            // subtracting that screen's origin, the reverse of the setter. An axis
                            // whose origin is -32000 is left unchanged.
                            Point temp = (Point)result;
                            if (Screen.GetBounds(BaseForm.GetSystemDataHandler(guid).MainFormInstance).X != -32000)
                            {
                                temp.X = temp.X - Screen.GetBounds(BaseForm.GetSystemDataHandler(guid).MainFormInstance).X;
                            }
                            if (Screen.GetBounds(BaseForm.GetSystemDataHandler(guid).MainFormInstance).Y != -32000)
                            {
                                temp.Y = temp.Y - Screen.GetBounds(BaseForm.GetSystemDataHandler(guid).MainFormInstance).Y;
                            }
                            // Point.ToString yields "{X=..,Y=..}" rather than the bare "x,y" form
                            // that the Size branch returns.
                            return temp.ToString();
                        }
                        else
                        {
                            if (result == null)
                            {
                                return string.Empty;
                            }
                            else
                            {
                                return result.ToString();
                            }
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 取得目标控件的父窗口的指定属性
        /// </summary>
        /// <param name="targetScope">控件名</param>
        /// <param name="property">属性名</param>
        /// <param name="uniqueKeyCode">窗口唯一标识</param>
        /// <returns>属性值</returns>
        public string GetParentFormPropertyByWSID(string targetScope, string property,string uniqueKeyCode)
        {
            // This overload of setTargetControls looks up controls within the window identified by
            // uniqueKeyCode and stores them in allTargetControlsDic under that code and then under
            // the control name.
            if (!setTargetControls(targetScope, uniqueKeyCode))
            {
                return string.Empty;
            }
            // From here the conversion matches GetParentFormPropertyByFlag, including measuring
            // Point values against the screen of this instance's main form.
            foreach (Control tempControl in allTargetControlsDic[uniqueKeyCode][targetScope])
            {
                parentForm = null;
                GetParentForm(tempControl);
                if (parentForm != null)
                {
                    if ((propertyInfo = GetPropertyInfo(parentForm, property)) != null)
                    {
                        object result = propertyInfo.GetValue(parentForm, null);
                        if (propertyInfo.PropertyType == typeof(Color))
                        {
                            return ColorHandler.WriteColor((Color)result);
                        }
                        else if (propertyInfo.PropertyType == typeof(Font))
                        {
                            FontConverter f = new FontConverter();
                            return f.ConvertToString(result);
                        }
                        else if (propertyInfo.PropertyType == typeof(Size))
                        {
                            Size temp = (Size)result;
                            return temp.Width + "," + temp.Height;
                        }
                        else if (propertyInfo.PropertyType == typeof(Point))
                        {
                            Point temp = (Point)result;
                            if (Screen.GetBounds(BaseForm.GetSystemDataHandler(guid).MainFormInstance).X != -32000)
                            {
                                temp.X = temp.X - Screen.GetBounds(BaseForm.GetSystemDataHandler(guid).MainFormInstance).X;
                            }
                            if (Screen.GetBounds(BaseForm.GetSystemDataHandler(guid).MainFormInstance).Y != -32000)
                            {
                                temp.Y = temp.Y - Screen.GetBounds(BaseForm.GetSystemDataHandler(guid).MainFormInstance).Y;
                            }
                            return temp.ToString();
                        }
                        else
                        {
                            if (result == null)
                            {
                                return string.Empty;
                            }
                            return result.ToString();
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 设置目标控件的父窗口的指定属性
        /// </summary>
        /// <param name="targetScope">目标控件名</param>
        /// <param name="property">属性名</param>
        /// <param name="value">属性值</param>
        public void SetParentFormProperty(string targetScope, string property, string value)
        {
            // Forwards to the synchronous setter with flag 1, so it runs on the calling thread.
            SetParentFormPropertyByFlag(targetScope, property, value, 1);
        }

        /// <summary>
        /// 设置表格checkbox全选
        /// </summary>
        /// <param name="targetScope">表格名称</param>
        /// <param name="checkBoxTarget">checkbox名称</param>
        /// <param name="key">指定列</param>
        /// <param name="trueValue">true对应的值</param>
        /// <param name="falseValue">false对应的值</param>
        /// <returns>设置结果</returns>
        public bool SelectAllCheckBoxOfTable(string targetScope, string checkBoxTarget, string key, string trueValue, string falseValue)
        {
            // The checkbox's Checked state is read as text through GetProperty and parsed with
            // Convert.ToBoolean; this runs before the grid lookup, so an unparsable value throws
            // before anything is changed.
            bool check = Convert.ToBoolean(GetProperty(checkBoxTarget, "Checked"));
            if (!setTargetControls(targetScope, 1))
            {
                return false;
            }
            // Only the first control found under the grid name is used, and it is stored in the
            // shared targetControl field.
            targetControl = targetControlsDic[targetScope][0];
            CustomerDataGridView dataGridView = targetControl as CustomerDataGridView;
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                if (check)
                {
                    // The column is addressed by name, so key must match a column name; every row
                    // is set to trueValue or falseValue according to the checkbox.
                    row.Cells[key].Value = trueValue;
                }
                else
                {
                    row.Cells[key].Value = falseValue;
                }
            }
            return true;
        }

        /// <summary>
        /// 设置表格checkbox反选
        /// </summary>
        /// <param name="targetScope">表格名称</param>
        /// <param name="key">指定列</param>
        /// <param name="trueValue">true对应的值</param>
        /// <param name="falseValue">false对应的值</param>
        /// <returns>设置结果</returns>
        public bool SelectInvertCheckBoxOfTable(string targetScope, string key, string trueValue, string falseValue)
        {
            if (!setTargetControls(targetScope, 1))
            {
                return false;
            }
            targetControl = targetControlsDic[targetScope][0];
            CustomerDataGridView dataGridView = targetControl as CustomerDataGridView;
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                // Empty cells are skipped, and cells holding neither value keep what they had;
                // only exact string matches are swapped. For example, with "1"/"0" a row holding
                // "1" becomes "0".
                if (row.Cells[key].Value == null)
                {
                    continue;
                }
                if (row.Cells[key].Value.ToString() == trueValue)
                {
                    row.Cells[key].Value = falseValue;
                }
                else if (row.Cells[key].Value.ToString() == falseValue)
                {
                    row.Cells[key].Value = trueValue;
                }
            }
            return true;
        }

        /// <summary>
        /// 全部展开(Expand)/全部收缩(Collapse)
        /// </summary>
        /// <param name="targetScope">表格名称</param>
        /// <param name="type">全部展开(Expand)/全部收缩(Collapse)</param>
        /// <returns>设置结果</returns>
        public bool ExpandOrCollapseAll(string targetScope, string type)
        {
            if (!setTargetControls(targetScope, 1))
            {
                return false;
            }
            targetControl = targetControlsDic[targetScope][0];
            CustomerDataGridView dataGridView = targetControl as CustomerDataGridView;
            // The expand/collapse choice is passed straight to the grid as text; this method does
            // not check that it is "Expand" or "Collapse".
            dataGridView.ExpandOrCollapseAllDelegate(type);
            return true;
        }

        /// <summary>
        /// 策略订阅一组处理流程启动后，脚本处理行情的入口
        /// </summary>
        /// <param name="portfolioID">组合编号</param>
        /// <param name="strategyID">策略编号</param>
        /// <param name="versionID">版本编号</param>
        /// <param name="eventID">事件编号</param>
        /// <param name="lt">Lua表格</param>
        public void DealInEvent(string portfolioID, string strategyID, string versionID, string eventID, object lt)
        {
            // Forwards to DealInEventCallBack, passing an empty string as its final argument, so
            // the event data in lt goes through the same callback path.
            DealInEventCallBack(portfolioID, strategyID, versionID, eventID, lt, string.Empty);
        }
    }
}
