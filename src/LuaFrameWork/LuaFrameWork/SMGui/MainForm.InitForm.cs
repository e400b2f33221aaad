/*
 * InitForm tears down the workspace UI this main form is currently showing and rebuilds it from an
 * XML layout. The teardown closes popups, unrequests outstanding strategy signals, clears XML
 * state, disposes controls and retires the old DialogWorkSpace. The rebuild reloads the XML file,
 * derives a new Guid, builds and registers a new DialogWorkSpace and loads its Lua script. It then
 * optionally paints a gradient toolbar and works out the first window size. It ends by requesting
 * common parameters or calling subInitForm. Later steps depend on the earlier ones:
 * GetDialogWorkSpace(this.Guid) only returns the new workspace after it is registered under the
 * recomputed Guid.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using LuaFrameWork.Server;
using LuaFrameWork.SMGui.Common;
using LuaFrameWork.SMGui.CustomerControls;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using log4net;
using SMLibrary.SMGui.Utils;
using StrategyMonitor;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;

namespace LuaFrameWork.SMGui
{
	public partial class MainForm : XmlHandlerBaseForm, IEventListener, IDisplayGUIData
    {
        /// <summary>
        /// 初始化主窗口界面
        /// </summary>
        /// 返 回 值:
        ///     <constraint>void </constraint>
        /// 参 数:
        ///     <param name=“obj”>object 初始化参数
        /// </param>
        /// <constraint>无</constraint>
        public void InitForm(Object obj)
        {
            try
            {
                log.Info("Start InitForm");
                // obj must be an object[] with at least two entries; casting anything else throws
                // and is caught by the outer handler, so the form is not rebuilt. Entry 0 is
                // passed unchanged to requestCommonParamOutEvent or subInitForm.
                Object paraFileFlag = ((object[])obj)[0];
                int xmlFileNumber = -1;                                 //xml文件编号
                if (((object[])obj)[1] != null)
                {
                    // Entry 1 is a one-based file number turned into a zero-based index, so "3"
                    // becomes 2; a null entry leaves -1.
                    xmlFileNumber = Convert.ToInt32(((object[])obj)[1])-1;
                }

                systemDataHandler.isDateComingFlag = false;
                // The flag was just cleared, so the bar is shown whenever progressBarForm has been
                // disposed.
                if (progressBarForm.IsDisposed && !systemDataHandler.isDateComingFlag)
                {
                    ShowBar(string.Empty, 0);
                }                
                // Returning here happens before any teardown, so the current UI is left intact.
                if (GetSystemDataHandler(this.Guid) == null)
                {
                    return;
                }                
                this.valuesSettingMenuItem.Visible = true;                
                CustomPanel curPanel = null;    //临时调整大小的panel
                if (GetDialogWorkSpace(this.Guid) != null)
                {
                    //检查是否每个子窗口都作了处理
                    //1)如果popup窗口是在看参界面里，则使其回落
                    //2)如果popup窗口是事件界面(即看多屏时出现的Popup)则销毁

                    foreach (Form form in GetDialogWorkSpace(this.Guid).PopupSubFormList)
                    {
                        // A popup whose Tag holds its host panel is first docked back with
                        // PopDown; every popup is disposed either way.
                        curPanel = form.Tag as CustomPanel;
                        if (curPanel != null)
                        {
                            curPanel.PopDown(form);
                        }
                        form.Dispose();
                    }
                    GetDialogWorkSpace(this.Guid).PopupSubFormList.Clear();

                    AbortCheckCDGVThread();     //中断检查NVC的线程

                    GetDialogWorkSpace(this.Guid).RegisterSSControlList.Clear();
                }

                #region 取消请求多屏和组合策略信号
                // SsStatusDic is shared through CallBackClass, so it stays locked while this
                // form's requests are withdrawn from it.
                lock (CallBackClass.SsStatusDic)
                {
                    foreach (CallBackClass.PSV strPsv in GetSystemDataHandler(this.Guid).SsRequestIdDic.Keys)
                    {
                        Dictionary<int, int> dic = GetSystemDataHandler(this.Guid).SsRequestIdDic[strPsv];
                        if (CallBackClass.SsStatusDic.ContainsKey(strPsv))
                        {
                            List<StrategyMonitor.SMGui.SSInfo.RequestEventInfo> reqEvtInfoListTemp = new List<StrategyMonitor.SMGui.SSInfo.RequestEventInfo>();
                            StrategyMonitor.SMGui.SSInfo ssInfo = CallBackClass.SsStatusDic[strPsv];
                            // Matches are collected first and removed in a second loop, so
                            // RequestEventInfoList is not changed while it is being enumerated.
                            foreach (StrategyMonitor.SMGui.SSInfo.RequestEventInfo reqEvtInfo in ssInfo.RequestEventInfoList)
                            {
                                if (dic.ContainsKey(reqEvtInfo.RequestID))
                                {
                                    reqEvtInfoListTemp.Add(reqEvtInfo);
                                }
                            }
                            foreach (StrategyMonitor.SMGui.SSInfo.RequestEventInfo ri in reqEvtInfoListTemp)
                            {
                                // Only requests whose RequestID is a key of this form's dictionary
                                // for that strategy/version are unrequested; other requests on the
                                // same session stay.
                                ControlSSInstance.GetInstance().SendUnrequestMethod(ri.EventID, strPsv.strategyID, strPsv.versionID, ssInfo.SsSession, ri.RequestID);
                                ssInfo.RequestEventInfoList.Remove(ri);
                                log.Debug("Sending Unrequest when MainForm InitForm");
                            }

                            // A strategy/version is dropped from AllPsvList only once no request
                            // events of any kind remain on it.
                            if (ssInfo.RequestEventInfoList.Count == 0)
                            {
                                GetSystemDataHandler(this.Guid).AllPsvList.Remove(strPsv);
                            }
                        }
                    }
                    // All of this form's request IDs are forgotten, including those for strategies
                    // no longer present in SsStatusDic.
                    GetSystemDataHandler(this.Guid).SsRequestIdDic.Clear();
                }
                #endregion                

                
                #region 清除当前SM界面中的各种元素，为创建SM界面做准备
                //销毁多屏等非Dialog窗口,销毁Combobox等子窗口
                if (GetDialogWorkSpace(this.Guid) != null)
                {
                    List<IntPtr> keyList = new List<IntPtr>();
                    foreach (IntPtr key in GetDialogWorkSpace(this.Guid).PopUpDialogs.Keys)
                    {
                        keyList.Add(key);//使用临时的列表，确保对字段的操作是安全的
                    }                    
                    foreach (IntPtr key in keyList)
                    {
                        // UserControl entries are disposed; every other entry is treated as a Form
                        // and closed.
                        if (GetDialogWorkSpace(this.Guid).PopUpDialogs[key] is UserControl)
                        {
                            if (!(GetDialogWorkSpace(this.Guid).PopUpDialogs[key] as UserControl).IsDisposed)
                            {
                                (GetDialogWorkSpace(this.Guid).PopUpDialogs[key] as UserControl).Dispose();
                            }
                        }
                        else
                        {
                            if (!(GetDialogWorkSpace(this.Guid).PopUpDialogs[key] as Form).IsDisposed)
                            {
                                (GetDialogWorkSpace(this.Guid).PopUpDialogs[key] as Form).Close();
                            }
                        }
                    }
                    GetDialogWorkSpace(this.Guid).PopUpDialogs.Clear();
                }
                // Cleared even when no workspace exists for the current Guid.
                GetSystemDataHandler(this.Guid).ShowOneWSDialogs.Clear();

                //清除XML操作辅助对象的元素
                XmlHandler xmlHandler = systemDataHandler.XmlHandler;
                xmlHandler.ClearXmlHandler();
                // Clears the handler's own state and then empties its XmlDocument, so
                // XmlHandlerReLoad starts from an empty document.
                xmlHandler.xmlDoc.RemoveAll();                 
                visibleTreeNodeList.Clear();

                //清除余下的系统集合实例
                GetSystemDataHandler(this.Guid).SavedOutEventCallBackInfo = new Dictionary<string, SystemDataHanlder.ComboBoxInfo>();
                GetSystemDataHandler(this.Guid).GridViewEventCallBackInfo = new Dictionary<string, SystemDataHanlder.GridComboHelperInfo>();
                GetSystemDataHandler(this.Guid).EventDialogCallBackInfo = new Dictionary<string, SystemDataHanlder.EventDialogInfo>();
                
                //清除wndPanel中的控件
                Control[] wndControls = new Control[this.wndPanel.Controls.Count];
                this.wndPanel.Controls.CopyTo(wndControls, 0);
                foreach (Control control in wndControls)
                {
                    // Disposing a child removes it from the collection, so a copy is walked; the
                    // explicit Clear below empties whatever is left.
                    control.Dispose();
                }
                this.wndPanel.Controls.Clear();

                foreach (PictureBox pictBox in ssPictureBoxList)
                {
                    pictBox.Dispose();
                    Controls.Remove(pictBox);
                }

                if (this.toolStrip.BackgroundImage!=null)
                {
                    // The old gradient bitmap is released because a new one may be assigned below
                    // when the system menu is styled.
                    this.toolStrip.BackgroundImage.Dispose();
                    this.toolStrip.BackgroundImage = null;
                }

                #endregion

                // On a failed reload the progress bar is closed and the method returns, leaving
                // the UI already cleared above.
                if (!xmlHandler.XmlHandlerReLoad(xmlFileNumber))
                {
                    CloseProcessBarFormDeletgate();
                    return;
                }   
                #region 清除原界面
                // This is the previous workspace held in the field; it is emptied and unregistered
                // under the old Guid before the Guid is recomputed.
                if (dialogWorkSpace != null)
                {
                    dialogWorkSpace.AllFormSubInfoDic.Clear();
                    dialogWorkSpace.ChartSeriesFormList.Clear();
                    dialogWorkSpace.CmbTraderEntryPanel = null;
                    dialogWorkSpace.CurrentJSPTraderEntryPanel = null;
                    dialogWorkSpace.CurrentStandardTraderEntryPnl = null;
                    dialogWorkSpace.CurrentStandardTraderEntryPnlBS = null;
                    dialogWorkSpace.CustomerComboBoxList.Clear();
                    dialogWorkSpace.DicLuaDealWithForm.Clear();
                    dialogWorkSpace.DicPanelVisible.Clear();
                    dialogWorkSpace.EventPopupList.Clear();
                    dialogWorkSpace.WelrozoTraderEntryPnlDict.Clear();
                    dialogWorkSpace.ObvitiaTraderEntryPanel = null;
                    dialogWorkSpace.StandardTraderEntryPnlBSDict.Clear();
                    dialogWorkSpace.StandardTraderEntryPnlDict.Clear();
                    dialogWorkSpace.SubLayPanel.Clear();
                    dialogWorkSpace.Subs.Clear();
                    if (dialogWorkSpace.LuaTools != null)
                    {
                        // Disposing LuaTools and nulling it keeps the old script engine from being
                        // reached through the retired workspace.
                        dialogWorkSpace.LuaTools.Dispose();
                        dialogWorkSpace.LuaTools = null;
                    }
                    GetSystemDataHandler(this.Guid).DicDialogWorkSpace.Remove(this.Guid);
                }
                log.Info("Clear UI element, start initial UI");
                #endregion
                // Reset here and set to true only if the custom toolbar gradient below is painted.
                m_SystemControlIcon.IsStopPaintBackGround = false;
                // The handler lookup runs with the old Guid before the new value, built from it,
                // MainWorkSpaceID and the window handle, is assigned.
                this.Guid = StringHandler.GetFormatParameters(this.Guid, GetSystemDataHandler(this.Guid).MainWorkSpaceID, this.Handle);
                #region 集成DTS AI 模块
                #region 加载DTS AI模块生成GUID供打印统计语句判断
                // The external DTSUpgrade.exe is launched only when the layout names a depended SM
                // GUID; it is passed that GUID, the host window handle and the user ID.
                if (!string.IsNullOrEmpty(GetSingleXmlPart(Guid).WorkSpacePart.DependedSMGUID))
                {
                    //启用DTS AI产生统计语句
                    string parameter = string.Format("-c {0} -guid {1} -H {2} -U {3}",
                        "4",
                        GetSingleXmlPart(Guid).WorkSpacePart.DependedSMGUID,
                        CallBackClass.DZHMainFormHandle,
                        CallBackClass.DZHUserID
                        );
                    if (File.Exists(Application.StartupPath + "\\DTSUpgrade.exe"))
                    {
                        Process.Start(Application.StartupPath + "\\DTSUpgrade.exe", parameter);
                        log.InfoFormat("StartDTSUpgrade,parameter:{0}",parameter);
                    }
                    else 
                    {
                        // A missing executable is only logged and initialisation continues.
                        log.Info("找不到执行文件DTSUpgrade.exe");
                    }
                }
                #endregion
                #endregion

                // The new workspace is built from the reloaded XML object node and registered
                // under the new Guid, making it what GetDialogWorkSpace(this.Guid) returns from
                // here on.
                dialogWorkSpace = new DialogWorkSpace(GetSingleXmlPart(Guid).ObjectXmlNode);
                dialogWorkSpace.Guid = Guid;
                dialogWorkSpace.FormHandler = this.Handle;
                dialogWorkSpace.FormInstance = this;
                dialogWorkSpace.WorkSpaceID = GetSystemDataHandler(this.Guid).MainWorkSpaceID;
                GetSystemDataHandler(this.Guid).DicDialogWorkSpace[this.Guid] = dialogWorkSpace;



                if (GetDialogWorkSpace(this.Guid).SplitterInfoTree != null)
                {
                    GetDialogWorkSpace(this.Guid).SplitterInfoTree.TreeView.Dispose();
                    GetDialogWorkSpace(this.Guid).SplitterInfoTree = null;
                }
                // Reads the lock-splitter setting and popup/Lua data only after the workspace has
                // loaded its XML data.
                dialogWorkSpace.LoadDataFromXml();
                lockSplitter = GetSingleXmlPart(Guid).WorkSpacePart.LockSplitter;
                GetDialogWorkSpace(this.Guid).GetEventPopupList();
                GetDialogWorkSpace(this.Guid).GetLuaScript();
                try
                {
                    // A script error is caught locally and shown, so the rest of the UI is still
                    // built, just without the LuaTools assignment.
                    this.dialogWorkSpace.LuaTools = new LuaTools(GetDialogWorkSpace(this.Guid).GetLuaScript(), this.Guid);
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    BaseMessageBox.Show("Lua脚本加载发生错误:" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                log.Info("Finish initial luatools");

                // The custom toolbar skin is skipped when TestOrProduction is "1" or "2".
                if (CallBackClass.TestOrProduction != "1" && CallBackClass.TestOrProduction != "2")
                {
                    StrategyMonitor.SMGui.Common.SMSystemMenu sysMenu = GetSingleXmlPart(Guid).WorkSpacePart.SysMenu;
                    if (sysMenu != null)
                    {
                        // The background is a 10-pixel-wide strip as tall as the toolbar; the
                        // gradient runs top to bottom.
                        Image toolbarBackground = new Bitmap(10, this.toolStrip.Height);
                        Graphics g = Graphics.FromImage(toolbarBackground);
                        LinearGradientBrush lgb;
                        // The multi-stop blend is used only when colors and positions are both
                        // non-empty and equal in count; otherwise a two-colour gradient from
                        // BgBeginColor to BgEndColor is drawn.
                        if (sysMenu.ColorList != null
                            && sysMenu.ColorList.Count > 0
                            && sysMenu.PositionList != null
                            && sysMenu.PositionList.Count > 0
                            && sysMenu.ColorList.Count == sysMenu.PositionList.Count)
                        {
                            Point point1 = new Point(0, 0);
                            Point point2 = new Point(0, toolbarBackground.Height);

                            Color[] colorArray = new Color[sysMenu.ColorList.Count];
                            int i = 0;
                            foreach (Color color in sysMenu.ColorList)
                            {
                                colorArray[i] = color;
                                i++;
                            }

                            float[] floatArray = new float[sysMenu.PositionList.Count];
                            i = 0;
                            foreach (float o in sysMenu.PositionList)
                            {
                                float f = (float)o;
                                floatArray[i] = f;
                                i++;
                            }
                            ColorBlend cb = new ColorBlend();
                            cb.Colors = colorArray;
                            // GDI+ requires positions to start at 0 and end at 1. For example,
                            // colours {A,B,C} with positions {0,0.5,1} put B at mid-height.
                            cb.Positions = floatArray;

                            // The two end colours given here are replaced by InterpolationColors
                            // on the next line.
                            lgb = new LinearGradientBrush(point1, point2, sysMenu.ColorList[0], sysMenu.ColorList[sysMenu.ColorList.Count - 1]);
                            lgb.InterpolationColors = cb;
                            g.FillRectangle(lgb, new Rectangle(0, 0, toolbarBackground.Width, toolbarBackground.Height));
                        }
                        else
                        {
                            lgb = new LinearGradientBrush(new Rectangle(0, 0, toolbarBackground.Width, toolbarBackground.Height), sysMenu.BgBeginColor, sysMenu.BgEndColor, 90F);
                            g.FillRectangle(lgb, new Rectangle(0, 0, toolbarBackground.Width, toolbarBackground.Height));
                        }
                        this.toolStrip.BackgroundImage = toolbarBackground;
                        this.toolStrip.ForeColor = sysMenu.ForeColor;

                        if (sysMenu.MenuFont != null)
                        {
                            this.toolStrip.Font = StringHandler.ProcessCustomFont(sysMenu.MenuFont);
                            // A configured menu font overrides the foreground colour set just
                            // above.
                            this.toolStrip.ForeColor = sysMenu.MenuFont.Color;
                        }
                       
                        m_SystemControlIcon.IsStopPaintBackGround = true;
                        // The brush and graphics are released, but the bitmap is not, because the
                        // toolbar now owns it until the next InitForm disposes it.
                        lgb.Dispose();
                        g.Dispose();
                    }
                }

                bool useCustomSize = false;

                //当设定了固定窗体大小
                if (GetSingleXmlPart(Guid).WorkSpacePart.CustomSize != null && GetSingleXmlPart(Guid).WorkSpacePart.CustomSize.Length > 0)
                {
                    try
                    {
                        // CustomSize is "width,height". The height is reduced by the part of the
                        // screen outside the working area. For example, "1024,768" on a 1080-high
                        // screen with a 1040-high working area gives 1024×728.
                        string[] dependence = GetSingleXmlPart(Guid).WorkSpacePart.CustomSize.Split(',');
                        firstLoadSize = new Size(Convert.ToInt32(dependence[0]), Convert.ToInt32(dependence[1]) - (Screen.GetBounds(this).Height - Screen.GetWorkingArea(this).Height));
                        useCustomSize = true;
                    }
                    catch
                    {
                        // A malformed value or a missing second number falls back to MaximumSize
                        // and leaves useCustomSize false.
                        firstLoadSize = new Size(this.MaximumSize.Width, this.MaximumSize.Height);                        
                    }
                }
                else
                {
                    firstLoadSize = new Size(this.MaximumSize.Width, this.MaximumSize.Height);
                }

                //接收公式配置信息
                systemDataHandler.CommonParamDic.Clear();
                // A still-running common-parameter request thread is aborted so it cannot fill the
                // freshly cleared CommonParamDic.
                if (threadCommonParam!=null&&threadCommonParam.IsAlive)
                {
                    threadCommonParam.Abort();
                    threadCommonParam = null;
                }
                // With common parameters configured, the request is sent with its timeout; with
                // none, subInitForm is called directly. In preview mode with CommonParam set,
                // neither call is made here.
                if (!Preview_Flag && xmlHandler.CommonParam != null)
                {
                    m_CommonParaTimeOut = xmlHandler.CommonParam.TimeOutInterval;
                    requestCommonParamOutEvent(xmlHandler, (object)paraFileFlag, useCustomSize);
                }
                if (xmlHandler.CommonParam == null)
                {
                    subInitForm(xmlHandler, (object)paraFileFlag, useCustomSize);
                }
            }
            catch (Exception ex)
            {
                // Any failure above is logged and shown with its stack trace, and the form may be
                // left partly cleared.
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "InitForm", ex);
                BaseMessageBox.Show(string.Format("InitForm时出错, 错误内容是：{0}", (ex.Message+ex.StackTrace)));
            }
        }
    }
}
