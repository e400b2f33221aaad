/*
 * Decodes window messages that carry debugger and engine events, and routes main-menu commands to
 * the editor control in the selected tab. The two WM_COPYDATA handlers read their payload in
 * different ways. Debugger in-events arrive as ANSI XML and are posted to the UI thread through
 * BeginInvoke. Publish events arrive as UTF-16 text and go to app.SMMsgHandler. Edit-menu clicks
 * send a command string to cmd, which switches on it for a Lua or XML editor, while debug-menu
 * clicks call the Lua editor directly through GetLuaEditorControl. The remaining handlers keep
 * menu items in step with toolbar buttons, and toggle, save and apply the visibility of each
 * toolbar.
 */
using log4net;
using StrategyStudio.Common;
using StrategyStudio.CustomControls;
using StrategyStudio.LuaMaker;
using DesignView.CustomControls;
using System;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.InteropServices;

namespace StrategyStudio.MainForms
{
    public partial class MainForm
    {
        /// <summary>
        /// Handles a debugger in-event carried by WM_COPYDATA as ANSI XML. The DTSMessageData nodes
        /// InEventID and EventDataType must be present, or this method throws. The work is then
        /// posted to the UI thread.
        /// </summary>
        void ProcessDebugVMLuaInEvent(ref MethodFormCppDll.COPYDATASTRUCT mystr)
        {
            // A cbData of zero means there is no payload, so the message is ignored rather than
            // parsed as empty XML.
            if (mystr.cbData > 0)
            {
                int strLen = mystr.cbData;
                // cbData is given to PtrToStringAnsi as a byte count. The UTF-16 handler below
                // halves it, but this one does not.
                String sMessage = Marshal.PtrToStringAnsi(mystr.lpData, strLen);
                // The XmlDocument is a field shared by every debugger message. RemoveAll drops the
                // previous message's nodes before the new text is loaded.
                m_doc4DebugLuaVMInEvent.RemoveAll();
                // Setting XmlResolver to null stops the parser from fetching external DTDs or
                // entities named in the message.
                m_doc4DebugLuaVMInEvent.XmlResolver = null;
                m_doc4DebugLuaVMInEvent.LoadXml(sMessage);
                // FirstChild is also dereferenced without a check, so an InEventID element with no
                // text throws NullReferenceException, just like a missing node.
                String sInEventID = m_doc4DebugLuaVMInEvent.SelectSingleNode("DTSMessageData").SelectSingleNode("InEventID").FirstChild.Value.ToString();
                String sData = String.Empty;
                // InEventData may be an empty element, in which case the data stays an empty
                // string.
                if (m_doc4DebugLuaVMInEvent.SelectSingleNode("DTSMessageData").SelectSingleNode("InEventData").FirstChild != null)
                {
                    sData = m_doc4DebugLuaVMInEvent.SelectSingleNode("DTSMessageData").SelectSingleNode("InEventData").FirstChild.Value.ToString();
                }
                // EventDataType is read the same way as InEventID, and an empty element throws
                // here too.
                String sDataType = m_doc4DebugLuaVMInEvent.SelectSingleNode("DTSMessageData").SelectSingleNode("EventDataType").FirstChild.Value.ToString();

                // Only the three extracted strings reach the UI thread. BeginInvoke returns at
                // once, so this handler ends before DtsMessageInEvent runs and the shared document
                // is free for the next message.
                DtsMessageInEventDelegate actionMessInEvent = new DtsMessageInEventDelegate(this.DtsMessageInEvent);
                MainForm.Instance.BeginInvoke(actionMessInEvent, sInEventID, sData, sDataType);
            }
        }

