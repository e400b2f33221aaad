/*
 * Builds the main form's content from its parsed XML layout and answers the server's G37 version
 * reply. subInitForm runs the setup in order: status icons for the other
 * portfolio/strategy/version entries, status bar, menus, event-listener registration, the splitter
 * panel and its size, and finally the border style. Each registration helper sends a listener to
 * one of two dispatchers, chosen by the server run mode, and stores the returned request ID in a
 * per-form dictionary keyed by event or dialog name. The Register* methods recreate those
 * dictionaries before the helpers fill them. LoadDefaultVesion either sends a G19 request for the
 * reported property version or picks a local XML file and queues InitForm.
 */
namespace LuaFrameWork.SMGui {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    

    using log4net;

    using LuaEditor.Messages;
    
    using LuaFrameWork.LocalLuaVM;
    using LuaFrameWork.Properties;
    using LuaFrameWork.SCSMessage;
    using LuaFrameWork.Server;
    using LuaFrameWork.SMGui;
    using LuaFrameWork.SMGui.Common;
    using LuaFrameWork.SMGui.CustomerControls;
    using LuaFrameWork.SMGui.CustomerControls.BaseControl;
    using LuaFrameWork.SMGui.Utils;
    using LuaFrameWork.SystemFile;
    
    using StrategyMonitor.Server;
    using StrategyMonitor.SMGui;
    using StrategyMonitor.SMGui.Common;
    using StrategyMonitor.SMGui.CustomerControls;
    using static StrategyMonitor.SMGui.SystemDataHanlder;
    
    using SMLibrary.SMGui.Common;

    using CallBackClass = LuaFrameWork.CallBackClass;
    using Keys = System.Windows.Forms.Keys;
    using TreeView = System.Windows.Forms.TreeView;

