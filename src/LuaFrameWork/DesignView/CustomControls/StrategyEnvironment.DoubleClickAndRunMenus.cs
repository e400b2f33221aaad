/*
 * Handles double-clicks and the run, test, debug, publish, share and submit menu items on the
 * strategy navigation tree, each keyed on the StrategyNode stored in the selected node's Tag. A
 * double-click routes the node by its NodeType and NodeSubType. URL nodes open in the main form,
 * and strategy or category nodes rebuild the permission dictionary and list their strategies. Lua
 * files open in the editor, and "Strategys" nodes start a local run. Data nodes turn a query
 * string from the DFIX wizard into Lua GetData calls, which are written into a new unsaved editor
 * tab and run. The menu handlers choose between StartSM, RunStrategy and StartTest from
 * StrategyType and pass a ClientModel and StrategyRunMode pair. The shorter overloads fill in a
 * new StrategyNode and a new DTSEnvironmentInfo before reaching the four-argument StartSM.
 */
#region

using System;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;
using LuaFrameWork.LocalLuaVM;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using log4net;
using StrategyStudio.BLL;
using StrategyStudio.CustomControls;
using StrategyStudio.Dialogs;
using StrategyStudio.MainForms;
using StrategyStudio.Common;
using DFIXWizard_CLI;
using DesignView.Util;

#endregion