        /// <summary>
        /// Reads a UTF-16 payload; cbData is in bytes, so half of it is the character count.
        /// Marshal reads up to the first null, so a text shorter than cbData/2 is taken whole.
        /// </summary>
        void ProcessPublishEvent4SM(ref MethodFormCppDll.COPYDATASTRUCT mystr)
        {
            if (mystr.cbData > 0)
            {
                int strLen = mystr.cbData;
                String sMessage = Marshal.PtrToStringUni(mystr.lpData);
                // For example, with cbData 10 and a buffer that reads as "abcdefg" up to its null,
                // Math.Min(5, 7) keeps "abcde". If the buffer reads as "ab", Math.Min(5, 2) keeps
                // all of it.
                sMessage = sMessage.Substring(0, Math.Min(strLen / 2, sMessage.Length));
                // When app is null, the message is read and then dropped with no log entry.
                if (app != null)
                {
                    app.SMMsgHandler.ProcessSMMessage(sMessage);
                }
            }
        }

        /// <summary>
        /// Each debug menu item calls the matching handler on the active Lua editor. When the
        /// selected tab holds another control, or no tab is selected, the click does nothing.
        /// </summary>
        private void runToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (GetLuaEditorControl() != null)
                GetLuaEditorControl().run_Click(sender, e);
        }

