/*
 * Lets Lua scripts find WinForms controls in a dialog workspace by a dotted scope string, then
 * read or change them. It can flip grid cell values, expand or collapse grids, set spin
 * increments, move focus, refresh tables and graphs, read chart data, store and load strategy
 * account rows through a web service, and start a file download. Most methods resolve the scope
 * with setTargetControls and then read the control list it caches in allTargetControlsDic, keyed
 * first by uniqueKeyCode and then by the scope string. The graph value methods parse their own
 * scope and fill the same cache directly. The targetControl and subPanel fields are scratch state
 * that every resolver overwrites.
 */
using System;
using System.Collections.Generic;
using System.Data;

using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using StockMonitor.Controls;
using StrategyMonitor.SMGui.Common;
using LuaFrameWork.SMGui;
using StrategyMonitor.SMGui.CustomerControls;
using static StrategyMonitor.Server.SSMessageContainer;
using LuaFrameWork.SMGui.Utils;
using LuaInterface;
using log4net;
using LuaFrameWork.WebServicesInterface4SM;
using StrategyMonitor.SMGui;

namespace SMLibrary.SMGui.Utils
{
    public partial class LuaTools
    {
        #region 定制功能
        #region CDGV查询操作
        /// <summary>
        /// 针对DataGridView控件中布尔（CheckBox列）进行查找与反选的操作
        /// </summary>
        /// <param name="targetScope">控件所属范围</param>
        /// <param name="key">Field名</param>
        /// <param name="trueValue">布尔（True）的实际值</param>
        /// <param name="falseValue">布尔（False）的实际值</param>
        /// <returns></returns>
        public bool SelectInvertCheckBoxOfTableByWSID(string targetScope, string key, string trueValue, string falseValue, string uniqueKeyCode)
        {
            // setTargetControls resolves the scope and caches the result, so a false return means
            // nothing was found and nothing is changed.
            if (!setTargetControls(targetScope, uniqueKeyCode))
            {
                return false;
            }

            // Only the first cached control is used, even when a window scope cached several.
            targetControl = allTargetControlsDic[uniqueKeyCode][targetScope][0];
            CustomerDataGridView cdgv = targetControl as CustomerDataGridView;
            foreach (DataGridViewRow dgvr in cdgv.Rows)
            {
                // Each row's cell is compared as a string and at most one branch runs per row, so
                // a value just flipped is not flipped back. Example with trueValue "1" and
                // falseValue "0": "1" becomes "0", "0" becomes "1", and "2" is left as it is.
                if (dgvr.Cells[key].Value.ToString() == trueValue)
                {
                    dgvr.Cells[key].Value = falseValue;
                }
                else if (dgvr.Cells[key].Value.ToString() == falseValue)
                {
                    dgvr.Cells[key].Value = trueValue;
                }
            }

            return true;
        }

        /// <summary>
        ///  根据输入状态进行展开合闸操作
        /// </summary>
        /// <param name="targetScope">控件所属范围</param>
        /// <param name="type">状态类型(Expand 或 Collapse 暨单行或单列展开收缩)</param>
        /// <returns></returns>
        public bool ExpandOrCollapseAllByWSID(string targetScope, string type, string uniqueKeyCode)
        {
            if (!setTargetControls(targetScope, uniqueKeyCode))
            {
                return false;
            }

            targetControl = allTargetControlsDic[uniqueKeyCode][targetScope][0];
            CustomerDataGridView cdgv = targetControl as CustomerDataGridView;
            // The type string goes unchanged to the grid, which decides what Expand or Collapse
            // means.
            cdgv.ExpandOrCollapseAllDelegate(type);

            return true;
        }
        #endregion

        #region 获取Panel以及CDGV的句柄
        /// <summary>
        /// Looks up the workspace's FormSubInfo by workSpaceID, then its panel by subID. Returns
        /// null when either key is absent. A null or empty uniqueKeyCode falls back to this
        /// instance's guid.
        /// </summary>
        private CustomPanel getSubPanel(string workSpaceID, string subID, string uniqueKeyCode)
        {
            if (uniqueKeyCode == null || uniqueKeyCode.Length == 0)
            {
                uniqueKeyCode = this.guid;
            }
            DialogWorkSpace dws = BaseForm.GetDialogWorkSpace(uniqueKeyCode);
            if (dws.AllFormSubInfoDic.ContainsKey(workSpaceID))
            {
                FormSubInfo subInfo = dws.AllFormSubInfoDic[workSpaceID];
                if (subInfo.SubPanelDic.ContainsKey(subID))
                {
                    return subInfo.SubPanelDic[subID];
                }
            }
            return null;
        }
        #endregion
        #endregion

        #region 目标控件设置

