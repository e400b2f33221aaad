/*
 * Holds helper routines for the trader-entry screens: turning available funds and an open price
 * into a tradable quantity rounded down to whole hundreds, summing two numeric texts, setting a
 * spinner's step and decimal places from the per-product price tick in the XML handler for a guid,
 * filtering key presses, and routing a configured action to the dialog or panel it names. The
 * quantity methods chain: the string overload that takes funds and price calls
 * calculateAvailableOpen, then applies the same hundreds rounding as the single-string overload.
 * The action router and the dispose handler share one list of open event-dialog names, kept per
 * instance of the class.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry;
using LuaFrameWork.SMGui;
using StrategyMonitor.SMGui.Utils;
using StrategyMonitor.SMGui.Common;

namespace StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry
{
    class TraderEntryTools
    {
        #region /// <计算最大可交易量,仅返回["00"结尾的值]>
        /// <summary>
        /// 计算最大可交易量,仅返回["00"结尾的值]
        /// </summary>
        /// <param name="avlibFund">可用资金</param>
        /// <param name="openPrice">开仓价</param>
        /// <returns>最大可交易量</returns>
        public string calculateAvailableOpenStock(
            string avlibFund, 
            string openPrice)
        {
            string resultValue = "0";
            int value = calculateAvailableOpen(avlibFund, openPrice);
            resultValue = value + "";
            // Results shorter than three characters cannot hold a whole hundred, so they collapse
            // to zero instead of being trimmed.
            if (resultValue.Length < 3)
            {
                resultValue = "0";
            }
            else if (!resultValue.EndsWith("00"))
            {
                // Replacing the last two characters with "00" rounds down to the hundred without
                // any numeric conversion, e.g. "1234" to "1200".
                resultValue = resultValue.Substring(0,resultValue.Length-2)+"00";
            }
            return resultValue;
        }

        /// <summary>
        /// overload
        /// </summary>
        public string calculateAvailableOpenStock(
            string openStr)
        {
            string resultValue = openStr;
            if (resultValue.Length < 3)
            {
                resultValue = "0";
            }
            else if (!resultValue.EndsWith("00"))
            {
                resultValue = resultValue.Substring(0, resultValue.Length - 2) + "00";
            }
            return resultValue;
        }
        #endregion

        #region /// <计算最大可交易量>
        /// <summary>
        /// 计算最大可交易量
        /// </summary>
        /// <param name="avlibFund">可用资金</param>
        /// <param name="openPrice">开仓价</param>
        /// <returns>最大可交易量</returns>
        public int calculateAvailableOpen(
            string avlibFund,
            string openPrice)
        {
            decimal available = decimal.Parse("0");
            try
            {
                available = decimal.Parse(avlibFund);
            }
            catch
            {
                available = decimal.Parse("0");
            }
            decimal price = decimal.Parse("0");

            try
            {
                price = decimal.Parse(openPrice);
            }
            catch
            {
                price = decimal.Parse("0");
            }

            // Returning early here is what guarantees the division below never divides by zero.
            if (available.Equals(new decimal(0))
                || price.Equals(new decimal(0)))
            {
                return 0;
            }

            int result = 0;
            try
            {
                // decimal.ToInt32 drops the fractional part and throws OverflowException when the
                // quotient is outside the int range, which the catch turns into int.MaxValue.
                result = decimal.ToInt32(available / price);
            }
            catch
            {
                result = int.MaxValue;
            }

            return result;
        }
        #endregion

        #region <两个数字控件数据求和>
        /// <summary>
        /// 两个数字控件数据求和
        /// </summary>
        /// <param name="value1">值1</param>
        /// <param name="value2">值2</param>
        /// <returns></returns>
        public decimal addTwoDecimal(string value1, string value2)
        {
            decimal newValue = new decimal(0);
            try
            {
                newValue = decimal.Add(newValue,decimal.Parse(value1));
            }
            catch
            {

            }
            try
            {
                newValue = decimal.Add(newValue, decimal.Parse(value2));
            }
            catch
            {

            }
            return newValue;
        }
        #endregion

        #region 处理点击序列号左右箭头时，精度的变化(同业务无关)
        /// <summary>
        /// 处理点击序列号左右箭头时，精度的变化
        /// </summary>
        /// <param name="issueCode">产品代码</param>
        /// <param name="component">序列号</param>
        public void DealSpinerRelyTextBox(string issueCode, CustomerNumericUpDown component, string guid)
        {
            if (BaseForm.GetXmlHandler(guid) != null)
            {
                if (BaseForm.GetXmlHandler(guid).GetPriceTick().ContainsKey(issueCode))
                {
                    PriceTick priceTick = BaseForm.GetXmlHandler(guid).GetPriceTick()[issueCode];
                    decimal tick = priceTick.Tick;
                    component.UpDownStep = tick;
                    // A decimal keeps its scale when printed, so a tick stored as 0.50 gives
                    // "0.50" and two places, not one.
                    int decimalIndex = tick.ToString().IndexOf(".");
                    // Reset to zero first so that a tick with no dot does not keep the places left
                    // by an earlier product.
                    component.DecimalPlaces = 0;
                    if (decimalIndex != -1)
                    {
                        int decimalNum = tick.ToString().Length - decimalIndex - 1;
                        component.DecimalPlaces = decimalNum;
                    }

                    // Re-assigned after the step and places change so the shown value is put
                    // through the spinner's own conversion with the new settings.
                    component.Value = component.GetValue(Convert.ToDecimal(component.Value));
                }
                else
                {
                    component.DecimalPlaces = 2;
                    component.UpDownStep = 0.01M;
                    component.Value = "0.00";
                }
            }
        }
        #endregion

        // 添加通用NumericUpDown的框体的精度转换处理
        public void DealSpinerRelyTextBox(string issueCode, NumericUpDown component,string guid)
        {
            component.Increment = 1;
            decimal maxTick = new decimal(0);
            if (BaseForm.GetXmlHandler(guid) != null)
            {
                // A "&" in the code marks a linked spread made of several legs.
                if (issueCode.Contains("&"))
                {
                    // 处理联动序列套利
                    string[] allIssue = issueCode.Split('&');
                    if (allIssue != null && allIssue.Length > 0)
                    {
                        foreach (string Issue in allIssue)
                        {
                            string refIssueCode = Issue;
                            // The "SP " and "SPC " prefixes are stripped before the lookup, e.g.
                            // "SP A&B" gives the legs "A" and "B". "SPC " does not start with "SP
                            // " because its third character is C, so the two checks cannot both
                            // match.
                            if (Issue.StartsWith("SP "))
                            {
                                refIssueCode = Issue.Substring(3);
                            }
                            else if (Issue.StartsWith("SPC "))
                            {
                                refIssueCode = Issue.Substring(4);
                            }
                            refIssueCode = refIssueCode.Trim();
                            if (BaseForm.GetXmlHandler(guid).GetPriceTick().ContainsKey(refIssueCode))
                            {
                                PriceTick priceTick = BaseForm.GetXmlHandler(guid).GetPriceTick()[refIssueCode];
                                decimal curTick = priceTick.Tick;
                                // Keeping the largest tick gives a step that is valid for the
                                // coarsest leg; legs missing from the tick table are skipped.
                                if (curTick > maxTick)
                                {
                                    maxTick = curTick;
                                }
                            }
                        }
                    }
                    // If no leg was found maxTick stays zero, so Increment stays 1 and the decimal
                    // places are left untouched.
                    if (maxTick != new decimal(0))
                    {
                        component.Increment = maxTick;
                        int decimalIndex = maxTick.ToString().IndexOf(".");
                        component.DecimalPlaces = 0;
                        if (decimalIndex != -1)
                        {
                            int decimalNum = maxTick.ToString().Length - decimalIndex - 1;
                            component.DecimalPlaces = decimalNum;
                        }
                    }
                }
                else if (BaseForm.GetXmlHandler(guid).GetPriceTick().ContainsKey(issueCode))
                {
                    PriceTick priceTick = BaseForm.GetXmlHandler(guid).GetPriceTick()[issueCode];
                    maxTick = priceTick.Tick;
                    component.Increment = maxTick;
                    int decimalIndex = maxTick.ToString().IndexOf(".");
                    component.DecimalPlaces = 0;
                    if (decimalIndex != -1)
                    {
                        int decimalNum = maxTick.ToString().Length - decimalIndex - 1;
                        component.DecimalPlaces = decimalNum;
                    }
                }
            }
            
        }
        #region 判断字母,数字键
        /// <summary>
        /// 判断字母,数字键
        /// </summary>
        /// <param name="charValue">判断数值(ASCII)</param>
        /// <returns>是否为字母或数字键</returns>
        public bool isChar(int charValue)
        {
            if (charValue >= 48 && charValue <= 57)
            {
                return true;
            }
            if (charValue >= 96 && charValue <= 115)
            {
                return true;
            }
            if (charValue >= 65 && charValue <= 90)
            {
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// 解决无法通过小键盘录入价格的问题
        /// </summary>
        /// <param name="e"></param>
        /// <param name="ch"></param>
        /// <returns></returns>
        public bool dealKeyUp(KeyEventArgs e, char ch)
        {

            // Subtracting 32 upper-cases an ASCII letter, since a letter key reports the
            // upper-case code, e.g. 'a' (97) becomes 'A' (65), which equals the KeyValue of
            // Keys.A.
            if (ch >='a' && ch <= 'z')
            {
                ch = (char)(ch-32);
            }
            if (e.KeyCode == Keys.D0 || e.KeyCode == Keys.NumPad0)
            {
                if (ch == '0')
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (e.KeyCode == Keys.D1 || e.KeyCode == Keys.NumPad1)
            {
                if (ch == '1')
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (e.KeyCode == Keys.D2 || e.KeyCode == Keys.NumPad2)
            {
                if (ch == '2')
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (e.KeyCode == Keys.D3 || e.KeyCode == Keys.NumPad3)
            {
                if (ch == '3')
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (e.KeyCode == Keys.D4 || e.KeyCode == Keys.NumPad4)
            {
                if (ch == '4')
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (e.KeyCode == Keys.D5 || e.KeyCode == Keys.NumPad5)
            {
                if (ch == '5')
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (e.KeyCode == Keys.D6 || e.KeyCode == Keys.NumPad6)
            {
                if (ch == '6')
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (e.KeyCode == Keys.D7 || e.KeyCode == Keys.NumPad7)
            {
                if (ch == '7')
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (e.KeyCode == Keys.D8 || e.KeyCode == Keys.NumPad8)
            {
                if (ch == '8')
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (e.KeyCode == Keys.D9 || e.KeyCode == Keys.NumPad9)
            {
                if (ch == '9')
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            // Any key other than a digit is matched by comparing its raw key value with the
            // character code.
            return (e.KeyValue) == ch;
        }

        #region /// <配置或批量
        /// <summary>
        /// 配置或批量
        /// </summary>
        /// <param name="parentForm">父窗体</param>
        /// <param name="commonAction">共通操作</param>
        /// <param name="gridView">表格</param>
        public void configButton_Click(IWin32Window parentForm, CommonAction commonAction, DataGridView gridView, string guid)
        {
            string key = commonAction.ActionReceiver.ReceiverObject;
            if (key.StartsWith(@"PopupOrderEntry"))
            {
                DataGridViewRow row = null;
                // The selected row is optional here; with no selection the dialog is shown with a
                // null row.
                if (gridView.SelectedRows.Count > 0)
                {
                    row = gridView.SelectedRows[0];
                }
                PopupOrderEntryDialog dlg = null;
                // With ShowOnlyOne set, the dialog for this key comes from BaseForm, so repeated
                // clicks go to the same instance; otherwise each click makes a new dialog.
                if (commonAction.ActionReceiver.ShowOnlyOne)
                {
                    dlg = BaseForm.GetPopupOrderEntryDlg(guid,key);
                }
                else
                {
                    dlg = new PopupOrderEntryDialog(guid, key);
                }

                dlg.ShowDlg(parentForm, row, commonAction.ActionReceiver);
                return;
            }
            else if (key.StartsWith("IssueSettingFrm"))
            {
                IssueSettingFrm issueSettingFrm = new IssueSettingFrm(guid);
                issueSettingFrm.ShowDlg(parentForm, gridView, commonAction.ActionReceiver);
                return;
            }
            else if (key.StartsWith("StandardTraderEntryBS"))
            {
                if (BaseForm.GetDialogWorkSpace(guid) != null)
                {
                    if (BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict != null && BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict.Count > 0)
                    {
                        // The panel branches always fill from the grid's first row, not from the
                        // selection, so the grid must have at least one row.
                        DataGridViewRow dataRow = gridView.Rows[0];
                        string entryID = commonAction.ActionReceiver.ReceiverEntryID;
                        // A blank or missing entry ID falls back to the receiver key itself as the
                        // dictionary key.
                        if (entryID == null || entryID.Trim().Length < 1)
                        {
                            entryID = key;
                        }
                        if (BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict.ContainsKey(entryID))
                        {
                            StandardTraderEntryPanelBS speakPanel = BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict[entryID];
                            // The panel is filled and shown only when it exists and its own
                            // isCanShow check allows it.
                            if (speakPanel != null && speakPanel.isCanShow())
                            {
                                speakPanel.setDatasValue(dataRow, commonAction.ActionReceiver);
                                speakPanel.ShowPanel();
                            }
                        }
                    }
                }
            }
            else if (key.StartsWith("StandardTraderEntry"))
            {
                if (BaseForm.GetDialogWorkSpace(guid) != null)
                {
                    if (BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict != null && BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict.Count > 0)
                    {
                        DataGridViewRow dataRow = gridView.Rows[0];
                        string entryID = commonAction.ActionReceiver.ReceiverEntryID;
                        if (entryID == null || entryID.Trim().Length < 1)
                        {
                            entryID = key;
                        }
                        if (BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict.ContainsKey(entryID))
                        {
                            StandardTraderEntryPanel speakPanel = BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict[entryID];
                            if (speakPanel != null && speakPanel.isCanShow())
                            {
                                speakPanel.setDatasValue(dataRow, commonAction.ActionReceiver);
                                speakPanel.ShowPanel();
                            }
                        }
                    }
                }
            }
            else if (key.StartsWith("WELROZOTraderEntry"))
            {
                if (BaseForm.GetDialogWorkSpace(guid) != null)
                {
                    if (BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict != null && BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict.Count > 0)
                    {
                        DataGridViewRow dataRow = gridView.Rows[0];
                        string entryID = commonAction.ActionReceiver.ReceiverEntryID;
                        if (entryID == null || entryID.Trim().Length < 1)
                        {
                            entryID = key;
                        }
                        if (BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict.ContainsKey(entryID))
                        {
                            WELROZOTraderEntryPanel1 speakPanel = BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict[entryID];
                            if (speakPanel != null && speakPanel.isCanShow())
                            {
                                speakPanel.setDatasValue(dataRow, commonAction.ActionReceiver);
                                speakPanel.ShowPanel();
                            }
                        }
                    }
                }
            }
            else if (key.StartsWith("ObviTiaTraderEntry"))
            {
                if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel != null)
                {
                    DataGridViewRow dataRow = gridView.Rows[0];
                    string issueCode = dataRow.Cells["IssueCode"].Value.ToString();
                    BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel.setDatasValue(dataRow, commonAction.ActionReceiver);
                    BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel.ShowPanel();
                }
            }
            else if (key.StartsWith("CombinationTraderEntry"))
            {
                if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel != null)
                {
                    DataGridViewRow dataRow = gridView.Rows[0];
                    string issueCode = dataRow.Cells["IssueCode"].Value.ToString();
                    BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel.setDatasValue(dataRow, commonAction.ActionReceiver);
                    BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel.ShowPanel();
                }
            }
            else if (key.StartsWith("InEvent."))
            {
                // The app name is all the text after the first dot, e.g. "InEvent.Foo" gives idx 7
                // and "Foo".
                int idx = key.IndexOf(".");
                string appName = key.Substring(idx + 1, key.Length - idx - 1);
                // A show-one dialog already registered under this app name is closed before a new
                // one may be opened.
                if (BaseForm.GetDialogWorkSpace(guid).ShowOneEventDialogs.ContainsKey(appName))
                {
                    EventDialog tmpDlg = (EventDialog)BaseForm.GetDialogWorkSpace(guid).ShowOneEventDialogs[appName];
                    tmpDlg.Close();
                }
                // The list blocks a second dialog for an app name until the Disposed handler takes
                // the name out again.
                if (!visiableEventDialogList.Contains(appName))
                {
                    visiableEventDialogList.Add(appName);
                    // 处理输入参数
                    Dictionary<string, string> settingFields = new Dictionary<string, string>();
                    #region 输入参数
                    // Each field-map entry maps its Field to its Param. A Param of the form
                    // "Table.Column" is replaced by that column's cell text in the first selected
                    // row, or by an empty string when nothing is selected or the cell is empty. If
                    // the grid has no such column, the literal Param text, such as "Table.Price",
                    // is passed on.
                    foreach (FieldMapField rowValue in commonAction.ActionReceiver.FieldMap.Values)
                    {
                        string targetKey = rowValue.Field;
                        string targetValue = rowValue.Param;
                        if (rowValue.Param.StartsWith("Table."))
                        {
                            int tableIdx = rowValue.Param.IndexOf(".");
                            if (tableIdx != -1)
                            {
                                string tmpParam = rowValue.Param.Substring(tableIdx + 1);
                                if (gridView.Columns.Contains(tmpParam))
                                {
                                    if (gridView.SelectedRows.Count > 0)
                                    {
                                        DataGridViewRow row = gridView.SelectedRows[0];
                                        targetValue = (row.Cells[tmpParam] != null
                                            && row.Cells[tmpParam].Value != null)
                                            ? row.Cells[tmpParam].Value.ToString()
                                            : string.Empty;
                                    }
                                    else
                                    {
                                        targetValue = String.Empty;
                                    }

                                }
                                // The optional Function runs on every "Table." value, whether or
                                // not the column was found; an unknown function name leaves the
                                // value as it is. Params not starting with "Table." are never
                                // transformed.
                                if (rowValue.Function != null)
                                {
                                    switch (rowValue.Function)
                                    {
                                        case "GetReverseBS":
                                            targetValue = DTSTools.GetReverseBS(targetValue);
                                            break;
                                        case "GetSameSidePriceTypeByBS":
                                            targetValue = DTSTools.GetSameSidePriceTypeByBS(targetValue);
                                            break;
                                        case "GetReverseSidePriceTypeByBS":
                                            targetValue = DTSTools.GetReverseSidePriceTypeByBS(targetValue);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                        // Assigning through the indexer means that if two entries share a Field,
                        // the later one wins.
                        settingFields[targetKey] = targetValue;
                    }
                    #endregion
                    {
                        // The dialog is registered with the workspace under the full key and shown
                        // with the receiver's top-most setting. Its Disposed event is hooked so
                        // its name can later be dropped from the open list.
                        EventDialog eventDlg = new EventDialog(key, settingFields, guid);
                        BaseForm.GetDialogWorkSpace(guid).AddLuaDealWithForm(key, eventDlg);
                        DTSTools.ShowFormByTopMost(eventDlg, commonAction.ActionReceiver.TopMostType, guid);
                        eventDlg.Disposed += new EventHandler(dlg_Disposed);
                    }
                }
            }
        }
        /// <summary>
        /// Names of event dialogs opened by configButton_Click. The list belongs to this instance,
        /// so the open-once check only holds for calls made through the same TraderEntryTools
        /// object.
        /// </summary>
        private List<string> visiableEventDialogList = new List<string>();
        void dlg_Disposed(object sender, EventArgs e)
        {
            // Removes the disposed dialog's ReceiverObject from the open list; removing a name
            // that is not in the list does nothing.
            EventDialog curForm = sender as EventDialog;
            visiableEventDialogList.Remove(curForm.ReceiverObject);
        }
        #endregion
    }
}