	public partial class MainForm : XmlHandlerBaseForm, IEventListener, IDisplayGUIData {
		#region private method
		/// <summary>
		/// All steps run inside one try block. An exception is logged and shown in a message box,
		/// and the steps that already ran are not undone. The method returns early, after only
		/// clearing the icon list and placing picState, when no system data handler exists for
		/// Guid.
		/// </summary>
		private void subInitForm(XmlHandler xmlHandler, object useXmlLayOut, bool autoScrollFlag)
		{
			try
			{
				log.Info("subInitForm");
				FormSubInfo formInfo = new FormSubInfo();
                QueryG59PsvListStatus();
                // The list is refilled below with one picture box for each status entry that
                // belongs to another strategy.
                ssPictureBoxList.Clear();
                // This is a provisional position; it is recomputed once the number of status
                // entries is known.
                picState.Location = new Point(Width - m_SystemControlIcon.TotalWidth - 10, m_SSStatePicTop);
                if (GetSystemDataHandler(Guid) == null)
                {
                    return;
                }
                
                #region 获取所有不等于本PortfolioID、strategyId、VersionID 的PSV信息
                // The form's own portfolio/strategy/version is stored on picState so its hover
                // handlers can identify it.
                CallBackClass.PSV psv = new CallBackClass.PSV();
                psv.portfolioID = GetSystemDataHandler(Guid).PortfolioID;
                psv.strategyID = GetSystemDataHandler(Guid).StrategyID;
                psv.versionID = GetSystemDataHandler(Guid).VersionID;
                picState.Tag = psv;
                lock (systemDataHandler.AllPsvStatusDic)
                {
	                int psvCount = GetSystemDataHandler(Guid).AllPsvStatusDic.Keys.Count;
	                // Icons are placed right to left with a 20 px step. With 3 entries, none equal
	                // to this form's own, picState sits at Width - TotalWidth - 80. The icons go
	                // at -60, -40 and -20, because psvCount drops by one after each icon.
	                picState.Location = new Point(this.Width - m_SystemControlIcon.TotalWidth - 20 * (psvCount + 1), m_SSStatePicTop);
	                foreach (CallBackClass.PSV p in GetSystemDataHandler(Guid).AllPsvStatusDic.Keys)
	                {
	                    // An entry is skipped only when all three normalized IDs match this form's
	                    // own; a difference in any one of them gives it an icon.
	                    if (GetSystemDataHandler(Guid).GetPortfolioID(p.portfolioID) != GetSystemDataHandler(Guid).PortfolioID
	                        || GetSystemDataHandler(Guid).GetStrategyID(p.strategyID) != GetSystemDataHandler(Guid).StrategyID
	                        || GetSystemDataHandler(Guid).GetVersionID(p.versionID) != GetSystemDataHandler(Guid).VersionID)
	                    {
	                        CallBackClass.PSV pp = new CallBackClass.PSV();
	                        pp.portfolioID = GetSystemDataHandler(Guid).GetPortfolioID(p.portfolioID);
	                        pp.strategyID = GetSystemDataHandler(Guid).GetStrategyID(p.strategyID);
	                        pp.versionID = GetSystemDataHandler(Guid).GetVersionID(p.versionID);
	                        #region 从G59CallForLuaBackCallBackHandler中查询该ss状态
	                        // The lookup uses the normalized key pp, but the updated entry is the
	                        // one under the original key p.
	                        if (CallBackClass.SsStatusDic.ContainsKey(pp))
	                        {
	                            GetSystemDataHandler(Guid).AllPsvStatusDic[p].SsStatus = CallBackClass.SsStatusDic[pp].SsStatus;
	                        }
	                        #endregion
	
	                        #region 生成ss状态图片
	                        PictureBox pb = new PictureBox();
	                        pb.SizeMode = PictureBoxSizeMode.StretchImage;
	                        // A strategy that is not running is sent the wait control command
	                        // before it gets the stop image; a running one only gets the run
	                        // image.
	                        if (GetSystemDataHandler(Guid).AllPsvStatusDic[p].SsStatus == (int)LuaFrameWork.SystemFile.MethodFormCppDll.SSStatus.Running)
	                        {
	                            pb.Image = Resources.Run;
	                        }
	                        else
	                        {
	                            // 控制界面挂起、监控ss监视
	                            ControlSSInstance.GetInstance().ControlSSMethod(LuaFrameWork.SystemFile.MethodFormCppDll.SSFuncCtrl.SSFunCtrlWait, pp.portfolioID, pp.strategyID, pp.versionID, CallBackClass.OwnerID.Trim());
	                            pb.Image = Resources.Stop;
	                        }
	                        pb.MouseEnter += new EventHandler(picState_MouseEnter);
	                        pb.MouseLeave += new EventHandler(picState_MouseLeave);
	                        pb.Size = new Size(17, 17);
	                        // Each icon is 17x17 at y = 4. Its Tag holds the original dictionary
	                        // key so the shared hover handlers can find its status.
	                        pb.Location = new Point(this.Width - m_SystemControlIcon.TotalWidth - 20 * psvCount, 4);
	                        pb.Tag = p;
	                        Controls.Add(pb);
	                        pb.BringToFront();
	                        ssPictureBoxList.Add(pb);
	                        psvCount--;
	                        #endregion 生成ss状态图片
	                    }
	                }
                }
                #endregion
                
				// 需要弹出账户显示窗口
				if (xmlHandler.ModalReportConfig != null)
				{
					showAccountModal(xmlHandler.ModalReportConfig);
				}
				else
				{
					IsShowMainForm();
				}
				
				if (GetSingleXmlPart(Guid).WorkSpacePart.WorkSpaceID != null)
				{
					GetDialogWorkSpace(Guid).WorkSpaceID = GetSingleXmlPart(Guid).WorkSpacePart.WorkSpaceID;
					// formInfo is stored by reference, so the SubsInfoDic assigned to it further
					// down is also seen through this dictionary.
					GetDialogWorkSpace(Guid).AllFormSubInfoDic[GetWorkSpaceID] = formInfo;
				}
				
				// 处理界面中状态栏
				if (GetSingleXmlPart(Guid).StatusStrip !=null && !GetSingleXmlPart(Guid).StatusStrip.ShowStatusStrip)
				{
					bottomPanel.Visible = false;
					statusStrip.Visible = false;
					tsmiHideOrShowStateBar.Text = "显示状态栏";
				}
				else
				{
					bottomPanel.Visible = true;
					statusStrip.Visible = true;
					tsmiHideOrShowStateBar.Text = "隐藏状态栏";
				}
				
				//监听事件
				if (GetSingleXmlPart(Guid).InEventList != null && GetSingleXmlPart(Guid).InEventList.Count > 0)
				{
					foreach (CustomEvent customEvent in GetSingleXmlPart(Guid).InEventList.Values)
					{
						// Only in-events that carry OutEventInfo get an entry. An entry that
						// already exists is kept, so running init again does not reset it.
						if (customEvent.OutEventInfo != null
							&& !GetSystemDataHandler(Guid).EventDialogCallBackInfo.ContainsKey(customEvent.Name))
						{
							EventDialogInfo eventDialogInfo = new EventDialogInfo();
							GetSystemDataHandler(Guid).EventDialogCallBackInfo[customEvent.Name] = eventDialogInfo;
						}
					}
				}
				
				// Registration reads the in-event list again and fills fresh request and event ID
				// dictionaries.
				RegisterAllInEventDialog();
				
				#region 系统窗体动态加载数据
				//动态加载数据
				log.Info("get outEventCallBack infomations, for combox datasource");
				// One ComboBoxInfo is created per referenced event name. When several conditions
				// share an event, the first one's DisplayType is kept.
				foreach (EventCondition condition in GetSingleXmlPart(Guid).ComboBoxCondition.Values)
				{
					DataTable dt = CreateKeyValueDT();
					if (!GetSystemDataHandler(Guid).SavedOutEventCallBackInfo.ContainsKey(condition.ReferenceEvent.Name))
					{
						SystemDataHanlder.ComboBoxInfo info = new SystemDataHanlder.ComboBoxInfo();
						info.DtComboBox = dt;
						info.DisplayType = condition.DisplayType;
						GetSystemDataHandler(Guid).SavedOutEventCallBackInfo.Add(condition.ReferenceEvent.Name, info);
					}
				}
				
				//定位处理
				foreach (EventCondition condition in GetSingleXmlPart(Guid).RedrawCellCondition.Values)
				{
					// The grid redraw conditions get one helper entry per referenced event name,
					// following the same rule as the combo boxes.
					if (!GetSystemDataHandler(Guid).GridViewEventCallBackInfo.ContainsKey(condition.ReferenceEvent.Name))
					{
						SystemDataHanlder.GridComboHelperInfo info = new SystemDataHanlder.GridComboHelperInfo();
						string eventKey = condition.ReferenceEvent.Name;
						GetSystemDataHandler(Guid).GridViewEventCallBackInfo.Add(eventKey, info);
					}
				}
				
				// Listeners for both condition kinds are registered only when at least one
				// condition of either kind exists.
				if (GetSingleXmlPart(Guid).ComboBoxCondition.Values.Count > 0 || GetSingleXmlPart(Guid).RedrawCellCondition.Values.Count > 0)
				{
					RegisterAll();
				}
				
				#endregion 系统窗体动态加载数据
				
				//自动打开窗体
				if (GetSingleXmlPart(Guid).AutoPopupDialogDic != null && GetSingleXmlPart(Guid).AutoPopupDialogDic.Values.Count > 0)
				{
					RegisterAllAutoPopupDialog();
				}
				
				if (this.WindowState == FormWindowState.Minimized)
				{
					this.WindowState = FormWindowState.Normal;
				}
				else
				{
					this.WindowState = FormWindowState.Normal;
				}
				
				TreeNode tree = GetDialogWorkSpace(Guid).SplitterInfoTree;
				// SubsInfoDic is the workspace's own Subs collection, assigned here after the
				// workspace ID was set above.
				formInfo.SubsInfoDic = GetDialogWorkSpace(Guid).Subs;
				
                // The script menu is visible only when the configured Lua mode is 1.
                if (ConfigFileHandler.GetInstance().GetLuaMode() == 1)
                {
                    tsmiScript.Visible = true;
                }
                else
                {
                    tsmiScript.Visible = false;
                }

                #region Menu菜单项
                // Every dynamic menu item after the first functionToolStripCount fixed items is
                // removed. The loop always removes the same index because later items shift down.
                // For example, with 5 items and 3 fixed ones, index 3 is removed twice.
                var dCount = functionMenu.DropDownItems.Count;
                for (int i = functionToolStripCount;i < dCount;i ++)
                {
                    functionMenu.DropDownItems.RemoveAt(functionToolStripCount);
                }

                Dictionary<int, List<CustomerMenuItem>> groupMenuItemDic = new Dictionary<int, List<CustomerMenuItem>>();
                Dictionary<string, CustomerMenuItem> menuEventList = GetSingleXmlPart(Guid).MenuEventList;
                if (menuEventList != null && menuEventList.Count > 0)
                {
                    foreach (CustomerMenuItem item in menuEventList.Values)
                    {
                        // Items with null or empty text are left out of the menu.
                        if (item.MenuItemText != null && item.MenuItemText.Length > 0)
                        {
                            //菜单项分组处理
                            if (!groupMenuItemDic.ContainsKey(item.GroupID))
                            {
                                List<CustomerMenuItem> itemList = new List<CustomerMenuItem>();
                                itemList.Add(item);
                                groupMenuItemDic.Add(item.GroupID, itemList);
                            }
                            else
                            {
                                List<CustomerMenuItem> itemList = groupMenuItemDic[item.GroupID];
                                itemList.Add(item);
                            }
                        }
                    }
                }


                if (groupMenuItemDic.Count > 0)
                {
                    foreach (int groupID in groupMenuItemDic.Keys)
                    {
                        //先添加分割线
                        List<CustomerMenuItem> itemList = groupMenuItemDic[groupID];
                        // A separator is added before each group, including the first one.
                        ToolStripSeparator seperator = new ToolStripSeparator();
                        functionMenu.DropDownItems.Add(seperator);

                        //菜单项处理
                        foreach (CustomerMenuItem cmi in itemList)
                        {
                            ToolStripMenuItem tsmi = new ToolStripMenuItem();
                            tsmi.Name = cmi.Name;
                            tsmi.Text = cmi.MenuItemText;
                            tsmi.Click += new EventHandler(eventMenuItem_Click);
                            // The menu item's Tag holds its configuration so eventMenuItem_Click
                            // can read it.
                            tsmi.Tag = cmi;
                            functionMenu.DropDownItems.Add(tsmi);
                        }
                    }
                }
                #endregion

                #region 添加面板数据
                log.Info("start create splitter window");
				// 设置界面大小
				if (tree != null && tree.Tag != null && tree.Tag is SplitterInfo)
				{
					SplitterInfo info = tree.Tag as SplitterInfo;
					tree.Checked = true;
					info.NodeName = GetDialogWorkSpace(Guid).WorkSpaceID;
					tree.Text = GetDialogWorkSpace(Guid).WorkSpaceID;
                    //处理 windowsPanel  CustomPanel
					CustomPanel p = info.SubPanel;
					p.Guid = Guid;
					p.TreeNode = tree;
					wndPanel.Controls.Add(p);
					if (autoScrollFlag)
					{
						// 要求弹出式的界面等背景界面是：autoScroll
						if (IsHandleCreated && !IsDisposed)
						{
							// SetScrollBar is queued through BeginInvoke, so AutoScroll is turned
							// on only after this setup returns to the message loop.
							BeginInvoke(new TableShowHideDelegate(SetScrollBar));
						}
						
						p.Dock = DockStyle.None;
						int statusStripHeight = statusStrip.Visible ? statusStrip.Height : 0;
						int hscrollBarHeigth = new HScrollBar().Height;
						int vscrollBarWidth = new VScrollBar().Width;
						int widthTemp = this.MaximumSize.Width - 6;
						// For example, with a MaximumSize of 1926x1086, a tool strip of 25 px and
						// a visible status strip of 22 px, the panel is 1920 wide and 1086 - 6 -
						// 25 - 22 = 1033 high.
						int heightTemp = this.MaximumSize.Height - 6 - toolStrip.Height - statusStripHeight;
						// 如果配置的xml界面大于该机器的屏幕，重新处理界面大小
						if (firstLoadSize.Width > Screen.GetBounds(this).Width)
						{
							heightTemp -= vscrollBarWidth;
							widthTemp = firstLoadSize.Width;
						}
						// When the configured size is taller than the screen, the panel takes the
						// configured height less the same margins, and its width loses one scroll
						// bar's thickness.
						if (firstLoadSize.Height > Screen.GetBounds(this).Height)
						{
							widthTemp -= hscrollBarHeigth;
							heightTemp = firstLoadSize.Height - 6 - toolStrip.Height - statusStripHeight;
						}

						p.Size = new Size(widthTemp, heightTemp);
					}
					else
					{
						wndPanel.AutoScroll = false;
						p.Dock = DockStyle.Fill;
					}
					
					log.Info("start LayoutConfig.GetInstance().LoadFromXml()");
					// The layout configuration is loaded before InitSubWind and InitLay build the
					// sub-windows from it.
					StrategyMonitor.SMGui.Utils.LayoutConfig.GetInstance().LoadFromXml();
					
					InitSubWind(tree);
					InitLay();
					
					//加载设置权限可见性
					JudgePwdShow();

                    // 如果界面没有初始化，调用关掉该窗口
                    if (GetDialogWorkSpace(Guid) == null || GetDialogWorkSpace(Guid).AllFormSubInfoDic == null || GetDialogWorkSpace(Guid).AllFormSubInfoDic.Count == 0)
                    {
                        CloseProcessBarFormDeletgate();
                    }

                    //2014-11-20 配置在界面启动加载的事件
                    foreach (var autoPopupInEvent in GetSingleXmlPart(Guid).AutoPopupInEventList)
                    {
                        // Each configured start-up in-event opens a dialog named "InEvent." plus
                        // the event name, with an empty parameter dictionary. The dialog is
                        // registered with the workspace before it is shown as owned by this form.
                        EventDialog eventDialog = new EventDialog("InEvent." + autoPopupInEvent, new Dictionary<string, string>(), Guid);
                        GetDialogWorkSpace(Guid).AddLuaDealWithForm("InEvent." + autoPopupInEvent, eventDialog);
                        eventDialog.Show(this);
                        eventDialog.SetTransparent();
                    }

					//监控该角色下所有控件
					checkCDGVThread = new Thread(checkCDGVHandleCreatedLoop);
					// A background thread does not keep the process alive once the foreground
					// threads have ended.
					checkCDGVThread.IsBackground = true;
					checkCDGVThread.Start();
					
					SetPanelVisible();
					
					InitControlEvent();
					
					if (IsHandleCreated && !IsDisposed)
					{
						// Panel sizing and the table show/hide pass are queued to run after setup,
						// and only while the form has a live handle.
						BeginInvoke(new DoSizeDelegate(SetPanelSize), useXmlLayOut);
						BeginInvoke(new TableShowHideDelegate(TableShowHide));
					}
				}
				log.Debug("complete!!!");
				#endregion
				
				//调整界面
				if (GetSingleXmlPart(Guid).WorkSpacePart.DefaultTitleStyle)
				{
					this.FormBorderStyle = FormBorderStyle.Sizable;
					picState.Visible = false;
					IsShowMainForm();
				}
				else
				{
					this.FormBorderStyle = FormBorderStyle.None;
					noneBorder();
					picState.Visible = true;
				}
				
				SetConnectionStates();

                //由lua控制
                tsmiInterfaceSetting.Visible = true;
                //修改QQ消息中点击跳转到界面中预览时的菜单状态
                SetPreViewMenu();
				
			}
			catch (Exception ex)
			{
				SMExceptionLog.RecordExceptionLog(this.GetType().Name, "SubInitForm", ex);
				BaseMessageBox.Show(string.Format("SubInitForm时出错, 错误内容是：{0}", ex.Message + ex.StackTrace));
			}
		}