namespace DesignView.CustomControls
{
    public partial class StrategyEnvironment : UserControl
    {
        /// <summary>
        /// 双击策略节点执行启动策略
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NavigationTree_DoubleClick(object sender, EventArgs e)
        {
            // A selected node and its Tag must both be present, because the Tag is cast to
            // StrategyNode below; an untagged node is ignored.
            if (SelectedNode == null)
            {
                return;
            }
            if (SelectedNode.Tag==null)
            {
                return;
            }
            // The cast assumes every tagged tree node carries a StrategyNode; any other Tag type
            // throws InvalidCastException here.
            var strategyNode = (StrategyNode)(SelectedNode.Tag);
            //专家系统明細項不要能夠進行雙擊
            if (strategyNode.NodeType == "StrategyMeasure")
            {
                return;
            }

            
            // NodeSubType is matched case-insensitively, and GotoUrl gets the node's Category as
            // its second argument. The branch returns whether or not URL is set, so URL nodes
            // never reach the NodeType switch.
            if (strategyNode.NodeSubType != null && strategyNode.NodeSubType.ToLower() == "urlnode")
            {
                if (strategyNode.URL != null)
                {
                    try
                    {
                        MainForm.Instance.GotoUrl(strategyNode.URL, strategyNode.Category.ToString());
                    }
                    catch (Exception ex)
                    {
                    }
                }
                return;
            }

            // NodeType is lower-cased only for this switch, so "Strategy" and "strategy" both take
            // the first case; the comparisons further down are exact and case-sensitive.
            switch (strategyNode.NodeType.ToLower())
            {
                case "strategy":
                case "category":
                    // The dictionary is rebuilt on each double-click: FileNodeHide first, then
                    // every hideNodeMenuDic entry, then the NoAuthority list. Clearing first keeps
                    // a repeated double-click from adding the same keys again.
                    noPermissionTypeDic.Clear();
                    noPermissionTypeDic.Add("FileNodeHide",fileNodeHide);
                    foreach (var item in hideNodeMenuDic)
                    {
                        noPermissionTypeDic.Add(item.Key, item.Value);
                    }
                    List<string> TypeList = new List<string>();
                    // TypeList is filled from the selected node and stored under "NoAuthority"
                    // before OperateLuaFile runs, so the dictionary is complete when the
                    // category's strategies are listed.
                    GetNoPermissionNodes(SelectedNode, TypeList);
                    noPermissionTypeDic.Add("NoAuthority", TypeList);
                    OperateLuaFile(LuaFileOperateEnum.ListCategoryStartegys);
                    return;
                // This catches StrategyMeasure nodes written in other letter cases, which the
                // case-sensitive check above lets through.
                case "strategymeasure":
                    return;
                default:
                    break;
            }

            // System model Lua files whose parent node is a TechCategory do nothing on
            // double-click.
            if (strategyNode.NodeType == "SystemModelLuaFile" && SelectedNode.Parent.Tag != null)
            {
                var parentNode = (StrategyNode)(SelectedNode.Parent.Tag);
                if (parentNode.NodeType == "TechCategory")
                {
                    return;
                }
            }
                
            //双击我的专家节点直接用lua编辑器打开我的专家 
            if (strategyNode.NodeType == "UserModelLuaFile" && System.IO.Path.GetFileName(NavigationTree.SelectedNode.Text.ToString()).Contains(".lua"))
            {
                openMenuItem_Click(sender,e);
                return;
            }

            // Any node whose display text contains ".lua" opens through openMenuItem_Click, the
            // same path as the Open menu. Contains matches anywhere in the last path segment, so
            // "a.lua.bak" also opens this way.
            if (System.IO.Path.GetFileName(NavigationTree.SelectedNode.Text.ToString()).Contains(".lua"))
            {
                //直接用lua编辑器打开lua
                openMenuItem_Click(sender, e);
                return;
            }
            //单独双击专家系统执行运行
            if (strategyNode.NodeType == "Strategys")
            {
                // StrategyType is compared lower-cased. Both branches run locally in PureLuaLocal
                // mode without a server connection; system strategies go to StartSM and all others
                // to RunStrategy.
                if (strategyNode.StrategyType.ToLower() == "systemstrategy")
                {
                    this.StartSM(ClientModel.LocalHostSMNotConnectServer, StrategyRunMode.PureLuaLocal);
                }
                else
                {
                    this.RunStrategy(ClientModel.LocalHostSMNotConnectServer, StrategyRunMode.PureLuaLocal);
                }
                return;
            }
           
            // For every type except the four data types, opening is gated on the Open menu item
            // being enabled. Execution then continues into the path check below instead of
            // returning.
            if (strategyNode.NodeType != "SecuritiesData" &&
                strategyNode.NodeType != "TimeSeriesData" &&
                strategyNode.NodeType != "BlockData" &&
                strategyNode.NodeType != "PlateTimeSeriesData")
            {
                //使专家系统Lua文件和普通的Lua文件一样操作
                if (openMenuItem.Enabled)
                {
                    openMenuItem_Click(sender, e);
                }
            }
            if (SelectedNode == null)
            {
                return;
            }
            // Only nodes below the tree root reach the data-query path, since their FullPath
            // contains the backslash path separator; root nodes stop here.
            if (SelectedNode.FullPath.Contains("\\"))
            {
                // TypeCode stays -1 for node types not listed below, which ends the handler right
                // after the main form is raised. Data types set 0, and the measure-category test
                // run sets 1.
                int TypeCode = -1; //什么类型都不是
                string returnXML = string.Empty;
                string strIndName = string.Empty;
                string strMarketCode = string.Empty;

                // Each of the four data node types asks the DFIX wizard helper for its own query
                // string. That string is parsed further down into one GetData call per service
                // block.
                if (strategyNode.NodeType == "SecuritiesData")
                {
                    returnXML = DFIXWizard_CLI_Helper.ReqStrFromDFIXWizard();
                    TypeCode = 0;
                }
                if (strategyNode.NodeType == "TimeSeriesData")
                {
                    returnXML = DFIXWizard_CLI_Helper.ReqHisStrFromDFIXWizard();
                    TypeCode = 0;
                }
                if (strategyNode.NodeType == "BlockData")
                {
                    returnXML = DFIXWizard_CLI_Helper.ReqBDStrFromDFIXWizard();
                    TypeCode = 0;
                }
                if (strategyNode.NodeType == "PlateTimeSeriesData")
                {
                    returnXML = DFIXWizard_CLI_Helper.ReqBDHisStrFromDFIXWizard();
                    TypeCode = 0;
                }
                //专家系统类型
                if (strategyNode.NodeType == "StrategyMeasureCategory")
                {
                    // The measure category starts a backtest with no system ID. returnXML stays
                    // empty and no GetData lines are built, so the handler ends at the empty-text
                    // check before any tab opens.
                    StartTest(string.Empty, ClientModel.LocalHostSMNotConnectServer, StrategyRunMode.PureLuaLocal);
                    TypeCode = 1;
                }
                if (strategyNode.NodeType == "HighFrequencyDataLuaFile")
                {
                    // High-frequency nodes get no query text; their Lua text is read from the
                    // node's own file further down.
                    returnXML = "";
                    TypeCode = 0;
                }


                if (returnXML != string.Empty && returnXML != "" && returnXML != null)
                {
                    log.Debug(returnXML);
                }

                // Setting TopMost to true and then false brings the main form to the front without
                // leaving it pinned above other windows.
                MainForm.Instance.TopMost = true;
                MainForm.Instance.TopMost = false;

                // The handler also ends here when a wizard helper returned null.
                if (TypeCode == -1||returnXML == null)
                {
                    return;
                }

                // These values are declared outside the block loop, so a later service block that
                // omits a key reuses the value from the block before it.
                string IndName = string.Empty;
                string ServiceName = string.Empty;

                string code = string.Empty;
                string title = string.Empty;
                string where = string.Empty;
                string where_s = string.Empty;
                string where_e = string.Empty;
                StringBuilder stringBuilder = new StringBuilder();
                //returnXML 转DFIXData 拼接成完整函数 
                if (strategyNode.NodeType == "SecuritiesData" || strategyNode.NodeType == "TimeSeriesData" ||
                    strategyNode.NodeType == "BlockData" || strategyNode.NodeType == "PlateTimeSeriesData")
                {
                    if (returnXML != null)
                    {
                        // Line breaks are removed first so the query reads as one line before it
                        // is split into blocks.
                        returnXML = returnXML.Replace("\r\n", "");

                        // The split is case-insensitive and gives one piece per service block. For
                        // example, "service=S1&title=a&type=T1service=S2&type=T2" gives "",
                        // "S1&title=a&type=T1" and "S2&type=T2".
                        string[] ds = Regex.Split(returnXML, "service=", RegexOptions.IgnoreCase);

                        StringBuilder strRes = new StringBuilder();
                        // No starts at -1 and is incremented once per non-empty block, so the
                        // first block gets 0.
                        int No = -1;
                        for (int i = 0; i < ds.Length; i++)
                        {
                            if (ds[i] != "")
                            {
                                // Empty pieces are left empty so they are skipped below. The "="
                                // added here and the "service" prefix added later restore
                                // "service=S1&title=a&type=T1", so each block splits on '&' into
                                // key=value pairs.
                                ds[i] = "=" + ds[i];
                            }
                        }

                        foreach (string d in ds)
                        {
                            string sd;
                            sd = string.Empty;

                            if (d != "")
                            {
                                No++;
                                string[] strArry = ("service" + d.ToString()).Split('&');
                                string strKey = string.Empty;
                                string strValue = string.Empty;
                                for (int j = 0; j < strArry.Length; j++)
                                {
                                    // Each pair is cut at its first '=', so a value may itself
                                    // contain '='. A pair with no '=' gives IndexOf -1, and
                                    // Substring(0, -1) throws ArgumentOutOfRangeException.
                                    strKey = strArry[j].Substring(0, strArry[j].IndexOf("="));
                                    strValue = strArry[j].Substring(strArry[j].IndexOf("=") + 1);

                                    switch (strKey)
                                    {
                                        // Field names become a quoted Lua list: "a,b" becomes
                                        // "a","b", and a single "a" becomes "a".
                                        case "title":
                                            if (strValue.Contains(","))
                                            {
                                                strValue = "\"" + strValue.Replace(",", "\",\"") + "\"";
                                            }
                                            else
                                            {
                                                strValue = "\"" + strValue + "\"";
                                            }
                                            title = strValue;
                                            break;
                                        case "where":
                                            //QAS where特殊处理
                                            string[] strarr_where = Regex.Split(strValue, ";time", RegexOptions.IgnoreCase);
                                            if (strarr_where[0].Contains(","))
                                            {
                                                strValue = strarr_where[0].Replace("obj=", "\"").Replace(",", "\",\"") + "\"";
                                            }
                                            else
                                            {
                                                strValue = strarr_where[0].Replace("obj=", "\"") + "\"";
                                            }
                                            where = strValue;

                                            if (strarr_where.Length >= 2)
                                            {
                                                //传入代码以及日期 时间运行QAS测试
                                                where_s = strarr_where[1].Replace(">=", "");
                                                if (strarr_where.Length >= 3)
                                                {
                                                    where_e = strarr_where[2].Replace("<=", "");
                                                }
                                            }
                                            break;
                                        case "parameter":
                                            #region 参数处理

                                            // ServiceName is taken from the whole block d, not
                                            // from strValue: it is everything after "parameter="
                                            // up to "&where=", or up to "&response_times=" when no
                                            // "&where=" follows. If neither marker follows, or
                                            // "parameter=" appears more than once, ServiceName
                                            // keeps its earlier value.
                                            string[] strArrayTmp = System.Text.RegularExpressions.Regex.Split(d.ToString(), "parameter=", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                            if (strArrayTmp.Length == 2)
                                            {
                                                string[] strArrayTm1 = System.Text.RegularExpressions.Regex.Split(strArrayTmp[1].ToString(), "&where=", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                                if (strArrayTm1.Length == 2)
                                                {
                                                    ServiceName = strArrayTm1[0].ToString();
                                                }
                                                if (strArrayTm1.Length == 1)
                                                {
                                                    string[] strArrayTm2 = System.Text.RegularExpressions.Regex.Split(strArrayTmp[1].ToString(), "&response_times=", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                                    if (strArrayTm2.Length == 2)
                                                    {
                                                        ServiceName = strArrayTm2[0].ToString();
                                                    }
                                                }
                                            }



                                            #endregion

                                            break;
                                        case "type":
                                            // The type value is the name passed as GetData's first
                                            // argument and to GetChsFildName.
                                            IndName = strValue;
                                            break;
                                    }
                                }


                                ////如果是第一次取数 GetData不传新的名称 后续的数据加上 返回数据的数量 赋值给名称
                                #region 根据结果个数组织函数
                                string strInsert = string.Empty;
                                // The first block's result is labelled "结果", and later blocks get
                                // "结果1", "结果2" and so on, taken from No.
                                if (No == 0)
                                {
                                    strInsert = "_SendToUI(\"结果\",GetData(\"" + IndName + "\",{" + title + "}";
                                }
                                else
                                {
                                    strInsert = "_SendToUI(\"结果" + No + "\",GetData(\"" + IndName + "\",{" + title + "}";
                                }


                                // Take type T, title "a","b", where "X.A", no ServiceName, where_s
                                // S and where_e E. The line built is
                                // _SendToUI("结果",GetData("T",{"a","b"},{"X.A"},{},nil,nil,S,E).data)
                                // followed by CRLF. The third table is always present and is {}
                                // when there are no parameters.
                                if (where != "")
                                {
                                    strInsert = strInsert + ",{" + where + "}";
                                }

                                if (ServiceName != "")
                                {
                                    strInsert = strInsert + ",{" + ServiceName + "}";
                                }
                                else
                                {
                                    //default
                                    strInsert = strInsert + ",{}";
                                }

                                if (where_s != "")
                                {
                                    strInsert = strInsert + ",nil,nil," + where_s;
                                }

                                if (where_e != "")
                                {
                                    strInsert = strInsert + "," + where_e;
                                }

                                strInsert += ").data)\r\n";

                                stringBuilder.Append(strInsert);

                                #endregion

                                // The first where object with its quotes removed, such as X.A,
                                // yields the extension "A", which goes to GetChsFildName with
                                // IndName and title. An empty where gives an empty extension.
                                // Quotes are stripped from title only when it contains no space.
                                string aaa = System.Text.RegularExpressions.Regex.Split(where, ",", System.Text.RegularExpressions.RegexOptions.IgnoreCase)[0].Replace("\"", "");
                                ////修改字符中包含空格
                                if (title.Split(' ').Length <= 1)
                                {
                                    title = title.Replace("\"", "");
                                }
                                StrategyStudio.MainForms.MainForm.Instance.GetChsFildName(IndName, Path.GetExtension(aaa).Replace(".", ""), title);
                            }

                        }
                    }
                }

                string strDataAPI = stringBuilder.ToString();
                if (strategyNode.NodeType == "HighFrequencyDataLuaFile")
                {
                    // The file path is the startup path joined with the node's FullPath. Its text
                    // is read with Encoding.Default and replaces strDataAPI; if the file is
                    // missing, the text stays empty and the handler returns just below.
                    var filePath = Application.StartupPath + "\\" + ((StrategyNode)(SelectedNode.Tag)).FullPath;
                    if (File.Exists(filePath))
                    {
                        using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                        {
                            using (StreamReader fileNew = new StreamReader(file, Encoding.Default))
                            {
                                strDataAPI = fileNew.ReadToEnd();
                            }
                        }
                    }
                }

                // With no generated or file text, no editor tab is opened.
                if (strDataAPI.Length == 0)
                {
                    return;
                }

                string TempLuaPath = string.Empty;
                // The temp name is "t" plus the last 12 characters of the GUID string, which is
                // its final hex group. For example, a GUID ending in -1a2b3c4d5e6f gives
                // t1a2b3c4d5e6f.lua under Strings.TempFilePath.
                string TempLuaName = Guid.NewGuid().ToString();
                TempLuaName = "t" + TempLuaName.Substring(TempLuaName.Length - 12);
                TempLuaPath = Application.StartupPath + Strings.TempFilePath + TempLuaName + ".lua";

                string strFunTitle = string.Empty;
                #region 增加标题
                // The title prefix for the new tab depends on the data node type; other types pass
                // an empty title to OpenNewLuaWithNoFile.
                if (strategyNode.NodeType == "SecuritiesData")
                {
                    strFunTitle = "证券点:";
                }
                else if (strategyNode.NodeType == "TimeSeriesData")
                {
                    strFunTitle = "时间序列:";
                }
                else if (strategyNode.NodeType == "BlockData")
                {
                    strFunTitle = "板块点:";
                }
                else if (strategyNode.NodeType == "PlateTimeSeriesData")
                {
                    strFunTitle = "板块序列:";
                }
                else if (strategyNode.NodeType == "HighFrequencyDataLuaFile")
                {
                    strFunTitle = "日内高频:";
                }
                #endregion


                // If the tab currently shown is a Lua editor whose stop button is enabled, that
                // editor is stopped before the new tab opens.
                if (MainForm.Instance.tabControl.SelectedTab.Control is LuaEditorControl)
                {
                    LuaEditorControl LuaControl = (LuaEditorControl)(MainForm.Instance.tabControl.SelectedTab.Control);
                    if (LuaControl.stop.Enabled)
                    {
                        //停止按钮可用，表示lua正在运行 直接点击停止按钮
                        LuaControl.stop_Click(null, null);
                    }
                }

                // The cast below relies on OpenNewLuaWithNoFile leaving the new editor as the
                // selected tab.
                MainForm.Instance.OpenNewLuaWithNoFile(TempLuaPath, false, strFunTitle);

                LuaEditorControl daimacontrol;
                daimacontrol = (LuaEditorControl)(MainForm.Instance.tabControl.SelectedTab.Control);
                // The text-changed handler is invoked before inserting at the caret. Emptying the
                // undo buffer afterwards means an undo cannot remove the generated code and leave
                // a blank editor.
                daimacontrol.scintillaNetControl1_TextChanged(null, null);
                daimacontrol.ScintillaControl.InsertText(daimacontrol.ScintillaControl.CurrentPos, strDataAPI);
                daimacontrol.ScintillaControl.UndoRedo.EmptyUndoBuffer();
                daimacontrol.ScintillaControl.Focus();


                // The main form's current editor reference is set both before and after Refresh,
                // so it points at the new editor once Refresh returns.
                MainForm.Instance.m_luaEditorControl = daimacontrol;
                MainForm.Instance.Refresh();
                MainForm.Instance.m_luaEditorControl = daimacontrol;

                // Generated data queries run at once; high-frequency files are only opened.
                if (strategyNode.NodeType != "HighFrequencyDataLuaFile")
                {
                    daimacontrol.run_Click(null, null);

                    double k = 0;
                    int j = 0;
                    // The bottom docking zone is set to 60% of the main form height, truncated to
                    // an int: a height of 1001 gives 600. Any exception while setting it is
                    // ignored.
                    k = MainForm.Instance.Height * 0.6;
                    j = (int)k;
                    try
                    {
                        MainForm.Instance.wcBottomControl.ParentZone.Height = j;
                    }
                    catch
                    {
                    }

                }

            }


        }

        /// <summary>
        /// A new StrategyNode that reports IsNUll is filled in as the backtest strategy, whose XML
        /// and Lua files are backtest\ChooseStock.xml and ChooseStock.lua under the user model
        /// path. A null or empty dtsSystemID uses the three-argument StartSM, which passes a new
        /// DTSEnvironmentInfo. Any other ID looks up its environment through EnvironmentManager.
        /// </summary>
        public void StartTest(string dtsSystemID, ClientModel clientModel, StrategyRunMode strategyRunMode)
        {
            StrategyNode sn = new StrategyNode();
            if (sn.IsNUll)
            {
                string strategStockPath = Application.StartupPath + Strings.UserModelRelativePath +
                                          @"backtest\ChooseStock.xml";
                string luaStockPath = Application.StartupPath + Strings.UserModelRelativePath + @"backtest\ChooseStock.lua";
                sn.NodeType = "Strategys";
                sn.StrategyGuid = "db5f48ecde164902997deb77029d9e3b";
                sn.StrategyName = "策略回测";
                sn.Version = "1.0.0801";
                sn.XmlFileName = strategStockPath;
                sn.LuaFileName = luaStockPath;
            }

            if (string.IsNullOrEmpty(dtsSystemID))
            {
                StartSM(clientModel, strategyRunMode, sn);
            }
            else
            {
                DTSEnvironmentInfo env = EnvironmentManager.GetEnvironmentInfomation(dtsSystemID);
                StartSM(clientModel, strategyRunMode, sn, env);
            }
        }

        /// <summary>
        /// 发布系统模型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void submitSystemStrategyMenuItem_Click(object sender, EventArgs e)
        {
            // Only a tagged, non-null node whose StrategyType is "systemstrategy" (in any letter
            // case) can be submitted.
            if (NavigationTree.SelectedNode == null)//没有控件或没有选择节点
            {
                return;
            }

            if (NavigationTree.SelectedNode.Tag == null)
            {
                return;
            }
            var sn = (StrategyNode)NavigationTree.SelectedNode.Tag;

            if (sn.IsNUll)
            {
                return;
            }

            if (sn.StrategyType.ToLower() != "systemstrategy")
            {
                return;
            }

            // The confirmation defaults to No through Button2, so pressing Enter cancels the
            // upload.
            if (MessageBox.Show("是否确定要提交系统策略？\n在提交系统策略之前请确保所有的系统策略和Lua文件都是可以正常运行的。",
                "上传确认",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }

            // A form shown with ShowDialog is not disposed when it closes, so it is disposed
            // explicitly after the dialog returns.
            var frm = new UploadSystemStrategy();

            frm.ShowDialog();


            frm.Dispose();
        }

        /// <summary>
        /// 处理本地运行菜单点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LocalRunMenuItem_Click(object sender, EventArgs e)
        {
            if (NavigationTree.SelectedNode == null)
            {
                return;
            }
            if (NavigationTree.SelectedNode.Tag == null)
            {
                return;
            }
            StrategyNode sn = (StrategyNode)NavigationTree.SelectedNode.Tag;
            // StrategyType is lower-cased. All three cases run locally with no server connection
            // in PureLuaLocal mode: system strategies go to StartSM, measure categories to
            // StartTest with an empty ID, and every other type to RunStrategy.
            switch (sn.StrategyType.ToLower())
            {
                case "systemstrategy":
                    this.StartSM(ClientModel.LocalHostSMNotConnectServer, StrategyRunMode.PureLuaLocal);
                    break;
                case "strategymeasurecategory":
                    StartTest(string.Empty, ClientModel.LocalHostSMNotConnectServer, StrategyRunMode.PureLuaLocal);
                    break;
                default:
                    this.RunStrategy(ClientModel.LocalHostSMNotConnectServer, StrategyRunMode.PureLuaLocal);
                    break;

            }
        }
        /// <summary>
        /// 处理环境测试菜单点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LocalEnvironmentRunMenuItem_Click(object sender, EventArgs e)
        {
            if (NavigationTree.SelectedNode == null)
            {
                return;
            }
            if (NavigationTree.SelectedNode.Tag == null)
            {
                return;
            }
            StrategyNode sn = (StrategyNode)NavigationTree.SelectedNode.Tag;
            if (sn.IsNUll)
            {
                return;
            }
            // This mirrors the local run but uses ClientModel.LocalHostSM. The null ID is treated
            // like an empty one by StartTest's IsNullOrEmpty check.
            switch (sn.StrategyType.ToLower())
            {
                case "systemstrategy":
                    this.StartSM(ClientModel.LocalHostSM, StrategyRunMode.PureLuaLocal);
                    break;
                case "strategymeasurecategory":
                    StartTest(null, ClientModel.LocalHostSM, StrategyRunMode.PureLuaLocal);
                    break;
                default:
                    this.RunStrategy(ClientModel.LocalHostSM, StrategyRunMode.PureLuaLocal);
                    break;

            }
        }
        /// <summary>
        /// 处理本地调试菜单点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LocalDebugMenuItem_Click(object sender, EventArgs e)
        {
            if (NavigationTree.SelectedNode == null)
            {
                return;
            }
            if (NavigationTree.SelectedNode.Tag == null)
            {
                return;
            }
            StrategyNode sn = (StrategyNode)NavigationTree.SelectedNode.Tag;
            if (sn.IsNUll)
            {
                return;
            }
            // The debug run has only two branches, so measure categories go through RunStrategy in
            // DebugPureLuaLocal mode.
            if (sn.StrategyType.ToLower() == "systemstrategy")
            {
                this.StartSM(ClientModel.LocalHostSMNotConnectServer, StrategyRunMode.DebugPureLuaLocal);
            }
            else
            {
                this.RunStrategy(ClientModel.LocalHostSMNotConnectServer, StrategyRunMode.DebugPureLuaLocal);
            }

        }

        /// <summary>
        /// The publish and share menu items delegate to PublishStrategy and ShareStrategy with no
        /// checks of their own.
        /// </summary>
        private void publishMenuItem_Click(object sender, EventArgs e)
        {
            this.PublishStrategy();
        }
        private void shareMenuItem_Click(object sender, EventArgs e)
        {
            this.ShareStrategy();
        }

        /// <summary>
        /// 运行策略节点
        /// </summary>
        /// <param name="clientModel">运行环境</param>
        /// <param name="strategyRunMode">运行模式</param>
        /// <param name="sn">路径</param>

        private void RunStrategy(ClientModel clientModel, StrategyRunMode strategyRunMode, StrategyNode sn)
        {
            // RunStrategy only forwards to StartSM, so running a strategy and starting a system
            // model follow the same path.
            this.StartSM(clientModel, strategyRunMode, sn);
        }
        private void RunStrategy(ClientModel clientModel, StrategyRunMode strategyRunMode)
        {
            this.StartSM(clientModel, strategyRunMode);
        }
        /// <summary>
        /// The overloads chain by filling defaults: the two-argument form adds a new StrategyNode,
        /// and the three-argument form adds a new DTSEnvironmentInfo before calling the
        /// four-argument StartSM.
        /// </summary>
        private void StartSM(ClientModel ClientModel, StrategyRunMode strategyRunMode)
        {
            StartSM(ClientModel, strategyRunMode, new StrategyNode());
        }
        private void StartSM(ClientModel clientModel, StrategyRunMode strategyRunMode, StrategyNode sn)
        {
            StartSM(clientModel, strategyRunMode, sn, new DTSEnvironmentInfo());
        }
    }
}
