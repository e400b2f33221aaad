/*
 * Drives the Lua strategy debugger from the main form. The toolbar and menu handlers pass each
 * click to whichever control the selected tab hosts. InitTheLua builds the Lua state and its debug
 * app, registers the host callbacks and subscribes to the debugger's Stoping event. InitLua then
 * sets package.path and package.cpath, loads the base library and adds helper functions, and
 * PrepareDebugLua resets the panes before a run. On a stop, Debugger_Stoping queues LuaEditSetLine
 * on the UI thread, which marks the line and calls VarsBinding to refresh locals and the call
 * stack and to open or select the file of the top frame.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Diagnostics;
using System.Threading;
using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using LuaInterface;
using MyLuaDebugger;
using log4net;
using ScintillaNet;
using StrategyStudio.CustomControls;
using StrategyStudio.LuaMaker.EditorControls;
using StrategyStudio.LuaMaker;
using StrategyStudio.Common;
using LuaMaker.EditorControls;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using DesignView.Util;
using ZentaTix.Admin.Windows.Module.UserDesign;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;

namespace StrategyStudio.MainForms
{
	public partial class MainForm : DotNetMagicForm
	{
		#region ToolBar related Operation

		/// <summary>
		/// Each toolbar handler acts only when the selected tab hosts a StrategyCategoryDetail; on
		/// any other tab the click does nothing.
		/// </summary>
		public void submitStrategyToolButton_Click(object sender, EventArgs e)
		{
			if (tabControl.SelectedTab.Control is StrategyCategoryDetail)
			{
				StrategyCategoryDetail strategyController = tabControl.SelectedTab.Control as StrategyStudio.CustomControls.StrategyCategoryDetail;
				strategyController.SubStrategy();
			}
		}

		/// <summary>
		/// Starts a local run of the strategy shown in the selected tab.
		/// </summary>
		public void LocalRunToolButton_Click(object sender, EventArgs e) //判断本地运行哪个界面
		{
			if (tabControl.SelectedTab.Control is StrategyCategoryDetail)
			{
				StrategyCategoryDetail strategyController = tabControl.SelectedTab.Control as StrategyStudio.CustomControls.StrategyCategoryDetail;
				strategyController.RunStrategy();
			}
		}

		/// <summary>
		/// Upgrades the strategy shown in the selected tab, following the same pattern as submit
		/// and run.
		/// </summary>
		public void UpgradeStrategyToolButton_Click(object sender, EventArgs e)
		{
			if (tabControl.SelectedTab.Control is StrategyCategoryDetail)
			{
				StrategyCategoryDetail strategyController = tabControl.SelectedTab.Control as StrategyStudio.CustomControls.StrategyCategoryDetail;
				strategyController.UpgradeStrategy();
			}
		}
		#endregion

		#region MenuStrip Operation

		/// <summary>
		/// On a homepage tab the refresh goes through the m_homepageControl field, not the tab's
		/// own control; on a WebShownControl tab the tab's control is used. Other tabs are ignored.
		/// </summary>
		private void tsmiStop_Click(object sender, EventArgs e)
		{
			if (tabControl.SelectedTab.Control is homepage)
			{
				this.m_homepageControl.RefreshPage();
			}
			else if (tabControl.SelectedTab.Control is DesignView.CustomControls.WebShownControl)
			{
				DesignView.CustomControls.WebShownControl webController = tabControl.SelectedTab.Control as DesignView.CustomControls.WebShownControl;
				webController.RefreshURL();
			}
		}

		/// <summary>
		/// Same dispatch as the refresh handler: homepage through its field, web tab through its
		/// own control.
		/// </summary>
		private void tsmiGoNext_Click(object sender, EventArgs e)
		{
			if (tabControl.SelectedTab.Control is homepage)
			{
				this.m_homepageControl.GoForward();
			}
			else if (tabControl.SelectedTab.Control is DesignView.CustomControls.WebShownControl)
			{
				DesignView.CustomControls.WebShownControl webController = tabControl.SelectedTab.Control as DesignView.CustomControls.WebShownControl;
				webController.GoForward();
			}
		}

		/// <summary>
		/// Navigates back, with the same two tab kinds handled.
		/// </summary>
		private void tsmiGoBack_Click(object sender, EventArgs e)
		{
			if (tabControl.SelectedTab.Control is homepage)
			{
				this.m_homepageControl.GoBack();
			}
			else if (tabControl.SelectedTab.Control is DesignView.CustomControls.WebShownControl)
			{
				DesignView.CustomControls.WebShownControl webController = tabControl.SelectedTab.Control as DesignView.CustomControls.WebShownControl;
				webController.GoBack();
			}
		}

		/// <summary>
		/// Returns to the home page, with the same two tab kinds handled.
		/// </summary>
		private void tsmiHome_Click(object sender, EventArgs e)
		{
			if (tabControl.SelectedTab.Control is homepage)
			{
				this.m_homepageControl.GoHomePage();
			}
			else if (tabControl.SelectedTab.Control is DesignView.CustomControls.WebShownControl)
			{
				DesignView.CustomControls.WebShownControl webController = tabControl.SelectedTab.Control as DesignView.CustomControls.WebShownControl;
				webController.GoHomePage();
			}
		}

		#endregion

		#region Init DynamicNet & Debugger & MyLuaDebugLocalVars
		
		/// <summary>
		/// A single pass over the docked contents applies three independent tests to each one: show
		/// the call-stack, locals and table panes, bring the locals pane to the front, and hide the
		/// find-in-files and references panes.
		/// </summary>
		internal void ShowMyLuaDebugLocalVars()
		{
			for (int i = 0; i < Instance.dockingManager.Contents.Count; i++)
			{
				Crownwood.DotNetMagic.Docking.Content content = Instance.dockingManager.Contents[i];
				if (content.Control is MyLuaDebugCallBack || content.Control is MyLuaDebugLocalVars || content.Control is MyLuaTable)
				{
					Instance.dockingManager.ShowContent(content);
				}
				if (content.Control is MyLuaDebugLocalVars)
				{
					content.BringToFront();
				}
				if (content.Control is FindInFileControl || content.Control is FuncAllRefControl)
				{
					Instance.dockingManager.HideContent(content);
				}
			}
		}

		/// <summary>
		/// AutoHide something
		/// </summary>
		/// <param name="hidefind">标志位：true 隐藏</param>
		public void AutoHideAllFind(bool hidefind)
		{
			// Acts only while no file is being debugged, so during a session no pane is touched.
			// When hidefind is false, nothing is hidden.
			if (Instance.DebugLuaFileName == "")
			{
				for (int i = 0; i < Instance.dockingManager.Contents.Count; i++)
				{
					Crownwood.DotNetMagic.Docking.Content content = Instance.dockingManager.Contents[i];

					if (content.Control is FindInFileControl || content.Control is FuncAllRefControl || content.Control is MyLuaDebugCallBack || content.Control is MyLuaDebugLocalVars || content.Control is MyLuaTable)
					{
						if (hidefind)
						{
							Instance.dockingManager.HideContent(content);
						}
						else
						{
                            FindInFileControl findInFile = content.Control as FindInFileControl;
						}
					}
				}
			}
		}
		#endregion

		#region Properties
		public Lua TheLua
		{
			get { return this.m_lua; }
			set { this.m_lua = value; }
		}

		public LuaDebugApp App
		{
			get { return this.app; }
			set { this.app = value; }
		}

		public string LuaScript
		{
			get { return this.luaScript; }
			set { this.luaScript = value; }
		}

		/// <summary>
		/// Added to every call-stack line in VarsBinding when the editor line is computed.
		/// </summary>
		public int StartLine
		{
			get { return this.startLine; }
			set { this.startLine = value; }
		}

		/// <summary>
		/// When set, LuaEditSetLine applies it as the editor selection after each stop.
		/// </summary>
		public Range Range
		{
			get { return this.range; }
			set { this.range = value; }
		}

		/// <summary>
		/// Written by Debugger_Stoping with the stop line before the UI update is queued.
		/// </summary>
		public int LocalStopLine
		{
			get { return this.localStopLine; }
			set { this.localStopLine = value; }
		}
		
		/// <summary>
		/// Its directory heads package.path in InitLua, and it is the chunk name passed to
		/// DoString. An empty value is what AutoHideAllFind checks for.
		/// </summary>
		public string DebugLuaFileName
		{
			get { return this.debugLuaFileName; }
			set { this.debugLuaFileName = value; }
		}
		#endregion

		#region Init DynamicNet & Debugger
		/// <summary>
		/// 是否已初始化，初始化后不需要关闭luastate虚拟机，直接在原有的虚拟机上进行加载luabuffer
		/// </summary>
		public string IsInit
		{
			// Held as a string; PrepareDebugLua sets it to "1".
			get { return this.m_Init; }
			set { this.m_Init = value; }
		}
		/// <summary>
		/// 是否正在调试
		/// </summary>
		public int IsDebuging
		{
			get { return this.m_debuging; }
			set { this.m_debuging = value; }
		}

		/// <summary>
		/// Creates the Lua state only on first use and reuses it afterwards. The selected tab must
		/// host a LuaEditorControl, because the cast below throws otherwise.
		/// </summary>
		internal void InitLua()
		{
			if (this.TheLua == null)
			{
				InitTheLua();
			}

			string luaClibsPath = string.Empty;
			string luaPackagePath = string.Empty;
			string strScript = string.Empty;


			// 初始化一下虚拟机的package路径
			LuaEditorControl luaController = (LuaEditorControl)tabControl.SelectedTab.Control;
			// Recorded before the paths are built, because its directory becomes the first
			// package.path entry.
			Instance.DebugLuaFileName = luaController.LuaFileName;

			StringBuilder sb = new StringBuilder();

			// Backslashes are doubled because the path goes inside a Lua string literal:
			// C:\s\a.lua becomes "C:\\s\\?.lua;", which Lua reads as C:\s\?.lua;. The literal
			// opened here is closed only after the last entry. Lua searches the entries in order,
			// so a module next to the script is found before a same-named one in the folders
			// below.
			sb.Append("local n_2048n = \"" + Path.GetDirectoryName(Instance.DebugLuaFileName).Replace("\\", @"\\") + @"\\?.lua;");//加入当前lua路径，用以require
			// An optional per-user registry value; when it is absent or empty, only the fixed
			// folders follow.
			string theDeveloperPackagePath = Tools.ReadRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "PackagePath");
			if (!string.IsNullOrEmpty(theDeveloperPackagePath))
			{
				// A registry value that already ends with ";" is appended unchanged. Any other gets a
				// ";" added so its last entry stays separate from the next one.
				if (theDeveloperPackagePath.EndsWith(";"))
				{
				    sb.Append(theDeveloperPackagePath.Replace("\\", @"\\"));
				}
				else
				{
					sb.Append(theDeveloperPackagePath.Replace("\\", @"\\") + ";");
				}
			}

			// Every fixed entry ends with ";" except the startup-folder entry, which is followed
			// directly by the closing quote.
			sb.Append((Application.StartupPath + Strings.UserModelLuaPath).Replace("\\", @"\\") + @"?.lua;");
			sb.Append((Application.StartupPath + Strings.SystemModeLuaPath).Replace("\\", @"\\") + @"?.lua;");
			sb.Append((Application.StartupPath + Strings.UserModelRelativePath + @"backtest\").Replace("\\", @"\\") + @"?.lua;");
			sb.Append((Application.StartupPath + Strings.UserModelRelativePath + @"sysss\").Replace("\\", @"\\") + @"?.lua;");
			sb.Append((Application.StartupPath + Strings.UserModelRelativePath + @"lualibs\").Replace("\\", @"\\") + @"?.lua;");
			sb.Append((Application.StartupPath + @"\").Replace("\\", @"\\") + @"?.lua");


			// The generated Lua empties package.path, declares n_2048n holding the whole list,
			// saves the now-empty path in m_package_path, and finally sets package.path to the
			// list followed by ";".
			luaPackagePath = "package.path=\"\";";//把require的package加载路径至于一个链表中.
			luaPackagePath += sb.ToString() + @"""" + "\n";
			luaPackagePath += "local m_package_path = package.path" + "\n";
			luaPackagePath += "package.path = string.format(\"%s;\", n_2048n)";

			// The cpath literal starts with the clibs folder. An optional registry value is
			// appended as it stands, with no ";" added, and the previous package.cpath follows
			// directly after it through the "%s%s" format.
			string theDeveloperPackageCPath = Tools.ReadRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "PackageCPath");
			luaClibsPath = @"local cn_2048n = """ + (Application.StartupPath + Strings.UserModelRelativePath + @"clibs\?.dll").Replace("\\", @"\\") + @";";
			if (!string.IsNullOrEmpty(theDeveloperPackageCPath))
			{
				luaClibsPath += theDeveloperPackageCPath.Replace("\\", @"\\");
			}

			luaClibsPath += "\"" + "\nlocal mc_package_path = package.cpath\n";
			luaClibsPath += "package.cpath = string.format(\"%s%s\",cn_2048n,mc_package_path)";

			//加载LuaTable转换函数
			strScript = "\nfunction _Sys_mypairsByKeys(t) a = {}   for n in pairs(t)  do  a[#a+1] = n  end  table.sort(a) local b={} \ttable.insert(b,1,'obj') \ttable.insert(b,2,'time')  \tlocal ishaveobj=0 \tlocal ishavetime=0\n";
			strScript += "for key,value in pairs(a) do if value=='obj' then ishaveobj=1 elseif value=='time' then ishavetime=1 \telse\ttable.insert(b,value) end\tend\n";
			strScript += " if ishaveobj == 0 then table.remove(b,1) end\tif ishavetime == 0 then if b[2] == 'time' then table.remove(b,2)\telseif b[1] == 'time' then table.remove(b,1) \tend end return b end\n";
			// _Sys_my_str2luatable runs instr as a chunk and returns its result; for example,
			// "return {1,2}" yields that table.
			strScript += "function _Sys_my_str2luatable(instr) return loadstring(instr)() end\n";
    	   
			try
			{
				// Paths, require and helpers go into one DoString, so the search paths are already
				// set when require runs. The login type chooses between LAPI and LAPI_NOGW.
				if (GlobalVariables.LogInType != LogType.DTS)
				{
					TheLua.DoString(luaPackagePath.ToString() + " " + luaClibsPath.ToString() + " require(\"LAPI\")" + strScript, DebugLuaFileName);
				}
				else
				{
					//去除LAPI中的巨长等待GW初始化的问题
					TheLua.DoString(luaPackagePath.ToString() + " " + luaClibsPath.ToString() + " require(\"LAPI_NOGW\")" + strScript, DebugLuaFileName);
				}

			}
			catch (Exception ex)
			{
                // Any error from the chunk is logged and shown, and then the editor's stop handler
                // is called with null arguments.
                string warningString = "初始化Lua虚拟机错误!错误信息:" + ex.Message.ToString();
				log.Error(warningString);
				MessageBox.Show(warningString, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                luaController.stop_Click(null, null);
			}
		}

		/// <summary>
		/// Builds a new Lua state and a LuaDebugApp bound to it, replacing any state and app the
		/// form held before. Each App method is exposed to Lua under a "_" name; the names mostly
		/// match, but _SetPublishEventHandler maps to SetEventHandler.
		/// </summary>
		public void InitTheLua()
		{
			Lua lua = new Lua();
			this.TheLua = lua;

			this.App = new LuaDebugApp(lua);


			//为了支持可调用,在m_lua中注册相关api，以供lua代码中调用
			TheLua.RegisterFunction("_SendToUI", App, App.GetType().GetMethod("SendToUI"));
            TheLua.RegisterFunction("_LuaDebugger", App, App.GetType().GetMethod("LuaDebugger"));
			TheLua.RegisterFunction("_GetStrategyConfigDataPath", App, App.GetType().GetMethod("GetStrategyConfigDataPath"));
            TheLua.RegisterFunction("_RegisterData", App, App.GetType().GetMethod("RegisterData"));
            TheLua.RegisterFunction("_UnRegisterData", App, App.GetType().GetMethod("UnRegisterData"));
			TheLua.RegisterFunction("_StartPrice", App, App.GetType().GetMethod("StartPrice"));
			TheLua.RegisterFunction("_StopPrice", App, App.GetType().GetMethod("StopPrice"));
			TheLua.RegisterFunction("_Plot", App, App.GetType().GetMethod("Plot"));
			TheLua.RegisterFunction("_SubPlot", App, App.GetType().GetMethod("SubPlot"));
			TheLua.RegisterFunction("_PlotSubChart", App, App.GetType().GetMethod("PlotSubChart"));
			TheLua.RegisterFunction("_DisposeLuaTable", App, App.GetType().GetMethod("DisposeLuaTable"));
			TheLua.RegisterFunction("_RegisterTimerByName", App, App.GetType().GetMethod("RegisterTimerByName"));
			TheLua.RegisterFunction("_StopTimerByName", App, App.GetType().GetMethod("StopTimerByName"));
			TheLua.RegisterFunction("_WriteAplLog", App, App.GetType().GetMethod("WriteAplLog"));
			TheLua.RegisterFunction("_SendToUIWithCond", App, App.GetType().GetMethod("SendToUIWithCond"));
			TheLua.RegisterFunction("_GetStrategyGUID", App, App.GetType().GetMethod("GetStrategyGUID"));
			TheLua.RegisterFunction("_SendToUIScript", App, App.GetType().GetMethod("SendToUIScript"));
			TheLua.RegisterFunction("_DealInEvent", App, App.GetType().GetMethod("DealInEvent"));
			TheLua.RegisterFunction("_RegistOutEvent", App, App.GetType().GetMethod("RegistOutEvent"));
            TheLua.RegisterFunction("_ControlSS", App, App.GetType().GetMethod("ControlSS"));

			TheLua.RegisterFunction("_SwapMemory", App, App.GetType().GetMethod("SwapMemory"));
            TheLua.RegisterFunction("_GetXmlFileItemValue", App, App.GetType().GetMethod("GetXmlFileItemValue"));
            TheLua.RegisterFunction("_SetXmlFileItemValue", App, App.GetType().GetMethod("SetXmlFileItemValue"));
            TheLua.RegisterFunction("_GetStrategyInfo", App, App.GetType().GetMethod("GetStrategyInfo"));
            TheLua.RegisterFunction("_PublishEvent", App, App.GetType().GetMethod("PublishEvent"));
            TheLua.RegisterFunction("_SetPublishEventHandler", App, App.GetType().GetMethod("SetEventHandler"));

			// Subscribed on the debugger of each new App, so stops from the current state reach
			// this form.
			App.Debugger.Stoping += new EventHandler<LuaInterface.Debugger.StopingEventArgs>(Debugger_Stoping);
            SetProxyRoot4DP(TheLua);
		}

        /// <summary>
        /// 设置数据代理的根ID
        /// </summary>
        /// <param name="lua"></param>
        public  void SetProxyRoot4DP(Lua lua)
        {
            // While the id is zero or less, the loop polls up to 10 more times with 100 ms sleeps,
            // blocking the caller for about one second at most. The last value read is written to
            // the Lua global even if it is still zero or less. For example, reads of 0, 0, 7 give
            // two sleeps and then write 7.
            int pId = DZHDataManager.GetInstance().GetProxyRootID();
            for (int i = 0; pId <= 0 && i < 10; i++)
            {
                System.Threading.Thread.Sleep(100);
                pId = DZHDataManager.GetInstance().GetProxyRootID();
            }
            log.InfoFormat("dzhProxyRootID:{0}", pId);
            lua.DoString("__gProxyRootID = " + pId);
        }
		#endregion

		#region Create or Edit or Save Lua File & Debug for lua
		
		/// <summary>
		/// Called before a run. It prepares the bottom panel, copies the file name and GUID from
		/// the selected editor, and refreshes the locals and call-stack views before they are
		/// shown.
		/// </summary>
		internal void PrepareDebugLua(string runmode)
		{
			this.IsInit = "1";
			// A stop leaves StartLine at -1; a run of the function-test pane sets no start line of
			// its own, and its stack lines count from line 0.
			this.StartLine = 0;
			PrepareBottomControl();
			Instance.setStrategyButtionDisabled(false);
			LuaEditorControl luaController = (LuaEditorControl)tabControl.SelectedTab.Control;
			Instance.DebugLuaFileName = luaController.LuaFileName;

			Instance.GUID = luaController.GUID;
			Instance.myLuaDebugLocalVars.RefreshtlvLocalVars();
			Instance.myLuaDebugCallBack.RefreshCallBackVars();
			Instance.ShowMyLuaDebugLocalVars();
			Instance.myLuaDebugLocalVars.Select();
			Instance.Refresh();


			//如果含有require而不含--require，只给出断点提示，不先停止
			if (!luaScript.Contains("--require") && luaScript.Contains("require"))
			{
				Instance.ShowBalloonTip(3000, "文件中含有Require语句！加入_LuaDebugger()可以打开调试模式！单击行号可以增加或删除断点！");
				return;
			}
			// Only runmode "0" asks the debugger to stop; any other value leaves the run going.
			if (runmode == "0")
			{
				App.Debugger.Stop();
			}
		}

		/// <summary>
		/// A missing file is reported, logged and not opened. Otherwise the file is backed up
		/// first, then read with the encoding that GetEncoding detects.
		/// </summary>
		public void OpenLuaFile(string luaFile, LuaEditorControl luaEditor)
		{
			if (!File.Exists(luaFile))
			{
                MessageBox.Show("文件不存在!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
				log.Debug("Can't Open file!File is not exist!File name:" + luaFile);
				return;
			}
			BackupFile(luaFile);
			StreamReader reader = new StreamReader(luaFile, GetEncoding(luaFile));
			string luaScript = reader.ReadToEnd();           
			
			// The flag is set before Text is assigned, so it is already in effect while the editor
			// takes in the loaded text.
			luaEditor.IsInitialLuaText = true;
			luaEditor.m_scintillaControl.Text = luaScript;
			
			luaEditor.LuaFileName = luaFile;
			Instance.m_luaEditorControl = luaEditor;
            // The reader is closed before the writer below opens the same file for overwrite.
            reader.Close();

            // After the text is read with the detected encoding, the file is written back as read,
            // in the system default encoding. A file opened here is stored in that encoding afterwards.
            StreamWriter writer = new StreamWriter(luaFile, false, System.Text.Encoding.Default);
            writer.Write(luaScript);
            writer.Close();
			luaEditor.ResetCursorPosData();
			// Emptying the undo buffer means the load itself cannot be undone.
			luaEditor.m_scintillaControl.UndoRedo.EmptyUndoBuffer();//清空之前的Undobuffer
			// Reset to a fixed early value, which makes any later comparison with the file's
			// modified time see the file as newer.
			m_modifiedDateAtLastComplie = new DateTime(2000, 1, 1);

			//经分析，重名的文件，后调用的文件能加载成功，但前面一个调用又没有加载前一个文件，造成环境混乱
			Tools.ChkIsExistDupLuaFileName(luaFile);
		}

		/// <summary>
		/// Returns the system default encoding for a missing file; otherwise it returns whatever
		/// Tools.GetType detects.
		/// </summary>
		public Encoding GetEncoding(string filename)
		{
			Encoding targetEncoding = Encoding.Default;
			if (File.Exists(filename))
			{
                targetEncoding = Tools.GetType(filename);
			}
			return targetEncoding;
		}
		#endregion


		#region DebugInterPreter & Show Debug Panel
		/// <summary>
		/// Creates the bottom panel when controlsTab has no Tag. If the Tag is still null after
		/// that, one more creation is tried and the method returns without refreshing. A panel with
		/// no parent zone is recreated and given a height of 240, and a zone collapsed to height 0
		/// is restored to 240.
		/// </summary>
		internal void PrepareBottomControl()
		{
			if (Instance.controlsTab.Tag == null)
			{
				Instance.CreateBottomControl();
			}
			if (Instance.controlsTab.Tag == null)
			{
				Instance.CreateBottomControl();
				return;
			}
			else if (Instance.wcBottomControl.ParentZone == null)
			{
				Instance.CreateBottomControl();
				Instance.wcBottomControl.ParentZone.Height = 240;
			}
			else if (Instance.wcBottomControl.ParentZone.Height == 0)
			{
				Instance.wcBottomControl.ParentZone.Height = 240;
			}

			Instance.Refresh();
		}
		#endregion


		#region LuaDebug for Lua-interpreter

		public void LuaEditSetLine(LuaInterface.Debugger.StopingEventArgs e)
		{
			LuaEditorControl luaController = (LuaEditorControl)Instance.tabControl.SelectedTab.Control;
			string luaFileName = luaController.LuaFileName;
			//如果带行号，定位到当前行
			if (e.Line != -1)
			{
				SetCurrentLine(e.Line - 1, luaFileName);
			}
			VarsBinding();
			
			if (Range != null)
			{
				luaController.ScintillaControl.Selection.Range = Range;
			}
			Instance.Cursor = Cursors.Default;

		}

		/// <summary>
		/// Raised on the thread that runs Lua. BeginInvoke queues the editor update on the UI
		/// thread without waiting for it.
		/// </summary>
		void Debugger_Stoping(object sender, LuaInterface.Debugger.StopingEventArgs e)
        {
			localStopLine = e.Line;
			Instance.BeginInvoke(new MainForm.LuaEditSetLineDelegate(LuaEditSetLine), e);
		}

		/// <summary>
		/// 设置当前步进行数
		/// </summary>
		/// <param name="line">行数</param>
		/// <param name="luafilename">当前执行的LuaFile文件名，供查找</param>
		public void SetCurrentLine(int line, string luafilename)
		{
			if (Instance.tabControl.SelectedTab.Control is LuaEditorControl)
			{
				LuaEditorControl luaController = (LuaEditorControl)Instance.tabControl.SelectedTab.Control;

				Scintilla scintilla = null;
				if (luaController.m_dockingManager.Contents.Count > 0)
				{
					for (int i = 0; i < luaController.m_dockingManager.Contents.Count; i++)
					{
						Crownwood.DotNetMagic.Docking.Content content = luaController.m_dockingManager.Contents[i];
						if (content.Control is FuncExecutionControl)
						{
							if (luafilename == null)
							{
								scintilla = (content.Control as FuncExecutionControl).txtLuaScript;
							}
							else
							{
								scintilla = luaController.ScintillaControl;
							}
						}
					}
				}
				if (scintilla != null)
				{
					scintilla.DocumentHandler.Current.SetCurrentStepLine(line);

					scintilla.Select();//让文本框得到Focus
					scintilla.Focus();
					scintilla.GoTo.Line(line);//Scroll to show the line
				}
				else
				{
					luaController.ScintillaControl.DocumentHandler.Current.SetCurrentStepLine(line);

					luaController.ScintillaControl.Select();//让文本框得到Focus
					luaController.ScintillaControl.Focus();
					luaController.ScintillaControl.GoTo.Line(line);//Scroll to show the current step line

					luaController.ScintillaControl.Markers.DeleteAll(0);
					luaController.ScintillaControl.Markers[0].Symbol = MarkerSymbol.ShortArrow;
					luaController.ScintillaControl.Markers[0].ForeColor = Color.Red;
					luaController.ScintillaControl.Markers[0].BackColor = Color.Yellow;
				}
			}
		}

		#region Get LuaFileName in the Current Path

		public string GetFileFullPath(string requireLuaName)
		{
			string luaFileNameByPath = Path.GetDirectoryName(LuaFileName);
			requireLuaName = Path.GetFileNameWithoutExtension(requireLuaName);
			luaFileNameByPath = luaFileNameByPath + @"\" + requireLuaName + ".lua";
			string luaFileNameBySystem = Application.StartupPath + @"\lua\" + requireLuaName + ".lua";
			string luaFileNameByNumLua = Application.StartupPath + @"\numlua\" + requireLuaName + ".lua";
			string luaFileNameBysys=Application.StartupPath + @"\lua\system\" + requireLuaName + ".lua";
			string luaFileNameByUser = Application.StartupPath + @"\lua\user\" + requireLuaName + ".lua";
			string luaFileNameByBacktest = Application.StartupPath + @"\lua\backtest\" + requireLuaName + ".lua";

			string fullFileName = string.Empty;

			if (File.Exists(luaFileNameByPath))
			{
				fullFileName = luaFileNameByPath;
			}

			if (File.Exists(luaFileNameBySystem))
			{
				fullFileName = luaFileNameBySystem;
			}

			if (File.Exists(luaFileNameByNumLua))
			{
				fullFileName = luaFileNameByNumLua;
			}

			if (File.Exists(luaFileNameBysys))
			{
				fullFileName = luaFileNameBysys;
			}

			if (File.Exists(luaFileNameByUser))
			{
				fullFileName = luaFileNameByUser;
			}

			if (File.Exists(luaFileNameByBacktest))
			{
				fullFileName = luaFileNameByBacktest;
			}

			return fullFileName;
		}

		#endregion

		#region Variables Binding
		/// <summary>
		/// Skipped when the script is empty. Each debugger command ("lv", then "cs") is issued just
		/// before its results are read from App.
		/// </summary>
		public void VarsBinding()
		{
			if (luaScript == string.Empty)
			{
				return;
			}

			App.ExecCommand("lv");
			BindLocalVars();

			App.ExecCommand("cs");
			Instance.myLuaDebugCallBack.dgvCallStack.DataSource = App.CallStackEntries;
			Instance.myLuaDebugCallBack.dgvCallStack.ClearSelection();

			// Only the top frame, index 0, drives navigation. An editor without a GUID gets a new
			// one here, which is then passed to the tabs opened or selected below.
			if (App.CallStackEntries != null && App.CallStackEntries.Length > 0)
			{
				LuaInterface.Debugger.CallStackEntry csEntries = App.CallStackEntries[0];
				LuaEditorControl luaController = (LuaEditorControl)Instance.tabControl.SelectedTab.Control;
				if (luaController.GUID == null || luaController.GUID == "")
				{
					luaController.GUID = Guid.NewGuid().ToString("N");
				}
				
				string filename = String.Empty;
				// Stripping "@" from the frame's source gives a file path. "chunk" or a path that
				// does not exist is treated as the main script and becomes null.
				filename = App.CallStackEntries[0].LuaDebug.source.ToString().Replace("@", "");//带有\
				if (filename == "chunk" || !File.Exists(filename))
				{
					filename = null;//如果打开主LuaFile
				}

				if (filename != null)
				{
					int mark = 0;//检查是否已存在tab页里
					// Tabs are matched by whether their title contains the file name, so a.lua
					// also matches a tab titled data.lua.
					foreach (Crownwood.DotNetMagic.Controls.TabPage t in Instance.tabControl.TabPages)
					{
						if (t.Title.Contains(Path.GetFileName(filename)))
						{//重复的文件提示不再打开
							mark = 1;
						}
					}

					if (mark == 0)
					{
						//加载require方式：非主lua
						if (filename.Contains(@"\lua\sysss\") || filename.Contains(@"\lua\system\") || filename.Contains(@"\lua\backtest\"))
						{
							Instance.OpenNewLuaFile(filename, true, luaController.GUID);
						}
						else
						{
							Instance.OpenNewLuaFile(filename, false, luaController.GUID);
						}
					}


					//设置焦点
					if (luaController.TabPage.Title.Contains(Path.GetFileName(filename)))
					{
						//本身在这个tabpage中，不需要转换焦点条
					}
					else
					{
						// The tab is looked up by the frame's FileName, not by the path derived
						// above.
						SelTabPage(csEntries.FileName.ToString(), luaController.GUID);
					}

					if (csEntries.Line != -1)
					{
						SetCurrentLine(csEntries.Line - 1 + StartLine, filename);
					}
					else
					{
						if (App.CallStackEntries.Length == 2)
						{
							SetCurrentLine(App.CallStackEntries[1].Line - 1 + StartLine, filename);
						}
						else
							SetCurrentLine(App.CallStackEntries[2].Line - 1 + StartLine, filename);
					}
				}
				else
				{
					if (csEntries.Line != -1)
					{
						if (csEntries.Line == 1)
						{
							if (App.CallStackEntries.Length == 2)
							{
								SetCurrentLine(App.CallStackEntries[1].Line - 1 + StartLine, filename);
							}
							else
							{
								if (!luaController.TabPage.Title.Contains(Path.GetFileName(Instance.DebugLuaFileName.ToString())))
								{
									SelTabPage(Instance.DebugLuaFileName.ToString(), luaController.GUID);
								}
								SetCurrentLine(App.CallStackEntries[0].Line - 1 + StartLine, filename);
							}
						}
						else
						{
							if (!luaController.TabPage.Title.Contains(Path.GetFileName(Instance.DebugLuaFileName.ToString())))
							{
								//设置焦点
								SelTabPage(Instance.DebugLuaFileName.ToString(), luaController.GUID);
							}
							SetCurrentLine(App.CallStackEntries[0].Line - 1 + StartLine, filename);
						}
					}
					else
					{
						// For a frame without a line, the second frame is used when there are at
						// least two frames; otherwise the marker is left where it is.
						if (App.CallStackEntries.Length >= 2)
						{
							SetCurrentLine(App.CallStackEntries[1].Line - 1 + StartLine, filename);
						}
					}
				}
			}
		}

		/// <summary>
		/// 获得给定文件名所在的tabpage首先调用,导致csEntries也会跟着变化
		/// </summary>        
		/// <param name="luaFileName"></param>
		/// <param name="guid"></param>
		public void SelTabPage(string luaFileName, string guid)
		{
			foreach (Crownwood.DotNetMagic.Controls.TabPage t in Instance.tabControl.TabPages)
			{
				if (t.Title.Contains(Path.GetFileName(luaFileName)))
				{
					t.Selected = true;
					(t.Control as LuaEditorControl).GUID = guid;
					(t.Control as LuaEditorControl).SetToolButtonEnabled();
                    
                    stopToolStripMenuItem.Enabled = true;
                    stepintoToolStripMenuItem.Enabled = true;
                    stepoutToolStripMenuItem.Enabled = true;
                    stepoverToolStripMenuItem.Enabled = true;
					break;
				}
			}
		}
		public void BindLocalVars()
		{
			// The tree needs at least two root items: locals are added under the first, and the
			// names under the second are copied before the refresh. After the locals are re-added,
			// each copied name is passed to GetValue2 again so it is shown with current values.
			luaTableCount = 0;

			#region 获取已经压入队列的lua table数据集，以便重新渲染
			List<string> testList = new List<string>();
			if (Instance.myLuaDebugLocalVars.tlvLocalVars.Items[1].Items.Count > 0)
			{
				for (int i = 0; i < Instance.myLuaDebugLocalVars.tlvLocalVars.Items[1].Items.Count; i++)
				{
					testList.Add(Instance.myLuaDebugLocalVars.tlvLocalVars.Items[1].Items[i].Text);
				}
			}

			#endregion
			Instance.myLuaDebugLocalVars.RefreshtlvLocalVars();
			foreach (LuaInterface.Debugger.LuaVar var in App.LuaVars)
			{
				// The type label comes from the .NET full type name; a null value passes an empty
				// name to ChangeLuaValueType.
				AddItem(var.Name, var.Value, ChangeLuaValueType(var.Value == null ? "" : var.Value.GetType().FullName), Instance.myLuaDebugLocalVars.tlvLocalVars.Items[0]);
			}

			#region  重新处理已经添加过的Luatable
			if (testList.Count > 0)
			{
				foreach (string s in testList)
				{
					Instance.GetValue2(s.ToString());
				}
			}
			#endregion
		}

		/// <summary>
		/// Starts the recursive add with an empty string as the last argument.
		/// </summary>
		internal void AddItem(string name, object value, string valueType, object parent)
		{
			RecursiveAddItem(name, value, valueType, parent, "");
		}

		/// <summary>
		/// For a table, each outer key becomes a column and the inner keys become the rows. A row
		/// is added for each inner key the first time any inner table has it; entries that are no
		/// table share the row named after the table. A string or number gives a single row of
		/// Key, 值 and 类型.
		/// </summary>
		private void getLuaTable(string name, object value, string valueType, object parent)
		{
			//存一份并送检外部控件进行渲染
			DataTable dt = new DataTable();
			// Key is the primary key, so Rows.Find can look up each row by the key text. For
			// t={a={x=1,y=2}, b={y=3}, c=5} the result has columns Key, a, b, c and rows x (a=1),
			// y (a=2, b=3) and t (c=5).
			DataColumn dcKeys = new DataColumn();
			dcKeys.ColumnName = "Key";
			dt.Columns.Add(dcKeys);
			dt.PrimaryKey = new DataColumn[] { dcKeys };
			if (valueType == "table")
			{
				//是luatable类型
				foreach (DictionaryEntry entry in (value as LuaTable))
				{
					//先生成列名
					DataColumn dcName = new DataColumn();
					dcName.ColumnName = entry.Key.ToString();
					dt.Columns.Add(dcName);

					// An entry that is no table goes into the row named after the table itself.
					if (!(entry.Value is LuaTable))
					{
						(dt.Rows.Find(name) ?? dt.Rows.Add(name))[entry.Key.ToString()] = entry.Value.ToString();
						continue;
					}
					foreach (DictionaryEntry kv in (entry.Value as LuaTable))
					{
						//赋值
						// Each inner key has its own row, found by key or added when first seen, so
						// inner tables of any length and order fill the right cells.
						(dt.Rows.Find(kv.Key.ToString()) ?? dt.Rows.Add(kv.Key.ToString()))[entry.Key.ToString()] = kv.Value.ToString();
					}
				}
			}
			else if (valueType=="string" || valueType=="number")
			{
				DataColumn dcValue = new DataColumn();
				dcValue.ColumnName = "值";
				dt.Columns.Add(dcValue);

				DataColumn dcValueType = new DataColumn();
				dcValueType.ColumnName = "类型";
				dt.Columns.Add(dcValueType);

				// A single row holds name, value and type. Any value type other than table, string
				// or number leaves a table with only the Key column and no rows.
				dt.Rows.Add(dt.NewRow());
				dt.Rows[0]["Key"] = name;
				dt.Rows[0]["值"] = value;
				dt.Rows[0]["类型"] = valueType;
			}

			// The grid's data source is replaced with a new table on every call.
			Instance.myLuaTable.dgvmyLuaTable.DataSource = dt;
		}
		#endregion

		#endregion
    }
}
