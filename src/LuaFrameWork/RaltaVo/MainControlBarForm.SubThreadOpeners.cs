/*
 * Opens strategy monitor windows, Lua editor pages and admin dialogs for requests that arrive as
 * delimited strings, doing the parsing off the UI thread and handing any window work to the UI
 * thread. The server path reads comma-separated fields by position. It fills missing portfolio,
 * version and name values from the cached m_UserPortfolioStrategyTable and m_DTUserPSName tables,
 * builds a command-line string and passes it to SubThreadStartOpenSM. The local path fills a
 * StrategyRunParam and posts it with BeginInvoke. The dispatcher methods call CheckLogin, split on
 * ';' and post each part. Each Show* method keeps a single dialog instance per field and brings it
 * to the front.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using DataAccess;
using System.Threading;

using RaltaVo.Dialogs;

using LuaEditor;
using RaltaVo.MdiForms;
using RaltaVo.Dialogs.Destination;

using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using LuaFrameWork.SMGui;
using LuaFrameWork;

using System.Linq;
using System.Reflection;
using log4net;
using StrategyMonitor.SMGui;
using RaltaVo.Common;
using StrategyMonitor.Server;
using LuaFrameWork.LocalLuaVM;

namespace RaltaVo
{
    public partial class MainControlBarForm : System.Windows.Forms.Form, IEventListener
    {

        #region 子类线程带参数处理函数
        /// <summary>
        /// Reads the fields by position, so an absent trailing field keeps its default. For
        /// example, "3,P1,,S1" gives owner type "3", PortfolioID "P1", an empty PortfolioCode and
        /// StrategyID "S1", with the full working area as geometry. The method can return early
        /// when a matching window is already open, when no version row is found, or when the
        /// password check fails. Otherwise it ends in SubThreadStartOpenSM.
        /// </summary>
        private void SubThreadOpenServerSM_sub(string parameter)
        {
            string[] paraArray = parameter.Split(',');
            string PortfolioID = "";
            string PortfolioCode = "";
            string StrategyID = "";
            string StrategyName = "";
            string LuaID = "";
            // Starts as the logged-in owner. Field 6 replaces it only when that field is
            // non-empty.
            string ownerid = CallBackClass.OwnerID;
            string VersionID = "";
            string StrategyVersion = "";
            string StrategyUserVersion = "";
            string str_resultValue = "";
            int intValue = 0;
            int X = 0;
            int Y = 0;
            int W = Screen.PrimaryScreen.WorkingArea.Width;
            int H = Screen.PrimaryScreen.WorkingArea.Height;
            string isDzhSm = "0";
            string OwnerTypeStr = "";
            string StrategyVisible = "";
            string ReceiveParams = "";
            string schemaItemID = "";
            if (paraArray.Length > 0)
            {
                OwnerTypeStr = paraArray[0];
            }
            if (paraArray.Length > 1)
            {
                PortfolioID = paraArray[1];
            }
            if (paraArray.Length > 2)
            {
                PortfolioCode = paraArray[2];
            }
            if (paraArray.Length > 3)
            {
                StrategyID = paraArray[3];
            }          
            if (paraArray.Length > 4)
            {
                StrategyName = paraArray[4];
            }
            if (paraArray.Length > 5)
            {
                LuaID = paraArray[5];
            }
            if (paraArray.Length > 6)
            {
                ownerid = paraArray[6];
                if (string.IsNullOrEmpty(ownerid))
                {
                    ownerid = CallBackClass.OwnerID;

                }
            }
            // Field 13 is read ahead of field 7 because the branch taken while handling the
            // version ID depends on this flag.
            if (paraArray.Length > 13)
            {
                isDzhSm = paraArray[13];

            } 
            // All window lookups below are skipped unless at least eight fields were sent.
            if (paraArray.Length > 7)
            {
                VersionID = paraArray[7];
                //打开定制指数策略页面
                if (isDzhSm == "1")
                {

                    // The dictionary is shared with other threads, so it is locked while its
                    // values are enumerated.
                    lock (LuaFrameWork.SMGui.BaseForm.DicSystemDataHanlder)
                    {
                        // Every live window for the same strategy is flagged. The handle kept is
                        // the one from the last match in enumeration order, and the method then
                        // goes on to open the monitor.
                        foreach (var item in LuaFrameWork.SMGui.BaseForm.DicSystemDataHanlder.Values)
                        {
                            if (item.MainFormInstance != null && item.StrategyID != null && StrategyID != null
                                && !item.MainFormInstance.IsDisposed && item.StrategyID == StrategyID)
                            {
                                m_DZHIndexSMHandle = item.MainFormInstance.Handle;
                                item.IsDzhSm = "1";
                            
                            }
                        }
                    }
                }
                else if (isDzhSm == "2")//如果是模式2 生成策略
                {

                }
                else
                {
                    // The search for an existing window runs only when opening duplicates is
                    // turned off.
                    if (CallBackClass.CanOpenDuplicateSM == "0")
                    {
                        try
                        {
                            lock (LuaFrameWork.SMGui.BaseForm.DicSystemDataHanlder)
                            {

                                foreach (var item in LuaFrameWork.SMGui.BaseForm.DicSystemDataHanlder.Values)
                                {
                                    if (item.MainFormInstance != null && item.StrategyID != null && VersionID != null && item.PortfolioID != null && item.VersionID != null)
                                    {
                                        // The key is built by plain concatenation. For example, an
                                        // entry with portfolio "P1", strategy "S1" and version
                                        // "V1" gives "P1S1V1", which matches only a requested
                                        // VersionID of "P1S1V1".
                                        var tempGuid = item.PortfolioID + item.StrategyID + item.VersionID;

                                        // The owner type is compared as text with the enum's
                                        // integer value. In that mode the match is on strategy,
                                        // portfolio and client mode, and the version key is not
                                        // used.
                                        if (OwnerTypeStr.Trim() == ((int)LuaFrameWork.ClientMode.BackgroundRunL2C).ToString().Trim())
                                        {
                                            if (!item.MainFormInstance.IsDisposed && item.StrategyID == StrategyID && item.PortfolioID == PortfolioID && item.ClientMode == LuaFrameWork.ClientMode.BackgroundRunL2C)
                                            {
                                                if (item.MainFormInstance.Visible)
                                                {
                                                    log.InfoFormat("find existing sm window for l2c,p_sid:{0},sm_sid:{1}", StrategyID, item.StrategyID);
                                                    // 将窗口带到最前面
                                                    BringFormTop((item.MainFormInstance as Form).Handle);
                                                }
                                                // A match stops the open even when the window is
                                                // hidden. In that case nothing is brought forward.
                                                return;
                                            }

                                        }
                                        else if (!item.MainFormInstance.IsDisposed && tempGuid == VersionID)
                                        {
                                            if (item.MainFormInstance.Visible)
                                            {
                                                log.Info("find existing sm window for vmlua");
                                                // 将窗口带到最前面
                                                BringFormTop((item.MainFormInstance as Form).Handle);
                                            }
                                            return;
                                        }

                                    }

                                }
                            }
                        }
                        catch (Exception eee)
                        {
                            // A failure during the search is logged at debug level, and the open
                            // then goes on as if no match was found.
                            log.Debug(eee);
                        }
                    }
                }
            }
            
            if (paraArray.Length > 8)
            {
                StrategyUserVersion = paraArray[8];
            }
            // Fields 9 to 12 are X, Y, width and height. A non-numeric value keeps the earlier
            // default: 0 for X and Y, or the working-area size for width and height.
            if (paraArray.Length > 9)
            {
                str_resultValue = paraArray[9];
                if (int.TryParse(str_resultValue, out intValue))
                {
                    X = intValue;
                }
            }
            if (paraArray.Length > 10)
            {
                str_resultValue = paraArray[10];
                if (int.TryParse(str_resultValue, out intValue))
                {
                    Y = intValue;
                }
            }
            if (paraArray.Length > 11)
            {
                str_resultValue = paraArray[11];
                if (int.TryParse(str_resultValue, out intValue))
                {
                    W = intValue;
                }
            }
            if (paraArray.Length > 12)
            {
                str_resultValue = paraArray[12];
                if (int.TryParse(str_resultValue, out intValue))
                {
                    H = intValue;
                }
            }

            // Fields 15 to 17 are not read here.
            if (paraArray.Length > 14)
            {
                StrategyVisible = paraArray[14];
            }
            if (paraArray.Length > 18)
            {
                ReceiveParams  = paraArray[18];
            }
            if (paraArray.Length > 19)
            {
                schemaItemID = paraArray[19];
            }
            // Without a portfolio ID the parameterless load is used; otherwise the portfolio and
            // strategy are passed in.
            if (PortfolioID == "")
            {
                LoadPortfolioStrategyTable();
            }
            else 
            {
                LoadPortfolioStrategyTable(PortfolioID, StrategyID);
            }
            int loadcnt = 0;
            // When the table is still empty, it is reloaded up to five times with a 200 ms pause
            // after each try. That blocks this thread for about one second at most before the
            // lookups below run against whatever was loaded.
            while (m_UserPortfolioStrategyTable.Rows.Count == 0 && loadcnt < 5)
            {
                LoadPortfolioStrategyTable();
                loadcnt++;
                System.Threading.Thread.Sleep(200);
            }
          
            // Makes sure a blank owner falls back to the logged-in owner before the per-owner
            // reloads and the server string are built.
            if (string.IsNullOrEmpty(ownerid))
            {
                ownerid = CallBackClass.OwnerID;

            }

            DataRow[] dataRows = null;
            if(PortfolioID=="")
            {
                // Owner type "11" needs an explicit portfolio. Without one, the user is told the
                // assignment is wrong and nothing opens.
                if (OwnerTypeStr == "11")
                {
                    LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show(string.Format("为您分配的{0}策略不正确，请您联系系统管理员，重新分配该策略后再试。", StrategyName), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // With no portfolio given, both the portfolio and the version come from the
                // highest-version row for this strategy. A null result means a warning has already
                // been shown.
                DataRow maxPsvRow = GetMaxPSVRow(ownerid, StrategyID);
                if (maxPsvRow == null)
                {
                    return;
                }
                PortfolioID = maxPsvRow["PortfolioID"].ToString();
                StrategyVersion = maxPsvRow["SVNVersion"].ToString();
            }
            else
            {
                // Looks up the row for this portfolio and strategy. When none is found and the
                // request is for another owner, that owner's rows are loaded and the lookup runs
                // again.
                dataRows = m_UserPortfolioStrategyTable.Select(string.Format("PortfolioID='{0}' AND StrategyID='{1}'", PortfolioID, StrategyID));
                if (dataRows.Length == 0)
                {
                    if (CallBackClass.OwnerID != ownerid)
                    {
                        LoadPortfolioStrategyTable(ownerid);
                    }
                    dataRows = m_UserPortfolioStrategyTable.Select(string.Format("PortfolioID='{0}' AND StrategyID='{1}'", PortfolioID, StrategyID));
                    if (dataRows.Length == 0)
                    {
                        // The progress bar is closed before the modal warning so it does not stay
                        // open after this early return.
                        ProgressBarClose();
                        log.InfoFormat("没有找到交易方案:{0},策略:{1}对应的版本,请联系管理员!", PortfolioID, StrategyID);
                        LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show(string.Format("没有找到交易方案:{0},策略:{1}对应的版本,请联系管理员!", PortfolioID, StrategyID), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                // When several rows match, only the first row's version is used.
                StrategyVersion = dataRows[0]["SVNVersion"].ToString().Trim();
            }
            // The name table is loaded lazily, on the first request that reaches this point.
            if (m_DTUserPSName == null)
            {
                LoadPSName();
            }
            // This covers rows whose SVNVersion is blank.
            if (StrategyVersion == "")
            {
                StrategyVersion = GetPSVVersion(PortfolioID, StrategyID);
            }

            // The code is looked up first in the cached name table, then by a direct load. When
            // both are empty, the portfolio ID itself is used.
            if (PortfolioCode == "")
            {
                dataRows = m_DTUserPSName.Select(string.Format("PortfolioID='{0}'", PortfolioID));
                if (dataRows.Length > 0)
                {
                    PortfolioCode = dataRows[0]["portfolioCode"].ToString();
                }
                else
                {
                    string pname = LoadPSName_Sub(PortfolioID, StrategyID, StrategyVersion, "portfolioCode");
                    if (!string.IsNullOrEmpty(pname))
                    {
                        PortfolioCode = pname;
                    }
                    else
                    {
                        PortfolioCode = PortfolioID;
                    }
                }
            }
            // The strategy name uses the same chain as the code, ending with the strategy ID as
            // the name.
            if (StrategyName == "")
            {
                dataRows = m_DTUserPSName.Select(string.Format("StrategyID='{0}'", StrategyID));
                if (dataRows.Length > 0)
                {
                    StrategyName = dataRows[0]["StrategyName"].ToString();
                }
                else
                {
                    string sname = LoadPSName_Sub(PortfolioID, StrategyID, StrategyVersion, "StrategyName");
                    if (!string.IsNullOrEmpty(sname))
                    {
                        StrategyName = sname;
                    }
                    else
                    {
                        StrategyName = StrategyID;
                    }
                }
            }


            // Starts from the connection arguments for the resolved owner; the strategy arguments
            // are added after it.
            string strParam = ConcatConnectServerString(ownerid);

            // When CheckIsInScreen returns true, the requested geometry is dropped and the window
            // covers the whole primary working area.
            if (CheckIsInScreen(X, Y, W, H))
            {
                X = 0;
                Y = 0;
                W = Screen.PrimaryScreen.WorkingArea.Width;
                H = Screen.PrimaryScreen.WorkingArea.Height;
            }
            // When field 19 is "1", the server must confirm the password for this portfolio,
            // strategy and version before anything opens. Any reply other than "true" (in any
            // case), including an empty reply after an exception, ends the request without a
            // message.
            if (schemaItemID == "1")
            {
                string result = string.Empty;
                try
                {
                    string strategyLock = string.Empty;
                    // Only owner type "11" sends the version ID as the lock value; other types
                    // send an empty string.
                    if (OwnerTypeStr == "11") //交易版
                    {
                        strategyLock = VersionID;
                    }
                    result = VELRITOR.Common.SM_As_Client.GetInstance().Server_Studio.ExecuteStudioCommand(CallBackClass.SystemID, "ConfirmStrategyPSVPassword", new string[] { PortfolioID, StrategyID, StrategyVersion, StrategyName, strategyLock });
                }
                catch (Exception ex)
                {
                    log.Error("ConfirmStrategyPSVPassword error.", ex);
                    result = string.Empty;
                }
                if (result.ToLower() != "true")
                {
                    return;
                }
            }

            // Values are joined with spaces and are not quoted; the strategy name's spaces go as '◎',
            // which the monitor swaps back, but a code containing a space would be split when the
            // arguments are parsed. ClientMode falls back to "3" only if
            // the split gave no elements, which Split never does.
            strParam = strParam + " -p " + PortfolioID + " -s " + StrategyID
                + " -strategyGUID " + VersionID + " -v " + StrategyVersion + " -strategyVersion " + StrategyUserVersion
                + " -n " + StrategyName.Replace(' ', '◎') + " -m " + PortfolioCode + " -x " + X + " -y " + Y + " -w " + W + " -h " + H
                + " ClientMode " + (paraArray.Length > 0 ? paraArray[0] : "3")
                + " -IsDZHSM " + isDzhSm
                +" -STRATEGYVISIBLE " + StrategyVisible;
                        
            // The flag is added only when there is a value, so monitors get no empty
            // -ReceiveParams argument.
            if (ReceiveParams != "")
            {
                strParam = strParam + " -ReceiveParams "+ReceiveParams;
            }
            log.InfoFormat("OpenSM Parameter:{0}", strParam);
            // SubThreadStartOpenSM reads this array by position, so the order of these nine
            // entries must stay as it is.
            string[] openSMParams = new string[] { PortfolioID, StrategyID, StrategyName, StrategyVersion, strParam, isDzhSm, OwnerTypeStr, VersionID, ReceiveParams };
            SubThreadStartOpenSM(openSMParams);
        }

        /// <summary>
        /// Returns the row with the highest version for a strategy, or null after warning the user
        /// when no row exists, even after reloading for another owner. GetMaxVersionRow picks the
        /// version, and then all rows with that exact SVNVersion text are fetched again. When more
        /// than one portfolio carries that version, LoadMaxPIDbySV picks the row to use.
        /// </summary>
        private DataRow GetMaxPSVRow(string userID,string strategyID)
        {
            string maxVersion = "";
            DataRow[] dataRows = m_UserPortfolioStrategyTable.Select(string.Format("StrategyID='{0}'", strategyID));
            if (dataRows.Length == 0)
            {
                // The table is reloaded only for a different owner; for the logged-in owner the
                // first empty result stands.
                if (CallBackClass.OwnerID != userID)
                {
                    LoadPortfolioStrategyTable(userID);
                }

                dataRows = m_UserPortfolioStrategyTable.Select(string.Format("StrategyID='{0}'", strategyID));
                if (dataRows.Length == 0)
                {
                    ProgressBarClose();
                    log.InfoFormat("没有找到策略:{0}对应的版本,请联系管理员!", strategyID);
                    LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show(string.Format("没有找到策略:{0}对应的版本,请联系管理员!", strategyID), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return null;
                }
            }
            DataRow maxRow = GetMaxVersionRow(dataRows);
            maxVersion = maxRow["SVNVersion"].ToString();
            dataRows = m_UserPortfolioStrategyTable.Select(string.Format("StrategyID='{0}' and SVNVersion='{1}'", strategyID, maxVersion));
            if (dataRows.Length > 1)
            {
                maxRow = LoadMaxPIDbySV(strategyID, maxVersion);
            }

            return maxRow;
        }




        /// <summary>
        /// Field layout for a local run: 0 client mode, 1 GUID, 2 name, 3 user version, 4 XML file,
        /// 5 Lua file, 6 run mode, 7 portfolio, 8 strategy, 9 SVN version, 10 to 13 geometry, 14
        /// encrypted flag, 15 visibility, 17 encoding and 18 DZH flag. Field 16 is not read. The
        /// parameter object is then posted to the UI thread.
        /// </summary>
        private void SubThreadOpenLocalSM_sub(string parameter)
        {
            string[] paraArray = parameter.Split(',');
            string result = "";
            int iResultValue = 0;
            int X = 0;
            int Y = 0;
            int W = Screen.PrimaryScreen.WorkingArea.Width;
            int H = Screen.PrimaryScreen.WorkingArea.Height;

            var para = new LuaFrameWork.LocalLuaVM.StrategyRunParam();
            if (paraArray.Length > 0)
            {
                result = paraArray[0];
                // A non-numeric first field leaves para.ClientMode at whatever StrategyRunParam
                // sets by default.
                if (int.TryParse(result, out iResultValue))
                {
                    
                    para.ClientMode= ((LuaFrameWork.ClientMode)iResultValue);
                }
            }
            if (paraArray.Length > 1)
            {
                para.StrategyGUID = paraArray[1];
            }
            if (paraArray.Length > 2)
            {                
                para.StrategyName = paraArray[2];               
            }
            if (paraArray.Length > 3)
            {
                para.StrategyUserVersion = paraArray[3];
            }
            if (paraArray.Length > 4)
            {
                para.XmlFileName = paraArray[4];
            }
            if (paraArray.Length > 5)
            {
                para.LuaFileName = paraArray[5];
            }
            if (paraArray.Length > 6)
            {
                int strategyRunMode = (int) StrategyRunMode.LocalEdit;
                // int.TryParse writes 0 when parsing fails, so a non-numeric field is checked as
                // 0. The property is set only when the number is a defined StrategyRunMode value.
                int.TryParse(paraArray[6], out strategyRunMode);
                if (Enum.IsDefined(typeof(StrategyRunMode), strategyRunMode))
                {
                    para.StrategyRunMode = (StrategyRunMode)strategyRunMode;
                }
            }
            if (paraArray.Length > 7)
            {
                para.PortfolioID = paraArray[7];
            }
            if (paraArray.Length > 8)
            {
                para.StrategyID = paraArray[8];
            }
            if (paraArray.Length > 9)
            {
                para.SVNVersion = paraArray[9];
            }
            if (paraArray.Length > 10)
            {
                result = paraArray[10];
                // The geometry goes into both the locals, which the on-screen check below uses,
                // and para. A non-numeric field leaves para's value as it was.
                if (int.TryParse(result, out iResultValue))
                {
                    X = iResultValue;
                    para.X = X;
                }
            }
            if (paraArray.Length > 11)
            {
                result = paraArray[11];
                if (int.TryParse(result, out iResultValue))
                {
                    Y = iResultValue;
                    para.Y = Y;
                }
            }
            if (paraArray.Length > 12)
            {
                result = paraArray[12];
                if (int.TryParse(result, out iResultValue))
                {
                    W = iResultValue;
                    para.Width = W;
                }
            }
            if (paraArray.Length > 13)
            {
                result = paraArray[13];
                if (int.TryParse(result, out iResultValue))
                {
                    H = iResultValue;
                    para.Height = H;
                }
            }
            if (paraArray.Length > 14)
            {
                // Only the exact text "1" marks the Lua file as encrypted; any other value means
                // not encrypted.
                para.LuaFileIsEncrypted = paraArray[14].ToUpper() == "1" ? true : false;
            }
            if (paraArray.Length > 15)
            {
                para.StrategyVisible = paraArray[15];
            }
            if (paraArray.Length > 17)
            {
                para.IsEncode = paraArray[17];
            }
            // An empty field 18 leaves para.IsDzhSm at its default.
            if (paraArray.Length > 18 && !string.IsNullOrEmpty(paraArray[18]))
            {
                para.IsDzhSm = paraArray[18];
            }
            // The on-screen fallback resets the local variables and the geometry held in para.
            if (CheckIsInScreen(X, Y, W, H))
            {
                X = 0;
                Y = 0;
                W = Screen.PrimaryScreen.WorkingArea.Width;
                H = Screen.PrimaryScreen.WorkingArea.Height;
                para.X = X;
                para.Y = Y;
                para.Width = W;
                para.Height = H;
            }
            // This runs off the UI thread, so the handle is read through GetHandle, which marshals
            // the read.
            para.ParamFormHandle = this.GetHandle;
            para.UserID = CallBackClass.OwnerID;
            log.InfoFormat("StrategyRunMode:{0}", para.StrategyRunMode);

            // When the form has no handle yet or is disposed, the request is dropped without
            // notice.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                BeginInvoke(new OpenLocalSMHandler(SubThreadStartOpenLocalSM), para);
            }

        }


        #endregion
        /// <summary>
        /// Reading Handle from a worker thread goes through a blocking Invoke, so the caller waits
        /// until the UI thread returns the handle. On the UI thread the handle is read directly.
        /// </summary>
        public IntPtr GetHandle
        {
            get
            {
                if (InvokeRequired)
                {
                    GetHandleDelegate d = new GetHandleDelegate(delegate()
                        {
                            return this.Handle;
                        });
                    return (IntPtr)this.Invoke(d);
                }
                else
                {
                    return this.Handle;
                }
            }
        }
        #region 其他子线程调用

        /// <summary>
        /// CheckLogin runs before anything is posted. Each ';'-separated part becomes its own
        /// queued editor open, so "a;b" opens two pages in that order.
        /// </summary>
        private void SubThreadOpenLuaEditor(object obj)
        {
            CheckLogin();
            string[] arr = obj.ToString().Split(';');
            for (int i = 0; i < arr.Length; i++)
            {
                SubThreadOpenLuaEditor_sub(arr[i]);
            }
        }

        /// <summary>
        /// Works like the editor dispatcher: one queued open per ';'-separated part.
        /// </summary>
        private void SubThreadOpenTM(object obj)
        {
            CheckLogin();
            string[] arr = obj.ToString().Split(';');
            for (int i = 0; i < arr.Length; i++)
            {
                SubThreadTM_sub(arr[i]);
            }
        }

        /// <summary>
        /// Works like the editor dispatcher, with each part posted to OpenDM.
        /// </summary>
        private void SubThreadOpenDM(object obj)
        {
            CheckLogin();
            string[] arr = obj.ToString().Split(';');
            for (int i = 0; i < arr.Length; i++)
            {
                SubThreadDM_sub(arr[i]);
            }
        }

        /// <summary>
        /// Works like the editor dispatcher, with each part posted to OpenUpgradePSV.
        /// </summary>
        private void SubThreadOpenUpgradePSVDialog(object obj)
        {
            CheckLogin();
            string[] arr = obj.ToString().Split(';');
            for (int i = 0; i < arr.Length; i++)
            {
                SubThreadUpgradePSV_sub(arr[i]);
            }
        }

        /// <summary>
        /// 打开自动发版窗体
        /// </summary>
        private void SubThreadAutoPublishDialog(object obj)
        {
            // The argument is ignored. After the login check the dialog is shown on the UI thread,
            // and only if the form can still take messages.
            CheckLogin();
            if (!IsDisposed && IsHandleCreated)
                BeginInvoke(new VoidHander(ShowAutoPublishDialog));
        }

        /// <summary>
        /// The argument is ignored. This follows the same login-then-post pattern as the other
        /// dialog openers.
        /// </summary>
        private void SubThreadAssignStrategyDialog(object obj)
        {
            CheckLogin();
            if (!IsDisposed && IsHandleCreated)
                BeginInvoke(new VoidHander(ShowAssignStrategyDialog));
        }

        /// <summary>
        /// The argument is ignored; the calendar dialog is posted after the login check.
        /// </summary>
        private void SubThreadOpenCalendarManagerDialo(object obj)
        {
            CheckLogin();
            if (!IsDisposed && IsHandleCreated)
                BeginInvoke(new VoidHander(ShowCalendarManagerDialog));
        }
        /// <summary>
        /// The argument is ignored; the global configuration dialog is posted after the login
        /// check.
        /// </summary>
        private void SubThreadOpenGlobalManagerDialog(object obj)
        {
            CheckLogin();
            if (!IsDisposed && IsHandleCreated)
                BeginInvoke(new VoidHander(ShowGlobalManagerDialog));
        }

        #region 功能开关设置用的
        /// <summary>
        /// The argument is ignored; the feature list dialog is posted after the login check.
        /// </summary>
        private void SubThreadOpenFeatureListManagerDialog(object obj)
        {
            CheckLogin();
            if (!IsDisposed && IsHandleCreated)
                BeginInvoke(new VoidHander(ShowFeatureListManagerDialog));
        }
        /// <summary>
        /// The argument is ignored; the licence dialog is posted after the login check.
        /// </summary>
        private void SubThreadOpenSMOCXLicenceManagerDialog(object obj)
        {
            CheckLogin();
            if (!IsDisposed && IsHandleCreated)
                BeginInvoke(new VoidHander(ShowSMOCXLicneceManagerDialog));
        }
        #endregion
        /// <summary>
        /// The argument is ignored; the destination dialog is posted after the login check.
        /// </summary>
        private void SubThreadOpenDestinationManagerDialog(object obj)
        {
            CheckLogin();
            if (!IsDisposed && IsHandleCreated)
                BeginInvoke(new VoidHander(ShowDestinationManagerDialog));
        }
        /// <summary>
        /// The argument is ignored; the workstation dialog is posted after the login check.
        /// </summary>
        private void SubThreadOpenWorkStationManagerDialog(object obj)
        {
            CheckLogin();
            if (!IsDisposed && IsHandleCreated)
                BeginInvoke(new VoidHander(ShowWorkStationManagerDialog));
        }
        /// <summary>
        /// The argument is ignored; the client log viewer is posted after the login check.
        /// </summary>
        private void SubThreadOpenClientLogManagerDialog(object obj)
        {
            CheckLogin();
            if (!IsDisposed && IsHandleCreated)
                BeginInvoke(new VoidHander(ShowClientLogManagerDialog));
        }
        /// <summary>
        /// The argument is ignored; the user setting dialog is posted after the login check.
        /// </summary>
        private void SubThreadOpenUserSettingDialog(object obj)
        {
            CheckLogin();
            if (!IsDisposed && IsHandleCreated)
                BeginInvoke(new VoidHander(ShowUserSettingDialog));

        }

        #endregion

        #region 自动打开窗口

        /// <summary>
        /// 打开自动发版窗体
        /// </summary>
        private void ShowAutoPublishDialog()
        {
          
            // A new dialog is made only when none exists or the last one was closed and disposed.
            // Either way it is raised, so repeated requests reuse the same window.
            if(m_dlg==null || m_dlg.IsDisposed)
            {
                m_dlg = new RaltaVo.Dialogs.AutoPublishPSVDialog();
                m_dlg.Show(this);
            }
            BringFormTop(m_dlg.Handle);
        }
        /// <summary>
        /// Keeps one fast-assignment form owned by the main form, creating it again after disposal
        /// and raising it on every call.
        /// </summary>
        private void ShowAssignStrategyDialog()
        {
            if (m_fastForm == null || m_fastForm.IsDisposed)
            {
                m_fastForm = new RaltaVo.Dialogs.Fast.MainFastForm();
                m_fastForm.Show(this);
            }
            BringFormTop(m_fastForm.Handle);
        }

        /// <summary>
        /// Keeps one calendar dialog, recreating it after disposal and raising it on every call.
        /// </summary>
        private void ShowCalendarManagerDialog()
        {
            if(m_calendarManagerDialog==null || m_calendarManagerDialog.IsDisposed)
            {
                m_calendarManagerDialog = new RaltaVo.Dialogs.CalendarManagerDialog();
                m_calendarManagerDialog.Show(this);
            }
            BringFormTop(m_calendarManagerDialog.Handle);

        }
        /// <summary>
        /// Keeps one global configuration dialog, recreating it after disposal and raising it on
        /// every call.
        /// </summary>
        private void ShowGlobalManagerDialog()
        {
            if (m_globalConfigDialog == null || m_globalConfigDialog.IsDisposed)
            {
                m_globalConfigDialog = new Dialogs.GlobalConfig.GlobalConfigDialog();
                m_globalConfigDialog.Show(this);
            }
            BringFormTop(m_globalConfigDialog.Handle);

        }
        #region 功能开关设置用的
        /// <summary>
        /// Keeps one feature list dialog, recreating it after disposal and raising it on every
        /// call.
        /// </summary>
        private void ShowFeatureListManagerDialog()
        {
            if (m_featureListManagerDialog == null || m_featureListManagerDialog.IsDisposed)
            {
                m_featureListManagerDialog = new RaltaVo.Dialogs.FunctionList.FunctionListManagerForm();
                m_featureListManagerDialog.Show(this);
            }
            BringFormTop(m_featureListManagerDialog.Handle);

        }
        /// <summary>
        /// Keeps one licence dialog, recreating it after disposal and raising it on every call.
        /// </summary>
        private void ShowSMOCXLicneceManagerDialog()
        {
            if (m_smocxManagerDialog== null || m_smocxManagerDialog.IsDisposed)
            {
                m_smocxManagerDialog = new RaltaVo.Dialogs.SMOCX.SMOCXLicenceManagerForm();
                m_smocxManagerDialog.Show(this);
            }
            BringFormTop(m_smocxManagerDialog.Handle);

        }
        #endregion
        /// <summary>
        /// Keeps one destination dialog, recreating it after disposal and raising it on every call.
        /// </summary>
        private void ShowDestinationManagerDialog()
        {
            if (m_destinationManagerDialog==null || m_destinationManagerDialog.IsDisposed)
            {
                m_destinationManagerDialog = new DestinationManagerDialog();
                m_destinationManagerDialog.Show(this);
            }
            BringFormTop(m_destinationManagerDialog.Handle);

        }
        /// <summary>
        /// Keeps one workstation dialog, recreating it after disposal and raising it on every call.
        /// </summary>
        private void ShowWorkStationManagerDialog()
        {
            if (m_workStationManagerDialog == null || m_workStationManagerDialog.IsDisposed)
            {
                m_workStationManagerDialog = new Dialogs.WorkstationManagerDialog();
                m_workStationManagerDialog.Show(this);
            }
            BringFormTop(m_workStationManagerDialog.Handle);

        }
        /// <summary>
        /// Keeps one client log viewer, recreating it after disposal and raising it on every call.
        /// </summary>
        private void ShowClientLogManagerDialog()
        {
            if (m_viewDTSClientLogForm == null || m_viewDTSClientLogForm.IsDisposed)
            {
                m_viewDTSClientLogForm = new ViewDTSClientLogForm();
                m_viewDTSClientLogForm.Show(this);
            }
            BringFormTop(m_viewDTSClientLogForm.Handle);

        }
        /// <summary>
        /// Keeps one user setting dialog, recreating it after disposal and raising it on every
        /// call.
        /// </summary>
        private void ShowUserSettingDialog()
        {
            if (m_userSettingForm == null || m_userSettingForm.IsDisposed)
            {
                m_userSettingForm = new Dialogs.UserSetting.UserSettingDialog();
                m_userSettingForm.Show(this);
            }
            BringFormTop(m_userSettingForm.Handle);

        }

        #endregion

        #region 委托



        /// <summary>
        /// Posts asynchronously, so the worker thread does not wait for the editor to open. When
        /// the form has no handle or is disposed, the part is dropped.
        /// </summary>
        private void SubThreadOpenLuaEditor_sub(string parameter)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                BeginInvoke(new OpenLuaEditorHandler(OpenLuaEditor), parameter);
            }
        }

        /// <summary>
        /// Reuses the string-taking editor delegate type to post the part to OpenTM on the UI
        /// thread.
        /// </summary>
        private void SubThreadTM_sub(string parameter)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                BeginInvoke(new OpenLuaEditorHandler(OpenTM), parameter);
            }
        }

        /// <summary>
        /// Reuses the string-taking editor delegate type to post the part to OpenDM on the UI
        /// thread.
        /// </summary>
        private void SubThreadDM_sub(string parameter)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                BeginInvoke(new OpenLuaEditorHandler(OpenDM), parameter);
            }
        }

        /// <summary>
        /// Reuses the string-taking editor delegate type to post the part to OpenUpgradePSV on the
        /// UI thread.
        /// </summary>
        private void SubThreadUpgradePSV_sub(string parameter)
        {
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                BeginInvoke(new OpenLuaEditorHandler(OpenUpgradePSV), parameter);
            }
        }

        #endregion
    }
}