        private void stopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (GetLuaEditorControl() != null)
                GetLuaEditorControl().stop_Click(sender, e);
        }

        private void stepintoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (GetLuaEditorControl() != null)
                GetLuaEditorControl().stepinto_Click(sender, e);
        }

        private void stepoverToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (GetLuaEditorControl() != null)
                GetLuaEditorControl().stepover_Click(sender, e);
        }

        private void stepoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (GetLuaEditorControl() != null)
                GetLuaEditorControl().stepout_Click(sender, e);
        }

        /// <summary>
        /// 获得当前lua编辑控件.
        /// </summary>
        /// <returns></returns>
        public LuaEditorControl GetLuaEditorControl()
        {
            // Returns the active tab's Lua editor, or null when no tab is selected or the tab
            // holds another control.
            if (this.tabControl.SelectedTab == null)
            {
                return null;
            }
            else
            {
                // The as cast gives null for any control that is not a LuaEditorControl, and that
                // null becomes the return value below.
                object luaEditor = this.tabControl.SelectedTab.Control as LuaEditorControl;
                if (luaEditor != null)
                {
                    return luaEditor as LuaEditorControl;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Each edit menu item passes a fixed string that cmd matches against its case labels. A
        /// string that no case matches makes the click a no-op.
        /// </summary>
        private void UnDoMenuItem_Click(object sender, EventArgs e)
        {
            cmd("tsmiUndo_Click");
        }

        private void RedoMenuItem_Click(object sender, EventArgs e)
        {
            cmd("tsmiRedo_Click");
        }

        private void CutMenuItem_Click(object sender, EventArgs e)
        {
            cmd("tsmiCut_Click");
        }

        private void CopyMenuItem_Click(object sender, EventArgs e)
        {
            cmd("tsmiCopy_Click");
        }

        private void PasteMenuItem_Click(object sender, EventArgs e)
        {
            cmd("tsmiPaste_Click");
        }

        private void FindMenuItem_Click(object sender, EventArgs e)
        {
            cmd("tsmiFind_Click");
        }

        private void DelMenuItem_Click(object sender, EventArgs e)
        {
            cmd("btnDelete_Click");
        }

        private void ReplaceMenuItem_Click(object sender, EventArgs e)
        {
            cmd("tsmiReplace_Click");
        }

        private void GotoLineMenuItem_Click(object sender, EventArgs e)
        {
            cmd("btnGoToLine_Click");
        }

        private void SelectAllMenuItem_Click(object sender, EventArgs e)
        {
            cmd("btnSelectAll_Click");
        }

        /// <summary>
        /// These EnabledChanged handlers copy a toolbar button's Enabled state to its menu item.
        /// Code that enables or disables the button therefore updates the menu as well.
        /// </summary>
        private void submitStrategyToolButton_EnabledChanged(object sender, EventArgs e)
        {
            this.submitMenuItem.Enabled = submitStrategyToolButton.Enabled;
        }

        private void UpgradeStrategyToolButton_EnabledChanged(object sender, EventArgs e)
        {
            this.upgradeMenuItem.Enabled = UpgradeStrategyToolButton.Enabled;
        }

        private void backTestStripButton_EnabledChanged(object sender, EventArgs e)
        {
            this.backtestMenuItem.Enabled = backTestStripButton.Enabled;
        }

        private void LocalRunToolButton_EnabledChanged(object sender, EventArgs e)
        {
            this.localrunMenuItem.Enabled = LocalRunToolButton.Enabled;
        }

        /// <summary>
        /// 此方法处理 IDE 菜单命令.
        /// </summary>
        /// <param name="cmdname"></param>
        private void cmd(string cmdname)
        {
            // A menu command with no open tab does nothing.
            if (MainForm.Instance.tabControl.SelectedTab == null)
            {
                return;
            }
            // The Lua and XML editors are tested in two separate if blocks. A control that is
            // neither falls through both, and the command is ignored.
            object objType = MainForm.Instance.tabControl.SelectedTab.Control;

            //如果检测工作区是 lua 代码区，则 ---》
            if (objType is LuaEditorControl)
            {
                //获得当前 lua 代码编辑框
                LuaEditorControl control = objType as LuaEditorControl;

                //分析命令字符串，并调用响应方法
                switch (cmdname)
                {
                    case "tsmiUndo_Click":
                        control.OnUndo();
                        break;
                    case "tsmiRedo_Click":
                        control.OnRedo();
                        break;
                    case "tsmiCut_Click":
                        // Editor click handlers are called as plain methods here, with null for
                        // both the sender and the event args.
                        control.tsmiCut_Click(null, null);
                        break;
                    case "tsmiCopy_Click":
                        control.tsmiCopy_Click(null, null);
                        break;
                    // Select-all maps to tsbtnSelectAll_Lua_Click on the Lua editor but to
                    // tsmiSelectAll_Click on the XML editor. The command name is shared, but the
                    // target handlers differ.
                    case "btnSelectAll_Click":
                        control.tsbtnSelectAll_Lua_Click(null, null);
                        break;
                    case "tsmiPaste_Click":
                        control.tsmiPaste_Click(null, null);
                        break;
                    case "tsmiFind_Click":
                        control.tsmiFind_Click(null, null);
                        break;
                    case "tsmiReplace_Click":
                        control.tsmiReplace_Click(null, null);
                        break;
                    case "btnGoToLine_Click":
                        control.btnGoToLine_Click(null, null);
                        break;
                    case "btnDelete_Click":
                        control.btnDelete_Click(null, null);
                        break;
                }
            }

            //如果检测工作区是 DesginTab 属性编辑区，则 ---》
            if (objType is XmlEditorControl)
            {
                //获得当前 xml 代码编辑框
                XmlEditorControl control = objType as XmlEditorControl;

                //分析命令字符串，并调用响应方法
                switch (cmdname)
                {
                    case "tsmiUndo_Click":
                        control.OnUndo();
                        break;
                    case "tsmiRedo_Click":
                        control.OnRedo();
                        break;
                    case "tsmiCut_Click":
                        control.tsmiCut_Click(null, null);
                        break;
                    case "tsmiCopy_Click":
                        control.tsmiCopy_Click(null, null);
                        break;
                    case "tsmiPaste_Click":
                        control.tsmiPaste_Click(null, null);
                        break;
                    case "btnSelectAll_Click":
                        control.tsmiSelectAll_Click(null, null);
                        break;
                    case "tsmiFind_Click":
                        control.tsmiFind_Click(null, null);
                        break;
                    case "tsmiReplace_Click":
                        control.tsmiReplace_Click(null, null);
                        break;
                    case "btnGoToLine_Click":
                        control.btnGoToLine_Click(null, null);
                        break;
                    case "btnDelete_Click":
                        control.btnDelete_Click(null, null);
                        break;
                }
            }
        }

        /// <summary>
        /// 关闭主窗口
        /// </summary>
        private void QuitMenuItem_Click(object sender, EventArgs e)
        {
            // Close raises the form's closing events, and a handler of those events can still
            // cancel the close.
            this.Close();
        }

        /// <summary>
        /// 隐藏显示文件工具栏
        /// </summary>
        private void subFileSetMenuItem_Click(object sender, EventArgs e)
        {
            // The new check state is saved through SetMenuItemVisible as "1" or "0" before it is
            // applied to the main toolbar and the current editor's toolbar.
            this.subFileSetMenuItem.Checked = !this.subFileSetMenuItem.Checked;

            SetMenuItemVisible("FileSet", this.subFileSetMenuItem.Checked ? "1" : "0");
            SetFileSetToolBarVisible(this.subFileSetMenuItem.Checked);
            // With no open tab there is no editor toolbar to update.
            object objType = MainForm.Instance.tabControl.SelectedTab != null ? MainForm.Instance.tabControl.SelectedTab.Control : null;

            if (objType is LuaEditorControl)
            {
                LuaEditorControl luaEditor = objType as LuaEditorControl;
                luaEditor.SetFileSetToolBarVisible(this.subFileSetMenuItem.Checked);
            }

            if (objType is XmlEditorControl)
            {
                XmlEditorControl xmlEditor = objType as XmlEditorControl;
                xmlEditor.SetFileSetToolBarVisible(this.subFileSetMenuItem.Checked);
            }

            SetToolStripVisible();
        }

        /// <summary>
        /// 隐藏显示编辑工具栏
        /// </summary>
        private void subEditSetMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike the file toolbar, this toggle has no main-form toolbar call. Only the current
            // editor's edit toolbar is shown or hidden before SetToolStripVisible runs.
            this.subEditSetMenuItem.Checked = !this.subEditSetMenuItem.Checked;

            SetMenuItemVisible("EditSet", this.subEditSetMenuItem.Checked ? "1" : "0");
            object objType = MainForm.Instance.tabControl.SelectedTab != null ? MainForm.Instance.tabControl.SelectedTab.Control : null;

            if (objType is LuaEditorControl)
            {
                LuaEditorControl luaEditor = objType as LuaEditorControl;
                luaEditor.SetEditSetToolBarVisible(this.subEditSetMenuItem.Checked);
            }

            if (objType is XmlEditorControl)
            {
                XmlEditorControl xmlEditor = objType as XmlEditorControl;
                xmlEditor.SetEditSetToolBarVisible(this.subEditSetMenuItem.Checked);
            }

            SetToolStripVisible();
        }

        /// <summary>
        /// 隐藏显示操作工具栏
        /// </summary>
        private void subOperateSetMenuItem_Click(object sender, EventArgs e)
        {
            // The operate toolbar is set only on the main form, so no editor control is looked up
            // for this toggle.
            this.subOperateSetMenuItem.Checked = !this.subOperateSetMenuItem.Checked;

            SetMenuItemVisible("OperateSet", this.subOperateSetMenuItem.Checked ? "1" : "0");

            SetOperateSetToolBarVisible(this.subOperateSetMenuItem.Checked);

            SetToolStripVisible();
        }

        /// <summary>
        /// 隐藏显示调试工具栏
        /// </summary>
        private void subDebugSetMenuItem_Click(object sender, EventArgs e)
        {
            this.subDebugSetMenuItem.Checked = !this.subDebugSetMenuItem.Checked;

            // The saved key "DebugSet" is separate from "FileSet", "EditSet" and "OperateSet", so
            // each toolbar's state is stored on its own.
            SetMenuItemVisible("DebugSet", this.subDebugSetMenuItem.Checked ? "1" : "0");

            // Only the Lua editor has a debug toolbar, so the XML editor is not touched.
            object objType = MainForm.Instance.tabControl.SelectedTab != null ? MainForm.Instance.tabControl.SelectedTab.Control : null;

            if (objType is LuaEditorControl)
            {
                LuaEditorControl luaEditor = objType as LuaEditorControl;
                luaEditor.SetDebugSetToolBarVisible(this.subDebugSetMenuItem.Checked);
            }

            // As in the other three toggles, SetToolStripVisible is called last, after the
            // individual toolbar has been updated.
            SetToolStripVisible();
        }
    }
}