        /// <summary>
        /// Parses targetScope and stores the matching controls under
        /// allTargetControlsDic[uniqueKeyCode][targetScope], returning whether any were found.
        /// There are three kinds of path: a bare workspace ID maps to the workspace form itself;
        /// workspace scopes ("sub:ws.panel" or "ws.panel.control") are resolved once and reused
        /// from the cache; window scopes ("window.control") are looked up again on every call
        /// across all Lua forms registered for that window ID.
        /// </summary>
        private bool setTargetControls(string targetScope, string uniqueKeyCode)
        {
            if (targetScope == null)
            {
                return false;
            }


            //初始化所有的信息
            string workSpaceID = null;
            string subID = null;
            string windowID = null;
            string conName = null;

            // Examples: "ws1" gives workSpaceID ws1. "sub:ws1.pnl" gives workSpaceID ws1 and subID
            // pnl. "win1.btnOk" gives windowID win1 and conName btnOk. "ws1.pnl.btnOk" sets
            // workspace, sub and control. Four or more parts return false.
            string[] parts = targetScope.Split('.');
            switch (parts.Length)
            {
                case 1:
                    workSpaceID = parts[0];
                    break;
                case 2:
                    //subID window 
                    string sp1 = parts[0];
                    string[] sp1s = sp1.Split(':');
                    // The "sub" prefix is matched case-insensitively, so "SUB:ws1" also works. A
                    // first part with any other form, such as "x:ws1", is treated as a window ID.
                    if (sp1s != null && sp1s.Length == 2 && sp1s[0].ToLower() == "sub")
                    {
                        workSpaceID = sp1s[1];
                        subID = parts[1];
                    }
                    else
                    {
                        windowID = parts[0];
                        conName = parts[1];
                    }
                    break;
                case 3:
                    workSpaceID = parts[0];
                    subID = parts[1];
                    conName = parts[2];
                    break;
                default:
                    return false;
            }

            //针对Windows的Windows
            if (workSpaceID != null && subID == null && windowID == null && conName == null)
            {
                // The bare-ID form succeeds only when the workspace for this key has a live form
                // whose WorkSpaceID equals the scope.
                if (BaseForm.GetDialogWorkSpace(uniqueKeyCode) != null && BaseForm.GetDialogWorkSpace(uniqueKeyCode).FormInstance != null && BaseForm.GetDialogWorkSpace(uniqueKeyCode).WorkSpaceID == workSpaceID)
                {
                    if (!allTargetControlsDic.ContainsKey(uniqueKeyCode))
                    {
                        Dictionary<string, List<Control>> controlsDic = new Dictionary<string, List<Control>>();
                        allTargetControlsDic[uniqueKeyCode] = controlsDic;
                    }
                    targetControl = BaseForm.GetDialogWorkSpace(uniqueKeyCode).FormInstance;
                    List<Control> controls = new List<Control>();
                    controls.Add(targetControl);
                    // The indexer overwrites any earlier entry, so this scope always points at the
                    // current FormInstance rather than a cached one.
                    allTargetControlsDic[uniqueKeyCode][targetScope] = controls;

                    return true;

                }
                return false;
            }

            // Workspace path. A scope cached earlier returns true at once without checking again
            // that the control still exists.
            if (windowID == null)
            {
                if (allTargetControlsDic.ContainsKey(uniqueKeyCode))
                {
                    Dictionary<string, List<Control>> controlDic = allTargetControlsDic[uniqueKeyCode];
                    if (controlDic.ContainsKey(targetScope))
                    {

                        return true;
                    }
                }

                if (workSpaceID != null)
                {
                    // The panel found here is left in the shared subPanel field for
                    // getTargetControl.
                    subPanel = getSubPanel(workSpaceID, subID, uniqueKeyCode);
                    if (subPanel == null)
                    {
                        return false;
                    }
                }

                targetControl = getTargetControl(subPanel, conName);
                if (targetControl == null)
                {
                    return false;
                }
                if (!allTargetControlsDic.ContainsKey(uniqueKeyCode))
                {
                    Dictionary<string, List<Control>> controlsDic = new Dictionary<string, List<Control>>();
                    allTargetControlsDic[uniqueKeyCode] = controlsDic;

                }
                List<Control> controls = new List<Control>();
                controls.Add(targetControl);
                // Add cannot collide here, because a cached scope already returned above.
                allTargetControlsDic[uniqueKeyCode].Add(targetScope, controls);

                return true;

            }

            // Window path. It clears every cached scope for this key, not just this one, so later
            // workspace-scope calls for the key will resolve again.
            if (allTargetControlsDic.ContainsKey(uniqueKeyCode))
            {
                allTargetControlsDic[uniqueKeyCode].Clear();
            }
            else
            {
                allTargetControlsDic[uniqueKeyCode] = new Dictionary<string, List<Control>>();
            }
            //针对LuaDealWithForm的Windows

            DialogWorkSpace workSpace = BaseForm.GetDialogWorkSpace(uniqueKeyCode);
            if (workSpace == null)
            {
                return false;
            }
            if (!workSpace.DicLuaDealWithForm.ContainsKey(windowID))
            {
                return false;
            }
            // One window ID can stand for several Lua forms, and each one is searched for conName.
            List<Control> luaForms = workSpace.GetLuaDealWithForm(windowID);

            List<Control> targetControls = new List<Control>();
            // One window ID can map to several Lua forms. Each form that holds the named control
            // adds one entry; an empty list counts as failure.
            foreach (Control luaForm in luaForms)
            {
                targetControl = getTargetControl(luaForm, conName);
                if (targetControl != null)
                {
                    targetControls.Add(targetControl);
                }
            }
            // The list is stored even when it is empty. The next window-path call clears it
            // anyway.
            allTargetControlsDic[uniqueKeyCode].Add(targetScope, targetControls);

            return targetControls.Count > 0;
        }

        #endregion

        #region Lua相关设置