        private void InitialWndPanelScrollEvent()
        {
	        // This must be called once; each call adds another subscription to the handler.
	        wndPanel.Scroll += new ScrollEventHandler(wndPanel_Scroll);
        }

        /// <summary>
        /// 记录 wndPanel panel滚动时的位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void wndPanel_Scroll(object sender, ScrollEventArgs e)
        {
	        // AutoScrollPosition reports the scrolled offset as negative coordinates.
	        m_WndPanelScrollBarPosition = wndPanel.AutoScrollPosition;
        }

		public void SetScrollBar()
		{
			// This is queued from subInitForm so that AutoScroll is turned on after the panel has
			// been sized.
			wndPanel.AutoScroll = true;
		}
		
		public void JudgePwdShow()
		{
			// The change-password menu is shown only when the configuration allows it and the
			// subscription to ModifyPasswordEvent succeeds. A thrown exception hides the menu.
			if (GetSingleXmlPart(Guid).WorkSpacePart.ModifyPassWordMenu)
			{
				try
				{
					LuaFrameWork.SystemFile.MethodFormCppDll.subscribeEvent(CallBackClass.ClientSession,
					                                                        GetSystemDataHandler(Guid).StrategyID,
					                                                        "ModifyPasswordEvent",
					                                                        GetSystemDataHandler(Guid).VersionID);
					tsmiModifyCode.Visible = true;
				}
				catch (Exception ex)
				{
					tsmiModifyCode.Visible = false;
				}
			}
			else
			{
				tsmiModifyCode.Visible = false;
			}
		}
		