        /// <summary>
        /// Lua用于设置Spin控件的增幅与小数位属性信息
        /// </summary>
        /// <param name="issueCode">品种证券代码(SP IFG1212, SPC SF000300.SH0&SF000903.SH1)</param>
        /// <param name="targetScope">控件所属范围</param>
        public void SetSpinByPriceTickByWSID(string issueCode, string targetScope, string uniqueKeyCode)
        {
            //默认设置
            decimal increment = 1;
            // These defaults (increment 1, no decimals) are applied when there is no XML handler
            // or no tick is found for the code.
            decimal decimalPlaces = 0;
            decimal temp = 0;

            if (BaseForm.GetXmlHandler(guid) != null)
            {
                // Several codes joined by '&' are reduced to the largest tick among those that are
                // found, so the spin steps by the coarsest one.
                if (issueCode.Contains("&"))
                {
                    //Spin控件中发限制时暂时用&做分割
                    string[] ics = issueCode.Split('&');
                    if (ics != null && ics.Length > 0)
                    {
                        foreach (string ic in ics)
                        {
                            string i = ic;
                            // Only this branch strips the "SP " or "SPC " prefix and trims. The
                            // single-code branch below looks up issueCode exactly as given.
                            if (ic.StartsWith("SP "))
                            {
                                i = ic.Substring(3);
                            }
                            else if (ic.StartsWith("SPC "))
                            {
                                i = ic.Substring(4);
                            }
                            i = i.Trim();
                            if (BaseForm.GetXmlHandler(guid).GetPriceTick().ContainsKey(i))
                            {
                                StrategyMonitor.SMGui.Common.PriceTick priceTick = BaseForm.GetXmlHandler(guid).GetPriceTick()[i];

                                decimal v = priceTick.Tick;
                                // temp starts at 0, so only positive ticks can raise it. If no
                                // code matches, temp stays 0 and the defaults are kept.
                                if (v > temp)
                                {
                                    temp = v;
                                }
                            }
                        }
                    }
                    if (temp != 0)
                    {
                        increment = temp;
                        int index = temp.ToString().IndexOf(".");
                        if (index != -1)
                        {
                            int length = temp.ToString().Length;
                            // Decimal places are counted from the decimal's string form. For 0.05
                            // the string "0.05" has length 4 and the dot at index 1, giving 4-1-1
                            // = 2. Because decimal keeps its scale, 0.50m gives "0.50" and so 2
                            // places. A whole tick such as 5 has no dot and keeps 0 places.
                            decimalPlaces = length - index - 1;
                        }
                    }
                }
                else if (BaseForm.GetXmlHandler(guid).GetPriceTick().ContainsKey(issueCode))
                {
                    StrategyMonitor.SMGui.Common.PriceTick priceTick = BaseForm.GetXmlHandler(guid).GetPriceTick()[issueCode];
                    decimal v = priceTick.Tick;
                    temp = v;
                    increment = temp;
                    int index = temp.ToString().IndexOf(".");
                    if (index != -1)
                    {
                        int length = temp.ToString().Length;
                        decimalPlaces = length - index - 1;
                    }
                }
            }

            // Increment is written before DecimalPlaces, both as strings, through the same scope.
            SetPropertyByWSID(targetScope, "Increment", increment.ToString(), uniqueKeyCode);
            SetPropertyByWSID(targetScope, "DecimalPlaces", decimalPlaces.ToString(), uniqueKeyCode);
        }

        /// <summary>
        /// Lua用于设置Spin控件的增幅与小数位属性信息
        /// </summary>
        /// <param name="issueCode"></param>
        /// <param name="targetScope"></param>
        public void SetSpinByIssueMasterByWSIDAsync(string issueCode, string targetScope, string uniqueKeyCode)
        {
            // If the main form has no window handle yet, the call does nothing. Otherwise
            // BeginInvoke queues the work on the UI thread and returns before it runs.
            if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.IsHandleCreated)
            {
                if (m_SetSpinByIssueMasterByWSIDDelegate == null)
                {
                    // The delegate is built once and kept in the field, so later calls reuse the
                    // same instance.
                    m_SetSpinByIssueMasterByWSIDDelegate =
                        delegate(string issuecode, string targetscope, string uniqueKeyCode1)
                        {
                            SetSpinByIssueMasterByWSID_Impl(issuecode, targetscope, uniqueKeyCode1);
                        };
                }
                // The argument array must match the delegate's parameter order: issue code, scope,
                // key.
                BaseForm.GetSystemDataHandler(guid).MainFormInstance.BeginInvoke(
                    m_SetSpinByIssueMasterByWSIDDelegate, new object[] { issueCode, targetScope, uniqueKeyCode });
            }
        }

        /// <summary>
        /// SetSpinByIssueMasterByWSID委托
        /// </summary>
        /// <param name="issueCode"></param>
        /// <param name="targetScope"></param>
        private delegate void SetSpinByIssueMasterByWSIDDelegate(string issueCode, string targetScope, string uniqueKeyCode);

        /// <summary>
        /// Lua用于设置Spin控件的增幅与小数位属性信息
        /// WSID
        /// </summary>
        /// <param name="issueCode"></param>
        /// <param name="targetScope"></param>
        public void SetSpinByIssueMasterByWSID(string issueCode, string targetScope, string uniqueKeyCode)
        {
            // Runs on the caller's thread, unlike the Async variant, which marshals to the main
            // form.
            SetSpinByIssueMasterByWSID_Impl(issueCode, targetScope, uniqueKeyCode);
        }