		public void TableShowHide()
		{
			// Only the registered CustomerDataGridView controls are touched; other registered
			// controls are ignored.
			foreach (Control c in GetDialogWorkSpace(Guid).RegisterSSControlList)
			{
				if (c is CustomerDataGridView)
				{
					(c as CustomerDataGridView).InitShowHide();
				}
			}
		}
		
		/// <summary>
		/// 事件 注册
		/// </summary>
		/// <param name="field"></param>
		/// <param name="outEvent"></param>
		private void newRegisterSS(string field, IOEvent outEvent)
		{
			// 动态改变Combox中的值
			if (GetSystemDataHandler(Guid) != null)
			{
				// The IDs are normalized through the system data handler before registration.
				string portfolioID = systemDataHandler.GetPortfolioID(outEvent.PortfolioID);
				string ssID = systemDataHandler.GetStrategyID(outEvent.StrategyID);
				string versionID = systemDataHandler.GetVersionID(outEvent.VersionID);
				string eventID = outEvent.EventID;
				// message eventID 与outEvent对应的eventID一样
				List<string> fieldList = new List<string>();
				// The field list holds the referenced field first, then each condition name that
				// is not already in the list.
				if (field != null && field.Length > 0)
				{
					fieldList.Add(field);
				}
				if (outEvent.Condition != null && outEvent.Condition.Count > 0)
				{
					foreach (Condition condition in outEvent.Condition)
					{
						if (!fieldList.Contains(condition.Name))
						{
							fieldList.Add(condition.Name);
						}
					}
				}
				string eventType = string.Empty;
				// The dispatcher returns the request ID through ref. It stays int.MinValue if the
				// dispatcher does not assign it.
				int requestID = int.MinValue;

				// In DTSServerRunSS mode the full portfolio/strategy/version and field list go to
				// OutEventDispatcher. Otherwise LuaDataDispatcher receives only the event ID, and
				// the field list is not used.
				if (GetSystemDataHandler(Guid).MainFormInstance.TheServerRunMode == LocalLuaVM.StrategyRunMode.DTSServerRunSS)
				{
					GetDialogWorkSpace(Guid).OutEventDispatcher.RegistEventListener(portfolioID, ssID, versionID, eventID, eventType, Guid, ref requestID, fieldList, this, false, null);
				}
				else
				{
					GetDialogWorkSpace(Guid).LuaDataDispatcher.RegistEventListener(eventID, eventType, Guid, ref requestID, this);
				}
				// The request ID is keyed by the out-event's name, overwriting any earlier ID
				// under that name.
				requestIDDic[outEvent.Name] = requestID;
			}
		}

        /// <summary>
        /// Follows the same pattern as newRegisterSS, except the fields come from the in-event's
        /// field map. Both the request ID and the event ID are stored under the custom event's
        /// name. A null inEventInfo registers nothing.
        /// </summary>
        private void newRegisterInEventDialog(string customerEventName, InEventInfo inEventInfo)
        {
            if (inEventInfo != null)
            {
                string portfolioID = systemDataHandler.GetPortfolioID(inEventInfo.PortfolioID);
                string ssID = systemDataHandler.GetStrategyID(inEventInfo.StrategyID);
                string versionID = systemDataHandler.GetVersionID(inEventInfo.VersionID);
                string eventID = inEventInfo.EventID;
                List<string> fieldList = new List<string>();
                foreach (FieldMapField fmField in inEventInfo.FieldMapDic.Values)
                {
                    fieldList.Add(fmField.Field);
                }

                string eventType = string.Empty;
                int requestID = int.MinValue;

                if (GetSystemDataHandler(Guid).MainFormInstance.TheServerRunMode == LocalLuaVM.StrategyRunMode.DTSServerRunSS)
                {
                    GetDialogWorkSpace(Guid).OutEventDispatcher.RegistEventListener(portfolioID, ssID, versionID, eventID, eventType, Guid, ref requestID, fieldList, this, false, null);
                }
                else
                {
                    GetDialogWorkSpace(Guid).LuaDataDispatcher.RegistEventListener(eventID, eventType, Guid, ref requestID, this);
                }
                InEventDialogRequestID[customerEventName] = requestID;
                InEventDialogEventID[customerEventName] = eventID;
            }
        }
		