        /// <summary>
        /// Looks up the issue in the issue master and builds a key
        /// "ProductCode-MarketCode-UnderlyingAssetCode". The switch then sets the spin's Increment
        /// and Value to 100, 1 or 10. An issue that is not listed, or a key that matches no case,
        /// leaves the control unchanged.
        /// </summary>
        public void SetSpinByIssueMasterByWSID_Impl(string issueCode, string targetScope, string uniqueKeyCode)
        {
            if (BaseForm.GetXmlHandler(guid).GetIssueMaster().ContainsKey(issueCode))
            {
                //给Tick Increment 属性赋值
                StrategyMonitor.SMGui.Common.PriceTick priceTick = BaseForm.GetXmlHandler(guid).GetIssueMaster()[issueCode];
                string sProductCode = priceTick.ProductCode;
                string sMarketCode = priceTick.MarketCode;
                string sUnderlyingAssetCode = priceTick.UnderlyingAssetCode;
                // For product "21" in markets "4", "5" or "6" the underlying is replaced by "*",
                // so any underlying matches one case. Example: "21", "5", "7" becomes "21-5-*",
                // which sets 1.
                if (sProductCode == "21" && (sMarketCode == "4" || sMarketCode == "5" || sMarketCode == "6"))
                {
                    sUnderlyingAssetCode = "*";
                }

                string sFuturesPseudoCode = sProductCode + "-" + sMarketCode + "-" + sUnderlyingAssetCode;
                switch (sFuturesPseudoCode)
                {
                    case "10-1-0":
                    case "10-2-0":
                    case "02-1-0":
                    case "02-2-0":
                    case "03-1-0":
                    case "03-2-0":
                        // Increment is set before Value, and both get the same number.
                        SetPropertyByWSID(targetScope, "Increment", "100", uniqueKeyCode);
                        SetPropertyByWSID(targetScope, "Value", "100", uniqueKeyCode);
                        break;
                    case "21-4-*":
                    case "21-5-*":
                    case "21-6-*":
                    case "31-3-1":
                    case "02-1-01":
                        SetPropertyByWSID(targetScope, "Increment", "1", uniqueKeyCode);
                        SetPropertyByWSID(targetScope, "Value", "1", uniqueKeyCode);
                        break;
                    case "02-2-01":
                        SetPropertyByWSID(targetScope, "Increment", "10", uniqueKeyCode);
                        SetPropertyByWSID(targetScope, "Value", "10", uniqueKeyCode);
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        #region 设置焦点
        /// <summary>
        /// Lua用于选中控件
        /// </summary>
        /// <param name="targetScope">控件作用域</param>
        /// <returns>操作成功失败的标志位</returns>
        public bool SetFocus(string targetScope)
        {
            // Uses flag 1 of the flag-based overload.
            return SetFocusByFlag(targetScope, 1);
        }

        /// <summary>
        /// Lua用于选中控件带标志
        /// </summary>
        /// <param name="targetScope"></param>
        /// <returns></returns>
        public bool SetFocusByFlag(string targetScope, int flag)
        {
            // The flag overload caches into targetControlsDic rather than the per-key dictionary.
            if (!setTargetControls(targetScope, flag))
            {
                return false;
            }

            // With several controls, each Focus call moves the focus, so the last control able to
            // take it ends up focused.
            foreach (Control control in targetControlsDic[targetScope])
            {
                Control temp = control;
                temp.Focus();
            }

            return true;
        }

        public bool SetFocusByWSID(string targetScope, string uniqueKeyCode)
        {
            if (!setTargetControls(targetScope, uniqueKeyCode))
            {
                return false;
            }

            // A window scope may list one control per Lua form. All of them are focused in list
            // order.
            foreach (Control control in allTargetControlsDic[uniqueKeyCode][targetScope])
            {
                Control temp = control;
                temp.Focus();
            }

            return true;
        }

        public void SetObjectFocus(object targetObject)
        {
            // Objects that are not Controls are ignored without any error.
            if (targetObject is Control)
                (targetObject as Control).Focus();
        }
        #endregion



        #region 扩展表相关操作
        public void SetValueToStatisticsTableByWSID(string tableScope, string property, object value, string uniqueKeyCode)
        {
            // A statistics table is addressed as the base scope plus "_Statistics", at row
            // "FIRSTROW". Example: "ws1.pnl.grid" becomes "ws1.pnl.grid_Statistics".
            tableScope += "_Statistics";
            this.SetValueToTableByWSID(tableScope, "FIRSTROW", property, value, uniqueKeyCode);
        }

        public string GetValueFromStatisticsTableByWSID(string tableScope, string property, string uniqueKeyCode)
        {
            tableScope += "_Statistics";
            // Same naming rule as the setter, so values written there are read back here.
            return this.GetValueFromTableByWSID(tableScope, "FIRSTROW", property, uniqueKeyCode);
        }
        #endregion

        #region 刷新图形
        /// <summary>
        /// 为底层提供接口，对表格数据进行强制刷新
        /// </summary>
        /// <param name="receiverScope">表格对象名</param>
        /// <param name="lt">数据Dict对象</param>
        public void RefreshGraphByWSID(string receiverScope, object lt, string uniqueKeyCode)
        {
            LuaTable luaTable = lt as LuaTable;
            Dictionary<int, string> dic = new Dictionary<int, string>();
            foreach (string key in luaTable.Keys)
            {
                // Every key must be a string holding an integer, and every value is turned into a
                // string. Example: "3" maps to 3. "03" and "3" both map to 3, so the one
                // enumerated later wins.
                dic[Convert.ToInt32(key)] = luaTable[key].ToString();
            }
            // A null or empty key falls back to this instance's guid before the workspace is
            // looked up.
            if (uniqueKeyCode == null || uniqueKeyCode.Length == 0)
            {
                uniqueKeyCode = this.guid;
            }
            BaseForm.GetDialogWorkSpace(uniqueKeyCode).FormInstance.cdgv_RefreshGraph(receiverScope, dic);
        }
        #endregion

        #region 刷新表格
        /// <summary>
        /// 为底层提供接口，对表格数据进行强制刷新
        /// </summary>
        /// <param name="receiverScope">表格对象名</param>
        /// <param name="lt">数据Dict对象</param>
        public void RefreshTableByWSID(string receiverScope, object lt, string uniqueKeyCode)
        {
            LuaTable luaTable = lt as LuaTable;
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (string key in luaTable.Keys)
            {
                // String keys are copied as they are, unlike the graph variant, which converts
                // them to integers.
                dic[key] = luaTable[key].ToString();
            }
            if (uniqueKeyCode == null || uniqueKeyCode.Length == 0)
            {
                uniqueKeyCode = this.guid;
            }
            BaseForm.GetDialogWorkSpace(uniqueKeyCode).FormInstance.cdgv_RefreshTable(receiverScope, dic);
        }
        #endregion

        #region 操作图形
        /// <summary>
        /// 设置图形数据值
        /// </summary>
        /// <param name="targetScope">图形对象范围</param>
        /// <param name="value">设置的值</param>
        /// <returns></returns>
        public bool SetValueOfGraphByWSID(string targetScope, string value, string uniqueKeyCode)
        {
            //初始化所有的信息
            string workSpaceID = null;
            string subID = null;
            string conName = null;
            int diagramLayIndex = -1;

            // The scope needs at least three parts. parts[0] is the workspace, parts[1] serves as
            // both the sub panel ID and the control name, and parts[2] must parse as the layer
            // index. Example: "ws1.chart1.0" gives workspace ws1, panel and control chart1, layer
            // 0.
            string[] parts = targetScope.Split('.');
            // sub1.pnl_dft.mmp_01.0
            workSpaceID = parts[0];
            subID = parts[1];
            conName = parts[1];
            diagramLayIndex = Convert.ToInt32(parts[2]);

            if (!allTargetControlsDic.ContainsKey(uniqueKeyCode))
            {
                allTargetControlsDic[uniqueKeyCode] = new Dictionary<string, List<Control>>();
            }
            // This repeats setTargetControls' workspace path inline. The cache key is the full
            // scope, so different layer indices on the same chart get separate entries.
            if (!allTargetControlsDic[uniqueKeyCode].ContainsKey(targetScope))
            {
                if (workSpaceID != null)
                {
                    subPanel = getSubPanel(workSpaceID, subID, uniqueKeyCode);
                    if (subPanel == null)
                    {
                        return false;
                    }
                }

                targetControl = getTargetControl(subPanel, conName);
                if (targetControl == null)
                {
                    return false;
                }

                List<Control> controls = new List<Control>();
                controls.Add(targetControl);
                allTargetControlsDic[uniqueKeyCode].Add(targetScope, controls);


            }
            // Only ChartGraphObj controls receive the value. Other controls are skipped, and the
            // method still returns true.
            foreach (Control control in allTargetControlsDic[uniqueKeyCode][targetScope])
            {
                if (control is ChartGraphObj)
                {
                    ChartGraphObj temp = control as ChartGraphObj;
                    temp.SetValue(diagramLayIndex, value);
                }
            }

            return true;
        }

        /// <summary>
        /// 获取图形数据值
        /// </summary>
        /// <param name="targetScope">图形对象范围</param>
        /// <param name="field">设置的值</param>
        /// <param name="index">图形行索引</param>
        /// <param name="uniqueKeyCode"></param>
        /// <returns></returns>
        public object GetValueOfGraphByWSID(string targetScope, string field, int index, string uniqueKeyCode)
        {
            //初始化所有的信息
            string workSpaceID = null;
            string subID = null;
            string conName = null;
            int diagramLayIndex = -1;

            // Parsed the same way as in SetValueOfGraphByWSID: workspace, panel-and-control name,
            // then layer index.
            string[] parts = targetScope.Split('.');
            // sub1.pnl_dft.mmp_01.0
            workSpaceID = parts[0];
            subID = parts[1];
            conName = parts[1];
            diagramLayIndex = Convert.ToInt32(parts[2]);

            if (!allTargetControlsDic.ContainsKey(uniqueKeyCode))
            {
                allTargetControlsDic[uniqueKeyCode] = new Dictionary<string, List<Control>>();
            }
            if (!allTargetControlsDic[uniqueKeyCode].ContainsKey(targetScope))
            {
                if (workSpaceID != null)
                {
                    subPanel = getSubPanel(workSpaceID, subID, uniqueKeyCode);
                    if (subPanel == null)
                    {
                        // A resolution failure returns boxed false, while a missing row returns
                        // null, so Lua callers see two different empty results.
                        return false;
                    }
                }

                targetControl = getTargetControl(subPanel, conName);
                if (targetControl == null)
                {
                    return false;
                }

                List<Control> controls = new List<Control>();
                controls.Add(targetControl);
                allTargetControlsDic[uniqueKeyCode].Add(targetScope, controls);


            }
            foreach (Control control in allTargetControlsDic[uniqueKeyCode][targetScope])
            {
                if (control is ChartGraphObj)
                {
                    ChartGraphObj temp = control as ChartGraphObj;
                    // Needs at least index+1 rows. Example: index 2 needs 3 rows.
                    if (temp.DataSource.Rows.Count >= (index + 1))
                    {
                        // The X-scale column is shared by all layers and read as it is. Other
                        // fields are in per-layer columns named "<layer>-<field>". Example: layer
                        // 0 and field "Close" read column "0-Close".
                        if (field == temp.XScaleField)
                        {
                            return temp.DataSource.Rows[index][field];
                        }
                        else
                        {
                            return temp.DataSource.Rows[index][diagramLayIndex.ToString() + "-" + field];
                        }

                    }
                }
            }

            return null;
        }


        /// <summary>
        /// 获取图形总记录数
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="uniqueKeyCode"></param>
        /// <returns></returns>
        public int GetRecordOfGraphByWSID(string targetScope, string uniqueKeyCode)
        {
            //初始化所有的信息
            string workSpaceID = null;
            string subID = null;
            string conName = null;
            int diagramLayIndex = -1;

            string[] parts = targetScope.Split('.');

            workSpaceID = parts[0];
            subID = parts[1];
            conName = parts[1];
            // The layer index is parsed but not used here. Only the row count is returned.
            diagramLayIndex = Convert.ToInt32(parts[2]);

            if (!allTargetControlsDic.ContainsKey(uniqueKeyCode))
            {
                allTargetControlsDic[uniqueKeyCode] = new Dictionary<string, List<Control>>();
            }
            if (!allTargetControlsDic[uniqueKeyCode].ContainsKey(targetScope))
            {
                if (workSpaceID != null)
                {
                    subPanel = getSubPanel(workSpaceID, subID, uniqueKeyCode);
                    if (subPanel == null)
                    {
                        // Returns 0 both when resolution fails and when the chart has no rows.
                        return 0;
                    }
                }

                targetControl = getTargetControl(subPanel, conName);
                if (targetControl == null)
                {
                    return 0;
                }

                List<Control> controls = new List<Control>();
                controls.Add(targetControl);
                allTargetControlsDic[uniqueKeyCode].Add(targetScope, controls);

            }
            foreach (Control control in allTargetControlsDic[uniqueKeyCode][targetScope])
            {
                if (control is ChartGraphObj)
                {
                    ChartGraphObj temp = control as ChartGraphObj;
                    // Only the first ChartGraphObj in the cached list is counted.
                    return temp.DataSource.Rows.Count;
                }
            }

            return 0;
        }


        /// <summary>
        /// 获取图形数据值
        /// </summary>
        /// <param name="targetScope">图形对象范围</param>
        /// <param name="field">设置的值</param>
        /// <param name="index">图形行索引</param>
        /// <param name="uniqueKeyCode"></param>
        /// <returns></returns>
        public object GetSourceValueOfGraphByWSID(string targetScope, string field, int index, string uniqueKeyCode)
        {
            //初始化所有的信息
            string workSpaceID = null;
            string subID = null;
            string conName = null;
            int diagramLayIndex = -1;

            string[] parts = targetScope.Split('.');
            // sub1.pnl_dft.mmp_01.0
            workSpaceID = parts[0];
            subID = parts[1];
            conName = parts[1];
            diagramLayIndex = Convert.ToInt32(parts[2]);

            if (!allTargetControlsDic.ContainsKey(uniqueKeyCode))
            {
                allTargetControlsDic[uniqueKeyCode] = new Dictionary<string, List<Control>>();
            }
            if (!allTargetControlsDic[uniqueKeyCode].ContainsKey(targetScope))
            {
                if (workSpaceID != null)
                {
                    subPanel = getSubPanel(workSpaceID, subID, uniqueKeyCode);
                    if (subPanel == null)
                    {
                        return false;
                    }
                }

                targetControl = getTargetControl(subPanel, conName);
                if (targetControl == null)
                {
                    return false;
                }

                List<Control> controls = new List<Control>();
                controls.Add(targetControl);
                allTargetControlsDic[uniqueKeyCode].Add(targetScope, controls);


            }
            foreach (Control control in allTargetControlsDic[uniqueKeyCode][targetScope])
            {
                if (control is ChartGraphObj)
                {
                    ChartGraphObj temp = control as ChartGraphObj;
                    ChartGraphObj.Stock stock;
                    // Finds the layer's Stock by index in DicStock. Without it the method falls
                    // through to null.
                    if (temp.DicStock.ContainsKey(diagramLayIndex))
                    {
                        stock = temp.DicStock[diagramLayIndex];

                        // stock.MsgDic定位到某个Issue
                        int i = 0;
                        // Counts entries of MsgDic in enumeration order until it reaches index.
                        // Example: index 1 selects the second entry.
                        foreach (KeyValuePair<string, Dictionary<string, FieldInfo>> kpv1 in stock.MsgDic)
                        {
                            if (i == index)
                            {
                                FieldInfo fieldInfo = null;
                                // A missing field leaves fieldInfo null, so null is returned. The
                                // loop stops at the indexed entry in either case.
                                kpv1.Value.TryGetValue(field, out fieldInfo);
                                return fieldInfo;
                            }
                            i++;
                        }
                    }

                }
            }
            return null;
        }

        /// <summary>
        /// 对于表格信息界面中指定C-K线，添加对比线
        /// </summary>
        /// <param name="targetScope">表格C-K线作用域</param>
        /// <param name="condition">对比线所引用列名</param>
        /// <param name="uniqueKeyCode">窗体唯一标示</param>
        public void AddContrastCandleByWSID(string targetScope, string condition, string uniqueKeyCode)
        {
            string workSpaceID = null;
            string subID = null;
            string conName = null;
            int diagramLayIndex = -1;

            string[] parts = targetScope.Split('.');
            workSpaceID = parts[0];
            subID = parts[1];
            conName = parts[1];
            // The layer index chosen by the scope is the one that receives the contrast line.
            diagramLayIndex = Convert.ToInt32(parts[2]);

            if (!allTargetControlsDic.ContainsKey(uniqueKeyCode))
            {
                allTargetControlsDic[uniqueKeyCode] = new Dictionary<string, List<Control>>();
            }
            if (!allTargetControlsDic[uniqueKeyCode].ContainsKey(targetScope))
            {
                if (workSpaceID != null)
                {
                    subPanel = getSubPanel(workSpaceID, subID, uniqueKeyCode);
                    if (subPanel == null)
                    {
                        // Resolution failures return without any signal to the caller.
                        return;
                    }
                }

                targetControl = getTargetControl(subPanel, conName);
                if (targetControl == null)
                {
                    return;
                }

                List<Control> controls = new List<Control>();
                controls.Add(targetControl);
                allTargetControlsDic[uniqueKeyCode].Add(targetScope, controls);
            }

            foreach (Control control in allTargetControlsDic[uniqueKeyCode][targetScope])
            {
                if (control is ChartGraphObj)
                {
                    ChartGraphObj temp = control as ChartGraphObj;
                    // condition is passed through as the column that the contrast line refers to.
                    // Every chart in the cached list gets it.
                    temp.AddContrastCandle(diagramLayIndex, condition);

                }
            }
        }

        #endregion


        #region 获取鼠标按下与松开时控件的Index
        /// <summary>
        /// 获取MouseDownIndex和MouseUpIndex
        /// </summary>
        /// <param name="targetScope"></param>
        /// <returns></returns>
        public int GetMouseDownIndexOfGraph(string targetScope)
        {
            // Returns -1 both when the scope fails to resolve and when no ChartGraphObj is cached
            // for it.
            if (!setTargetControls(targetScope, 1))
            {
                return -1;
            }
            //针对图形专用: 只取了一个targeControl

            foreach (Control control in targetControlsDic[targetScope])
            {
                ChartGraphObj c = control as ChartGraphObj;
                if (c != null)
                {
                    // The first ChartGraphObj found decides the result. Later controls are
                    // ignored.
                    return c.GetMouseDownIndex();
                }
            }

            return -1;
        }
        public int GetMouseDownIndexOfGraphByWSID(string targetScope, string uniqueKeyCode)
        {
            // Same as GetMouseDownIndexOfGraph, but resolved per uniqueKeyCode through
            // allTargetControlsDic.
            if (!setTargetControls(targetScope, uniqueKeyCode))
            {
                return -1;
            }
            //针对图形专用: 只取了一个targeControl

            foreach (Control control in allTargetControlsDic[uniqueKeyCode][targetScope])
            {
                ChartGraphObj c = control as ChartGraphObj;
                if (c != null)
                {
                    return c.GetMouseDownIndex();
                }
            }

            return -1;
        }
        public int GetMouseUpIndexOfGraph(string targetScope)
        {
            // -1 marks both an unresolved scope and a scope with no chart.
            if (!setTargetControls(targetScope, 1))
            {
                return -1;
            }
            //针对图形专用: 只取了一个targeControl

            foreach (Control control in targetControlsDic[targetScope])
            {
                ChartGraphObj c = control as ChartGraphObj;
                if (c != null)
                {
                    return c.GetMouseUpIndex();
                }
            }

            return -1;
        }

        //UniqueKeyCode版
        public int GetMouseUpIndexOfGraphByWSID(string targetScope, string uniqueKeyCode)
        {
            // Per-key variant of GetMouseUpIndexOfGraph, with the same -1 results.
            if (!setTargetControls(targetScope, uniqueKeyCode))
            {
                return -1;
            }
            //针对图形专用: 只取了一个targeControl

            foreach (Control control in allTargetControlsDic[uniqueKeyCode][targetScope])
            {
                ChartGraphObj c = control as ChartGraphObj;
                if (c != null)
                {
                    return c.GetMouseUpIndex();
                }
            }

            return -1;
        }
        #endregion

        /// <summary>
        /// 获取匹配条件的图形数据
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="index"></param>
        /// <param name="layID"></param>
        /// <returns></returns>
        public object GetDataOfGraph(string targetScope, int index, int layID)
        {
            // Returns null when the scope does not resolve, when no chart is cached, or when
            // GetGraphData finds nothing.
            if (!setTargetControls(targetScope, 1))
            {
                return null;
            }
            //针对图形专用: 只取了一个targeControl

            foreach (Control control in targetControlsDic[targetScope])
            {
                ChartGraphObj c = control as ChartGraphObj;
                if (c != null)
                {
                    return GetGraphData(c, index, layID);
                }
            }

            return null;
        }
        //UniqueKeyCode版
        public object GetDataOfGraphByWSID(string targetScope, int index, int layID, string uniqueKeyCode)
        {
            // Per-key variant of GetDataOfGraph, with the same null results.
            if (!setTargetControls(targetScope, uniqueKeyCode))
            {
                return null;
            }
            //针对图形专用: 只取了一个targeControl

            foreach (Control control in allTargetControlsDic[uniqueKeyCode][targetScope])
            {
                ChartGraphObj c = control as ChartGraphObj;
                if (c != null)
                {
                    return GetGraphData(c, index, layID);
                }
            }

            return null;
        }

        /// <summary>
        /// get the Specific Graph's Data
        /// </summary>
        /// <param name="control"></param>
        /// <param name="index"></param>
        /// <param name="layID"></param>
        /// <returns></returns>
        private LuaTable GetGraphData(ChartGraphObj control, int index, int layID)
        {
            if (index < 0 || index >= control.DataSource.Rows.Count)
            {
                return null;
            }
            string field = control.DataSource.PrimaryKey[0].ColumnName;
            DataRow row = control.DataSource.Rows[index];
            string fieldValue = row[field].ToString();
            // A fresh GUID name per call gives each result its own Lua table, so tables returned
            // earlier are not replaced.
            string guidTable = System.Guid.NewGuid().ToString();
            lua.NewTable(guidTable);
            LuaTable table = lua.GetTable(guidTable);

            //如何遍历：List<Lay> ---> Dictionary<string, Dictionary<string, List<Dictionary<string, string>>>> ---> LuaTable
            foreach (ChartGraphObj.Stock stock in control.DicStock.Values)
            {
                if (stock.Lay.LayID == layID)//这种情况应该不会出现，层ID不会重复
                {
                    // The row's primary key value, as a string, selects the per-row field
                    // dictionary.
                    Dictionary<string, FieldInfo> dic = stock.MsgDic[fieldValue];
                    FieldInfo fieldInfo = null;
                    foreach (Condition c in stock.Lay.Condition)
                    {
                        // Conditions that have no FieldInfo in the row are left out of the table
                        // rather than set to nil.
                        if (dic.TryGetValue(c.Name, out fieldInfo))
                        {
                            table[c.Name] = fieldInfo.FieldValue;
                        }
                    }
                    return table;
                }
            }
            return null;
        }

        public bool StrategyAccountInfoInsert(object objLuaTable)
        {
            // Anything other than a LuaTable is refused before any service call.
            if (objLuaTable == null || !(objLuaTable is LuaInterface.LuaTable))
            {
                return false;
            }

            // These three stay empty and appear only in the failure log message.
            string account = "";
            string accountType = "";
            string subAccount = "";

            LuaInterface.LuaTable lt = objLuaTable as LuaInterface.LuaTable;
            //DTSUserID
            //PortfolioID
            //StrategyID
            //VersionID
            string userID = BaseForm.GetSystemDataHandler(this.guid).UserID;
            // The user, portfolio, strategy and version IDs come from this instance's session and
            // are copied onto every row.
            string portfolioID = BaseForm.GetSystemDataHandler(this.guid).PortfolioID;
            string strategyID = BaseForm.GetSystemDataHandler(this.guid).StrategyID;
            string versionID = BaseForm.GetSystemDataHandler(this.guid).VersionID;
            //AccountName
            //AccountType
            //SubAccountName
            List<GDTSStrategyAccountInfo> gl = new List<GDTSStrategyAccountInfo>();
            try
            {
                // Each value must be a table with AccountName, AccountType and SubAccountName.
                // When an entry fails, the error is logged, the loop stops, and nothing is sent.
                foreach (var value in lt.Values)
                {
                    GDTSStrategyAccountInfo gsai = new GDTSStrategyAccountInfo();
                    gsai.DTSUserID = userID;
                    gsai.PortfolioID = portfolioID;
                    gsai.StrategyID = strategyID;
                    gsai.VersionID = versionID;

                    // The casts and indexers throw for an entry that is not a table or lacks a
                    // key, which sends control to the catch below.
                    gsai.AccountName = ((LuaInterface.LuaTable)value)["AccountName"].ToString();
                    gsai.AccountType = ((LuaInterface.LuaTable)value)["AccountType"].ToString();
                    gsai.SubAccountName = ((LuaInterface.LuaTable)value)["SubAccountName"].ToString();

                    gl.Add(gsai);
                }
            }
            catch (Exception e)
            {
                log.Info(e);
                return false;
            }

            var webserv = LuaFrameWork.SMGui.Utils.WebServices4SM.Instance;
            bool isSuccessful = false;
            try
            {                          
                // All rows are sent in one call. A service exception is logged and leaves
                // isSuccessful false.
                isSuccessful = LuaFrameWork.SMGui.Utils.WebServices4SM.MainInterface.
                                        StrategyAccountInfoReAdd(gl.ToArray());
            }
            catch (Exception e)
            {
                log.Info(e);
            }
            // Both a false result and an exception end here and produce the same log line.
            if (!isSuccessful)
            {
                string errInfo = string.Format("Insert Strategy Account Information Failed. dtsUserID :{0}, portfolioID :{1}, strategyID :{2}, versionID :{3}, account :{4}, accountType :{5}, subAccount :{6}",
                                userID, portfolioID, strategyID, versionID, account, accountType, subAccount);
                log.Info(errInfo);
            }
            return isSuccessful;
        }

        /// <summary>
        /// Loads this strategy's account rows from the web service into a Lua table shaped as {
        /// Count = n, Data = { [0] = row0, [1] = row1, ... } }. Each row maps column names to
        /// string values. If the service throws, the error is logged and Count is 0 with an empty
        /// Data.
        /// </summary>
        public LuaInterface.LuaTable StrategyAccountInfoGet()
        {

            string userID = BaseForm.GetSystemDataHandler(this.guid).UserID;
            string portfolioID = BaseForm.GetSystemDataHandler(this.guid).PortfolioID;
            string strategyID = BaseForm.GetSystemDataHandler(this.guid).StrategyID;
            string versionID = BaseForm.GetSystemDataHandler(this.guid).VersionID;

            var webserv = LuaFrameWork.SMGui.Utils.WebServices4SM.Instance;
            // The fixed global names mean each call creates fresh tables under the same names.
            lua.NewTable("StrategyAccountInfoTable"); 
            LuaInterface.LuaTable lt = lua.GetTable("StrategyAccountInfoTable");
            System.Data.DataTable datatable = null;
            try
            {
                datatable = LuaFrameWork.SMGui.Utils.WebServices4SM.MainInterface.
                                        StrategyAccountInfoGet(portfolioID, strategyID, userID); 
            }
            catch (Exception e)
            {
                log.Info(e);
            }

            lua.NewTable("StrategyAccountInfoInputTable");
            LuaInterface.LuaTable luaAccountInfoInput = lua.GetTable("StrategyAccountInfoInputTable");
            int nCount = 0;

            if (datatable != null)
            {
                for (int i = 0; i < datatable.Rows.Count; i++)
                {
                    // Row tables are named "Row0", "Row1" and so on, and every cell is converted
                    // with ToString.
                    string strAccountInfo = "Row" + i.ToString();
                    lua.NewTable(strAccountInfo);
                    LuaInterface.LuaTable luaAccountInfoRow = lua.GetTable(strAccountInfo);
                    foreach (DataColumn odc in datatable.Columns)
                    {
                        luaAccountInfoRow[odc.ColumnName] = datatable.Rows[i][odc.ColumnName].ToString() ;
                    
                    }
                    // Data uses 0-based integer keys, not Lua's usual 1-based ones. Example: two
                    // rows give Data[0] and Data[1] with Count 2.
                    luaAccountInfoInput[nCount] = luaAccountInfoRow;
                    nCount++;
                }
            }

            // Count is set even when the service returned nothing, so Lua can test it instead of
            // checking Data.
            lt["Count"] = nCount;
            lt["Data"] = luaAccountInfoInput;

            return lt;

        }


        public void DownLoadWSFileAsync(string key, string fileName, string outPutFilePName, string luaCallBackFunc)
        {
            // The helper is given this instance and the Lua callback name along with the key and
            // file names. StartProcess begins the work and this method returns without waiting.
            CDownLoadWSFileAsync dh = new CDownLoadWSFileAsync("",  "", key,  fileName,  outPutFilePName, guid, this, luaCallBackFunc, false);
            dh.StartProcess();
        }
    }
}