		/// <summary>
		/// 事件 注册
		/// </summary>
		protected void RegisterAll()
		{
			// The dictionary is recreated, so request IDs from an earlier registration are
			// dropped. The ContainsKey checks in both loops keep one event name from being
			// registered twice. Conditions whose event is missing from OutEventList are skipped.
			requestIDDic = new Dictionary<string, int>();
			foreach (EventCondition c in GetSingleXmlPart(Guid).ComboBoxCondition.Values)
			{
				if (!requestIDDic.ContainsKey(c.ReferenceEvent.Name) && GetSingleXmlPart(Guid).OutEventList.ContainsKey(c.ReferenceEvent.Name))
				{
					newRegisterSS(c.ReferenceEvent.Field, GetSingleXmlPart(Guid).OutEventList[c.ReferenceEvent.Name]);
				}
			}
			foreach (EventCondition c in GetSingleXmlPart(Guid).RedrawCellCondition.Values)
			{
				if (!requestIDDic.ContainsKey(c.ReferenceEvent.Name) && GetSingleXmlPart(Guid).OutEventList.ContainsKey(c.ReferenceEvent.Name))
				{
					newRegisterSS(c.ReferenceEvent.Field, GetSingleXmlPart(Guid).OutEventList[c.ReferenceEvent.Name]);
				}
			}
			return;
		}

	    protected void RegisterAllInEventDialog()
        {
            // Both dictionaries are reset even when no in-events are configured, which leaves them
            // empty.
            InEventDialogRequestID = new Dictionary<string, int>();
            InEventDialogEventID = new Dictionary<string, string>();
            if (GetSingleXmlPart(Guid).InEventList != null && GetSingleXmlPart(Guid).InEventList.Count > 0)
            {
                foreach (CustomEvent customEvent in GetSingleXmlPart(Guid).InEventList.Values)
                {
                    if (customEvent.OutEventInfo != null)
                    {
                        newRegisterInEventDialog(customEvent.Name, customEvent.OutEventInfo);
                    }
                }
            }
            return;

	    }


		protected void RegisterAllAutoPopupDialog()
		{
			// The dictionaries are recreated only when at least one auto-popup dialog exists;
			// otherwise the earlier ones are left as they were.
			if (GetSingleXmlPart(Guid).AutoPopupDialogDic != null && GetSingleXmlPart(Guid).AutoPopupDialogDic.Count > 0)
			{
				autoPopupDialogRequestIDDic = new Dictionary<string, int>();
				autoPopupDialogEventIDDic = new Dictionary<string, string>();
				foreach (string key in GetSingleXmlPart(Guid).AutoPopupDialogDic.Keys)
				{
					var value = GetSingleXmlPart(Guid).AutoPopupDialogDic[key];
					NewRegisterAutoPopupDialogSS(value);
				}
			}
		}
		
		
		/// <summary>
		/// A null dialog is skipped. Otherwise the fields come from the dialog's out-event field
		/// map, and the request ID and event ID are stored under the dialog's name.
		/// </summary>
		private void NewRegisterAutoPopupDialogSS(SMLibrary.SMGui.Common.AutoPopupDialog autoPopupDialog)
		{
			// 动态改变Combox中的值
			if (autoPopupDialog == null)
			{
				return;
			}
			
			string portfolioID = systemDataHandler.GetPortfolioID(autoPopupDialog.OutEvent.PortfolioID);
			string ssID = systemDataHandler.GetStrategyID(autoPopupDialog.OutEvent.StrategyID);
			string versionID = systemDataHandler.GetVersionID(autoPopupDialog.OutEvent.VersionID);
			string eventID = autoPopupDialog.OutEvent.EventID;
			// message eventID 与outEvent对应的eventID一样
			string eventType = string.Empty;
			List<string> fieldList = new List<string>();
			foreach (FieldMapField fmField in autoPopupDialog.OutEvent.FieldMapDic.Values)
			{
				fieldList.Add(fmField.Field);
			}
			
			int requestID = int.MinValue;
			
			if (GetSystemDataHandler(Guid).MainFormInstance.TheServerRunMode == LocalLuaVM.StrategyRunMode.DTSServerRunSS)
			{
				GetDialogWorkSpace(Guid).OutEventDispatcher.RegistEventListener(portfolioID, ssID, versionID, eventID, eventType, Guid, ref requestID, fieldList, this, false, null);
			}
			else
			{
				GetDialogWorkSpace(Guid).LuaDataDispatcher.RegistEventListener(eventID, eventType, Guid, ref requestID, this);
			}
			autoPopupDialogRequestIDDic[autoPopupDialog.Name] = requestID;
			autoPopupDialogEventIDDic[autoPopupDialog.Name] = eventID;
		}
		
		/// <summary>
		/// 需要根据配置文件的配置情况配置Values Setting Menu Item是否可用
		/// </summary>
        private void initValuesSettingMenuItem()
        {
            //初始化参数设置是否可用
            valuesSettingMenuItem.Enabled = false;
            // The menu is enabled when there is no list or at least one item. An empty list
            // leaves it disabled.
            if (GetSingleXmlPart(Guid).ConfigItemsList == null || GetSingleXmlPart(Guid).ConfigItemsList.Count > 0)
            {
                // For example, a null list enables the menu, a list of 2 items enables it, and an
                // empty list leaves it disabled.
                valuesSettingMenuItem.Enabled = true;
            }
        }


	    private void LoadDefaultVesion(G37 loadGUIPropertyVersionResponse)
	    {
			if (CallBackClass.IsNeedLogs)
			{
				log.InfoFormat("G37 responseType:{0},ClientMode:{1}",loadGUIPropertyVersionResponse.ResponseType,systemDataHandler.ClientMode);
			}

			// A reply of type "1" is acted on only when it answers the request whose ID is
			// tryInitFormMsgID. A type-"1" reply to any other request does nothing.
			if(loadGUIPropertyVersionResponse.ResponseType.Equals("1") && tryInitFormMsgID == loadGUIPropertyVersionResponse.ClientMessageID)
			{
			    //请求界面属性版本
			    G19 loadLuaVersionMsg = new G19();
			    loadLuaVersionMsg.MessageType = "G19";
			    loadLuaVersionMsg.UserID = GetSystemDataHandler(Guid).UserID;
			    loadLuaVersionMsg.PortfolioID = systemDataHandler.PortfolioID;
			    loadLuaVersionMsg.CodeID = systemDataHandler.StrategyID;
			    loadLuaVersionMsg.VersionID = systemDataHandler.VersionID;
			    //将请求到的版本，当做新请求到的版本进行请求，在强制界面需要重新下载（xml,导航图，Lua,Dll For LuaPlugin）
			    loadLuaVersionMsg.PropertyVersionID = loadGUIPropertyVersionResponse.CurSVNVersion;
			    loadLuaVersionMsg.ReserveString = string.Empty;
			    loadLuaVersionMsg.ClientMessageID = CommonMessages.GetClientMessage();
			    // The new client message ID is added to MessageIDList once before the request is
			    // sent.
			    if (!systemDataHandler.MessageIDList.Contains(loadLuaVersionMsg.ClientMessageID))
			    {
			        systemDataHandler.MessageIDList.Add(loadLuaVersionMsg.ClientMessageID);
			    }
			    loadLuaVersionMsg.SendMsg();
			}
			else if (!loadGUIPropertyVersionResponse.ResponseType.Equals("1"))
			{
				// For any other reply type, BackgroundRunL2C mode just shows the form and marks it
				// usable. Every other mode looks for a layout XML file to load.
				if (systemDataHandler.ClientMode != ClientMode.BackgroundRunL2C)
				{
				    string xmlLuaCachePath = System.Windows.Forms.Application.StartupPath + XML_LUA_CACHE_PATH;
				    string xmlLuaFileName = systemDataHandler.StrategyGUID + "_" +
				                            systemDataHandler.StrategyUserVersion +
				                            ".xml";

				    // This one strategy GUID always loads the fixed ChooseStock.xml under
				    // lua\backtest. The method returns afterwards, so the version-history lookup
				    // below is skipped.
				    if (systemDataHandler.StrategyGUID == "db5f48ecde164902997deb77029d9e3b")
				    {
				        xmlLuaFileName = System.Windows.Forms.Application.StartupPath + @"\lua\backtest\ChooseStock.xml";
				        if (File.Exists(xmlLuaFileName))
				        {
				            InitSMGUI4PureLua(xmlLuaFileName);
				            // The array { true, 0 } is the argument InitForm receives through
				            // BeginInvoke.
				            object bTFormShowHideMode = new object[2] { true, 0 };
				            BeginInvoke(new LoadMainFormDelegate(InitForm), bTFormShowHideMode);
				        }
				        else
				        {
				            IsShowMainForm();
				        }
				        return;
				    }

				    bool isLoadedXmlLua = false;
				    //启动 UIXmlFiles/vmlua 文件夹下的VM显示
				    if (WebServices4SM.Instance[CallBackClass.WebServiceURL] == null)
				    {
				        WebServices4SM.Instance.AddServicesInstance(CallBackClass.WebServiceURL);
				    }
				    log.Info("自身GUID ：" + systemDataHandler.StrategyGUID);
				    //从web服务查找 用户界面与代码对应的 配置版本信息
				    DataTable dtVersionHistroy = null;
				    // A failed web call is logged and treated as having no version history.
				    try
				    {
				        dtVersionHistroy =
						        WebServices4SM.Instance[CallBackClass.WebServiceURL].VersionHistoryListGetByStrategyGUID(systemDataHandler.StrategyGUID);
				    }
				    catch (Exception ex)
				    {
				        log.Info(ex);
				    }

				    if (dtVersionHistroy != null && dtVersionHistroy.Rows.Count > 0)
				    {
				        // Only the first history row is used.
				        DataRow drHostoryVersion = dtVersionHistroy.Rows[0];
				        string xmlLuaFileDirPath = System.Windows.Forms.Application.StartupPath + @"\lua\sysss\UIXmlFiles\vmlua\";
				        string ownerStrategyGUID = string.Empty;
				        string strategyVersion = systemDataHandler.StrategyUserVersion;
				        // OwnerStrategyGUID is read only when both columns are present. The
				        // version part of the file name always comes from StrategyUserVersion.
				        if (dtVersionHistroy.Columns.Contains("OwnerStrategyGUID") && dtVersionHistroy.Columns.Contains("StrategyVersion"))
				        {
				            ownerStrategyGUID = drHostoryVersion["OwnerStrategyGUID"] != null ? drHostoryVersion["OwnerStrategyGUID"].ToString() : null;
				        }

				        log.Info(string.Format("OwnerStrategyGUID : {0};strategyVersion :{1}", ownerStrategyGUID, strategyVersion));
				        //当该版本历史对应的strategyGUID不为空的时候，
				        //从 lua/sysss/GUIXmlFiles/vmlua目录下读取 OwnerStrategyGUID 对应的用户戒面xml文件
				        string existsXmlFileName = string.Empty;
				        // For example, an owner GUID "abc" with version "3" gives abc_3.xml in the
				        // vmlua folder. With no owner GUID, the strategy's own GUID is used in its
				        // place.
				        if (!String.IsNullOrEmpty(ownerStrategyGUID))
				        {
				            existsXmlFileName = ownerStrategyGUID + "_" + strategyVersion + ".xml";
				        }
				        else
				        {
				            //当strategyGUID为空，从lua/sysss/GUIXmlFiles/vmlua目录下读取 systemDataHandler.StrategyGUID+"_"+strategyVersion 对应的用户界面xml文件
				            existsXmlFileName = systemDataHandler.StrategyGUID + "_" + strategyVersion + ".xml";
				        }
				        if (File.Exists(xmlLuaFileDirPath + existsXmlFileName))
				        {
				            isLoadedXmlLua = true;
				            this.InitSMGUI4PureLua(xmlLuaFileDirPath + existsXmlFileName);
				            object bTFormShowHideMode = new object[2] { true, 0 };
				            this.BeginInvoke(new LoadMainFormDelegate(InitForm), bTFormShowHideMode);
				        }
				    }

				    // When no vmlua file was loaded, the strategy VM is started in the background.
				    // The cached file named from the strategy's own GUID and version is then
				    // tried, and the plain main form is shown if that file is missing.
				    if (!isLoadedXmlLua)
				    {
				        BackGroundRunStrategyVM();
				        //默认查找策略对应的最新版本的配置文件
				        if (File.Exists(xmlLuaCachePath + xmlLuaFileName))
				        {
				            InitSMGUI4PureLua(xmlLuaCachePath + xmlLuaFileName);
				            object bTFormShowHideMode = new object[2] { true, 0 };
				            this.BeginInvoke(new LoadMainFormDelegate(InitForm), bTFormShowHideMode);
				        }
				        else
				        {
				            IsShowMainForm();
				        }
				    }
				}
				else
				{
				    IsShowMainForm();
				    MainFormCanBeUse(true);
				}
			}
	    }
		#endregion private method
	}
}
