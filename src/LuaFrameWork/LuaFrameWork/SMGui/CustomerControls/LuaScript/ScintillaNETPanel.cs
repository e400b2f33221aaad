/*
 * Builds a Lua code editor around a Scintilla control and lets a host's menu and toolbar buttons
 * drive it. The constructor sets up margins and reads the tab style from Syns\lua.xml. Language
 * settings, autocomplete and most event wiring wait until the handle exists. The host passes a
 * menu to SetMenuButton, or a button list through ToolStripButtonList followed by
 * SetToolButtonEvent, and both routes call the same private click handlers. SetToolButtonEnabled
 * refreshes paste, undo and redo state after selection changes, undo, redo, text replacement and
 * the clipboard message.
 */
using ScintillaNet;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using FarsiLibrary.Win;

namespace LuaFrameWork.SMGui.CustomerControls.LuaScript
{
    /// <summary>
    /// Lua editor built on ScintillaNET. It also drives the undo, clipboard, find, indent and
    /// bookmark commands on toolbar buttons and menu items supplied by its host.
    /// </summary>
    public class ScintillaNETPanel : System.Windows.Forms.UserControl
    {
        private IContainer components;

        /// <summary>
        /// "tab" keeps Scintilla's own Tab key handling. "space" makes Tab insert four spaces on
        /// each selected line. The value can be set from the TabStyle element of Syns\lua.xml.
        /// </summary>
        private string m_tabType = "tab";

        /// <summary>
        /// 使用Tab（默认方式）或者空格缩进
        /// </summary>
        public string TabType
        {
            // No check is made on the value. Any string other than exactly "space", including
            // "Space", leaves Tab to Scintilla.
            set { m_tabType = value; }
            get { return m_tabType; }
        }
        private object fileLock = new object();
        /// <summary>
        /// The dialogs are made once per panel and reused, so each call to ReadFileToText or
        /// SaveTextToFile sets their filter and options again.
        /// </summary>
        private OpenFileDialog ofd = new OpenFileDialog();
        private SaveFileDialog sfd = new SaveFileDialog();
        /// <summary>
        /// This public field is assigned once in the constructor, and every handler in the class
        /// works through it.
        /// </summary>
        public Scintilla ScintillaControl;
        /// <summary>
        /// scintilla_CharAdded lowercases the typed character before looking it up, so upper-case
        /// letters also open completion but digits and punctuation do not.
        /// </summary>
        private const string charList = "_abcdefghijklmnopqrstuvwxyz";
        /// <summary>
        /// 编辑动态添加菜单时用到的数据类型
        /// </summary>
        private List<ToolStripButton> toolStripButtonList = new List<ToolStripButton>();

        /// <summary>
        /// HandleCreated is subscribed before the panel has a handle, so
        /// ScintillaNETPanel_HandleCreated runs when the panel is first shown or its handle is
        /// forced.
        /// </summary>
        public ScintillaNETPanel()
        {
            InitializeComponent();
            this.HandleCreated += new EventHandler(ScintillaNETPanel_HandleCreated);
            
            // Scintilla is given a configuration file name taken from this class's name, so a
            // subclass gets a file of its own.
            ScintillaControl = new Scintilla(this.GetType().Name+".xml");
            this.Controls.Add(this.ScintillaControl);
            this.ScintillaControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // Filling and bringing the editor to the front puts it over the whole panel and above
            // any other child control.
            this.ScintillaControl.BringToFront();


            // Margins 0 and 2 get a width of 0 and are hidden, so only the 65-pixel line-number
            // margin shows.
            ScintillaControl.Margins.Margin0.Width = 0;
            ScintillaControl.Margins.Margin0.Type = MarginType.Symbol;
            ScintillaControl.Margins.Margin1.Width =65;
            ScintillaControl.Margins.Margin1.Type = MarginType.Number;
            ScintillaControl.Margins.Margin2.Width = 0;
            // The fold margin takes the editor's background colour so it does not stand out.
            ScintillaControl.Margins.FoldMarginColor = ScintillaControl.BackColor;
            ScintillaControl.IsBraceMatching = true;

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, DTDs and external references named in the file are not fetched
            // while it loads.
            xmlDoc.XmlResolver = null;
            // Loading is done in the constructor. A missing or malformed Syns\lua.xml throws here
            // and the panel is not created.
            xmlDoc.Load(Application.StartupPath+"\\Syns\\lua.xml");
            // The path is relative to the document, so it matches TabStyle elements directly under
            // a root Language element. If there is none, TabType keeps "tab".
            XmlNodeList xnl = xmlDoc.SelectNodes("Language/TabStyle");
            if (xnl.Count > 0)
            {
                // Only the first TabStyle counts. It must carry a Type attribute, because a
                // missing attribute gives null and reading Value then throws.
                TabType = xnl[0].Attributes["Type"].Value;
            }
            ScintillaControl.KeyDown += new KeyEventHandler(ScintillaControl_KeyDown);
        }

        void ScintillaControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Shift+Tab outdents every selected line by 4 whatever TabType is set to. Plain Tab is
            // only taken over in "space" mode, and Scintilla handles it otherwise.
            if (!e.Alt && e.KeyCode == Keys.Tab)
            {
                // The sender is ScintillaControl, the only control subscribed here, so scintilla
                // and ScintillaControl are the same object.
                Scintilla scintilla = sender as Scintilla;
                if (e.Shift)
                {
                    // With no selection the first and last lines are both the caret line, so one
                    // line is changed.
                    int begin = ScintillaControl.Selection.Range.StartingLine.Number;
                    int end = ScintillaControl.Selection.Range.EndingLine.Number;
                    for (int i = begin; i <= end; i++)
                    {
                        int currentIndent = ScintillaControl.NativeInterface.GetLineIndentation(i);
                        // Example: a line indented 6 columns becomes 2.
                        ScintillaControl.NativeInterface.SetLineIndentation(i, currentIndent - 4);
                    }
                    // Marking the key handled stops Scintilla's own Shift+Tab from running as
                    // well.
                    e.Handled = true;
                }
                else
                {
                    // The comparison is exact and case-sensitive.
                    if (m_tabType == "space")
                    {
                        int begin = ScintillaControl.Selection.Range.StartingLine.Number;
                        int end = ScintillaControl.Selection.Range.EndingLine.Number;
                        for (int i = begin; i <= end; i++)
                        {
                            // Four spaces go at the start of each line, not at the caret, so a
                            // selection is indented as a block.
                            scintilla.InsertText(ScintillaControl.Lines[i].StartPosition, "    ");
                        }
                        // Handled stops Scintilla from inserting its own tab after the spaces.
                        e.Handled = true;
                    }
                }
            }
        }
        /// <summary>
        /// Starts as true. It must be set to false before the handle is created, or the
        /// title-marking TextChanged handler is never hooked.
        /// </summary>
        private Boolean _notInSmFlag = true;

        /// <summary>
        /// ScintillaNETPanel_HandleCreated reads this only once. Changing it afterwards neither
        /// adds nor removes the TextChanged handler.
        /// </summary>
        public bool NotInSmFlag
        {
            get { return _notInSmFlag; }
            set { _notInSmFlag = value; }
        }
        
        #region 控件加载时做的事情

        /// <summary>
        /// The language setup and event wiring wait for the handle because the configuration path
        /// and language are applied to the live control.
        /// </summary>
        void ScintillaNETPanel_HandleCreated(object sender, EventArgs e)
        {
            // This path is in the CodeEditor folder, not in the Syns folder read by the
            // constructor. It is assigned before Language, which is set on the next line.
            this.ScintillaControl.ConfigurationManager.CustomLocation = Application.StartupPath + "\\CodeEditor\\lua.xml";
            this.ScintillaControl.ConfigurationManager.Language = "lua";
            // These options apply both to the list opened while typing and to the one opened by
            // Alt+Right.
            ScintillaControl.AutoComplete.AutoHide = true;
            ScintillaControl.AutoComplete.CancelAtStart = true;
            ScintillaControl.AutoComplete.AutomaticLengthEntered = true;
            ScintillaControl.AutoComplete.DropRestOfWord = true;
            ScintillaControl.AutoComplete.IsCaseSensitive = false;
            ScintillaControl.AutoComplete.SingleLineAccept = true;
            this.ScintillaControl.CharAdded += new EventHandler<CharAddedEventArgs>(scintilla_CharAdded);
            // The sort runs before the placeholder goes in and before underscore entries move, so
            // neither is sorted again afterwards.
            this.ScintillaControl.AutoComplete.List.Sort();
            this.ScintillaControl.PreviewKeyDown += new PreviewKeyDownEventHandler(ScintillaControl_PreviewKeyDown);

            // Example: if the sorted list is _G, abc, print, it ends as ###, abc, print, _G.
            List<string> autoList = new List<string>();
            // The placeholder is put first and entries that start with an underscore are moved to
            // the end, so ordinary names appear first in the list.
            ScintillaControl.AutoComplete.List.Insert(0, "###");
            foreach (string ss in ScintillaControl.AutoComplete.List)
            {
                if (ss.StartsWith("_"))
                {
                    autoList.Add(ss);
                }
            }
            // Removing happens in a loop of its own because changing a List inside a foreach over
            // it throws. Each Remove takes the first match, so duplicated entries are removed and
            // added back as many times as they occur.
            foreach (string ss in autoList)
            {
                ScintillaControl.AutoComplete.List.Remove(ss);
            }
            foreach (string ss in autoList)
            {
                ScintillaControl.AutoComplete.List.Add(ss);
            }
            // Buttons handed in before the handle existed get their paste, undo and redo state
            // here.
            this.SetPasteButtonEnable();
            this.SetToolButtonEnabled();
            // Moving the caret or selection refreshes the paste, undo and redo buttons.
            this.ScintillaControl.SelectionChanged += new EventHandler(codeEditorControlCode_SelectionChange);

            if (!_notInSmFlag)
            {
                this.ScintillaControl.TextChanged += new EventHandler<EventArgs>(scintillaNetControl1_TextChanged);
            }

        }

        /// <summary>
        /// Alt+Right opens the completion list on demand.
        /// </summary>
        void ScintillaControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // PreviewKeyDown comes before KeyDown, so this also works while the editor has focus.
            if (e.Alt && e.KeyCode == Keys.Right)
            {
                Scintilla scintilla = sender as Scintilla;
                scintilla.AutoComplete.Show();
            }
        }
        /// <summary>
        /// 读取文件到控件中
        /// </summary>
        /// <param name="type"></param>
        public void ReadFileToText(string type)
        {
            // Example: type "lua" gives "lua Files(*.lua)|*.lua|All Files(*.*)|*.*". FilterIndex
            // is 1-based, so 1 picks the lua entry.
            ofd.Filter = type + " Files(*." + type + ")|*." + type + "|All Files(*.*)|*.*";
            ofd.FilterIndex = 1;
            // A typed name of a file that does not exist is accepted and passed to InPutLua.
            ofd.CheckFileExists = false;
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            ofd.RestoreDirectory = true;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // File reading is left to LuaManager, and the returned text replaces the buffer
                // and clears undo.
                string str = LuaFrameWork.LuaManager.GetInstance().InPutLua(ofd.FileName);
                this.CodeText = str;
            }
        }
        /// <summary>
        /// 保存文件到文件中
        /// </summary>
        /// <param name="type"></param>
        public void SaveTextToFile(string type)
        {
            sfd.Filter = type + " Files(*." + type + ")|*." + type + "|All Files(*.*)|*.*";
            sfd.FilterIndex = 1;
            sfd.CheckFileExists = false;
            sfd.RestoreDirectory = true;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // Saving neither clears IsModify_Flag nor removes a "*" from the tab title.
                LuaFrameWork.LuaManager.GetInstance().OutPutLua(sfd.FileName, this.ScintillaControl.Text);
            }
        }
        #endregion

        #region 编辑时的智能提示
        /// <summary>
        /// 智能提示
        /// </summary>

        private void scintilla_CharAdded(object sender, CharAddedEventArgs e)
        {
            Scintilla scintilla = sender as Scintilla;

            // Completion only opens after letters or underscores. If nothing beyond the first
            // entry matches, the list is closed again so it does not stay open on "###".
            if (charList.IndexOf(e.Ch.ToString().ToLower()) != -1)
            {
                scintilla.AutoComplete.Show();
                // Index 0 is the "###" placeholder inserted at handle creation, so any index below
                // 1 means no real name is selected.
                if (scintilla.AutoComplete.SelectedIndex < 1)
                {
                    scintilla.AutoComplete.Cancel();
                }
            }
        }
        #endregion

        #region 设置编辑器的冒泡事件
        /// <summary>
        /// Nothing in this class sets this to true. Only the host does, through IsModify_Flag.
        /// </summary>
        bool _isModify_Flag = false;
        /// <summary>
        /// 设置编辑器的冒泡操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scintillaNetControl1_TextChanged(object sender, EventArgs e)
        {
            // Both this flag and NotInSmFlag being false are needed. A "*" is added to the parent
            // tab title once and is never added twice.
            if (_isModify_Flag)
            {
                // If the direct parent is not an FATabStripItem, the change is ignored.
                FATabStripItem fs = this.Parent as FATabStripItem;
                if (fs != null)
                {
                    // Example: "main.lua" becomes "main.lua*", and later changes see the trailing
                    // "*" and leave the title alone.
                    if (!fs.Title.EndsWith("*"))
                    {
                        fs.Title = fs.Title + "*";
                    }
                }
            }
        }
        /// <summary>
        /// 设置编辑器是否是被修改过的。有个*表示被修改过了
        /// </summary>
        public Boolean IsModify_Flag
        {
            // Setting this back to false stops further marking but does not remove a "*" already
            // in the title.
            get { return _isModify_Flag; }
            set { _isModify_Flag = value; }
        }
        #endregion

        #region 设置panel的菜单事件
        private void codeEditorControlCode_SelectionChange(object sendar, EventArgs e)
        {
            this.SetToolButtonEnabled();
        }

        /// <summary>
        /// 为选中的ToolStripMenuItem添加菜单
        /// </summary>
        /// <param name="tsmiParent"></param>
        public void SetMenuButton(ToolStripMenuItem tsmiParent)
        {
            // Items are matched by exact Name, and unmatched items are left as they are. Handlers
            // are added without removing earlier ones, so calling this twice makes each click run
            // twice. Enabled is set only here, because SetToolButtonEnabled covers only the button
            // list.
            foreach (ToolStripItem t in tsmiParent.DropDownItems)
            {
                switch (t.Name)
                {
                    case "tsmiUndo":
                        t.Enabled = ScintillaControl.UndoRedo.CanUndo;
                        t.Click += this.tsbtnUndo_Click;
                        break;
                    case "tsmiRedo":
                        t.Enabled = ScintillaControl.UndoRedo.CanRedo;
                        t.Click += this.tsbtnRedo_Click;
                        break;
                    case "tsmiCut":
                        t.Enabled = true;
                        t.Click += this.tsbtnCut_Click;
                        break;
                    case "tsmiCopy":
                        t.Enabled = true;
                        t.Click += this.tsbtnCopy_Click;
                        break;
                    case "tsmiPaste":
                        t.Enabled = ScintillaControl.Clipboard.CanPaste;
                        t.Click += this.tsbtnPaste_Click;
                        break;
                    case "tsmiSelectAll":
                        t.Click += this.tsbtnSelectAll_Click;
                        break;
                    case "tsmiFind":
                        t.Click += this.tsbtnFind_Click;
                        break;
                    // The spelling "Fine" is matched as it stands and must match the names of the
                    // host's menu items.
                    case "tsmiFineNext":
                        t.Click += this.tsbtnFindNext_Click;
                        break;
                    case "tsmiReplace":
                        t.Click += this.tsbtnReplace_Click;
                        break;
                    case "tsmiToLine":
                        t.Click += this.tsbtnToLine_Click;
                        break;
                    case "tsmiEscape":
                        t.Click += this.tsbtnEscape_Click;
                        break;
                    case "tsmiIndentAndOutdent":
                        // An item with this name must be a ToolStripMenuItem, otherwise the cast
                        // gives null and reading DropDownItems throws.
                        foreach (ToolStripItem item in (t as ToolStripMenuItem).DropDownItems)
                        {
                            switch (item.Name)
                            {
                                case "tsmiOutdent":
                                    item.Click += new EventHandler(tsbtnOutdent_Click);
                                    break;
                                case "tsmiIndent":
                                    item.Click += new EventHandler(tsbtnIndent_Click);
                                    break;
                            }
                        }
                        break;
                    case "tsmiMark":
                        foreach (ToolStripItem item in (t as ToolStripMenuItem).DropDownItems)
                        {
                            switch (item.Name)
                            {
                                case "tsmiPreMark":
                                    item.Click += new EventHandler(tsbtnPreMark_Click);
                                    break;
                                case "tsmiNextMark":
                                    item.Click += new EventHandler(tsbtnNextMark_Click);
                                    break;
                                case "tsmiDeleteAddMark":
                                    item.Click += new EventHandler(tsbtnDeleteAddMark);
                                    break;
                            }
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// This does the same as Shift+Tab and does not depend on TabType.
        /// </summary>
        private void tsbtnOutdent_Click(object sender, EventArgs e)
        {
            int begin = ScintillaControl.Selection.Range.StartingLine.Number;
            int end = ScintillaControl.Selection.Range.EndingLine.Number;
            for (int i = begin; i <= end; i++)
            {
                int currentIndent = ScintillaControl.NativeInterface.GetLineIndentation(i);
                // Indentation is always changed by 4 columns, whatever the tab width.
                ScintillaControl.NativeInterface.SetLineIndentation(i, currentIndent - 4);
            }
        }
        /// <summary>
        /// Indentation goes through Scintilla, so the added columns are written as tabs or spaces
        /// according to Scintilla's own setting, unlike Tab in "space" mode, which inserts literal
        /// spaces.
        /// </summary>
        private void tsbtnIndent_Click(object sender, EventArgs e)
        {
            int begin = ScintillaControl.Selection.Range.StartingLine.Number;
            int end = ScintillaControl.Selection.Range.EndingLine.Number;
            for (int i = begin; i <= end; i++)
            {
                int currentIndent = ScintillaControl.NativeInterface.GetLineIndentation(i);
                ScintillaControl.NativeInterface.SetLineIndentation(i, currentIndent + 4);
            }
        }
        private void tsbtnPreMark_Click(object sender, EventArgs e)
        {
            // Searches from the current line. The search runs again to read the line number.
            if (ScintillaControl.Markers.FindPreviousMarker() != null)
            {
                // The line's Number goes straight to GoTo.Line. If no marker is found, the caret
                // stays where it is.
                int number = ScintillaControl.Markers.FindPreviousMarker().Number;
                ScintillaControl.GoTo.Line(number);
            }
        }
        private void tsbtnNextMark_Click(object sender, EventArgs e)
        {
            if (ScintillaControl.Markers.FindNextMarker() != null)
            {
                int number = ScintillaControl.Markers.FindNextMarker().Number;
                ScintillaControl.GoTo.Line(number);
            }
        }


        /// <summary>
        /// Public entry point with the same effect as DeleteAddMark.
        /// </summary>
        public void DelegateDeleteAddMark()
        {
            DeleteAddMark();
        }

        /// <summary>
        /// Toggles marker 1 on the current line. The mask is read from the first selected line, but
        /// the marker is added or removed on the caret line.
        /// </summary>
        public void DeleteAddMark()
        {
            int startIndex = ScintillaControl.Selection.Range.StartingLine.Number;//行数
            // The mask holds every marker on the line, not only marker 1. Example: mask 0 adds
            // marker 1, and any nonzero mask, even one from another marker, leads to
            // DeleteMarker(1).
            int thisMaker = ScintillaControl.Markers.GetMarkerMask(startIndex);
            if (thisMaker == 0)
            {
                ScintillaControl.Lines.Current.AddMarker(1);
            }
            else
            {
                ScintillaControl.Lines.Current.DeleteMarker(1);
            }
        }

        private delegate void CodeEditorDelegate();


        /// <summary>
        /// Shared by the tsmiDeleteAddMark menu item and the tsbtnAddOrDeleteMark button.
        /// </summary>
        private void tsbtnDeleteAddMark(object sender, EventArgs e)
        {
            DeleteAddMark();
        }

        /// <summary>
        /// 编辑动态添加菜单时用到的数据
        /// </summary>

        public List<ToolStripButton> ToolStripButtonList
        {
            // Assigning a list does not hook any events. SetToolButtonEvent must be called
            // afterwards, and buttons from the old list keep whatever handlers they had.
            set { toolStripButtonList = value; }
            get { return toolStripButtonList; }
        }
        #endregion

        #region 为工具栏添加菜单事件
        /// <summary>
        /// 为toolStripButtonList添加菜单事件
        /// </summary>
        public void SetToolButtonEvent()
        {
            foreach (ToolStripButton TSB in this.toolStripButtonList)
            {
                EventHandler eh = TSB.Tag as EventHandler;//Tag属性只是用来存储eventhandler
                if (eh != null)
                {
                    // The handler stored by an earlier call is removed first, so calling
                    // SetToolButtonEvent again does not stack handlers.
                    TSB.Click -= eh;
                }
                // This is reset so a button whose name matches no case gets no new handler.
                eh = null;
                switch (TSB.Name)
                {
                    case "tsbtnCut":
                        eh = new EventHandler(tsbtnCut_Click);
                        break;
                    case "tsbtnCopy":
                        eh = new EventHandler(tsbtnCopy_Click);
                        break;
                    case "tsbtnPaste":
                        eh = new EventHandler(tsbtnPaste_Click);
                        break;
                    case "tsbtnUndo":
                        eh = new EventHandler(tsbtnUndo_Click);
                        break;
                    case "tsbtnRedo":
                        eh = new EventHandler(tsbtnRedo_Click);
                        break;
                    case "tsbtnSelectAll":
                        eh = new EventHandler(tsbtnSelectAll_Click);
                        break;
                    case "tsbtnFind":
                        eh = new EventHandler(tsbtnFind_Click);
                        break;
                    // Names are matched as they stand, case included. This one reads "Fine",
                    // "tsbtnOutDent" has a capital D, and the mark button is
                    // "tsbtnAddOrDeleteMark", unlike the menu's "tsmiDeleteAddMark".
                    case "tsbtnFineNext":
                        eh = new EventHandler(tsbtnFindNext_Click);
                        break;
                    case "tsbtnReplace":
                        eh = new EventHandler(tsbtnReplace_Click);
                        break;
                    case "tsbtnToLine":
                        eh = new EventHandler(tsbtnToLine_Click);
                        break;
                    case "tsbtnEscape":
                        eh = new EventHandler(tsbtnEscape_Click);
                        break;
                    case "tsbtnOutDent":
                        eh = new EventHandler(tsbtnOutdent_Click);
                        break;
                    case "tsbtnIndent":
                        eh = new EventHandler(tsbtnIndent_Click);
                        break;
                    case "tsbtnAddOrDeleteMark":
                        eh = new EventHandler(tsbtnDeleteAddMark);
                        break;
                    case "tsbtnPreMark":
                        eh = new EventHandler(tsbtnPreMark_Click);
                        break;
                    case "tsbtnNextMark":
                        eh = new EventHandler(tsbtnNextMark_Click);
                        break;
                }
                if (eh != null)
                {
                    TSB.Click += eh;
                    // Tag is overwritten with the delegate so the next call can unhook exactly
                    // this instance.
                    TSB.Tag = eh;
                }
            }
            // Newly hooked buttons get their current paste, undo and redo state.
            this.SetToolButtonEnabled();
        }

        /// <summary>
        /// Only paste, undo and redo depend on editor state. Other buttons keep their current
        /// Enabled value.
        /// </summary>
        public void SetToolButtonEnabled()
        {
            // Only buttons in toolStripButtonList are touched, not the menu items from
            // SetMenuButton.
            foreach (ToolStripButton TSB in this.toolStripButtonList)
            {
                switch (TSB.Name)
                {
                    case "tsbtnCut":
                        // Cut and Copy stay enabled even when nothing is selected.
                        TSB.Enabled = true;
                        break;
                    case "tsbtnCopy":
                        TSB.Enabled = true;
                        break;
                    case "tsbtnPaste":
                        TSB.Enabled = ScintillaControl.Clipboard.CanPaste;
                        break;
                    case "tsbtnUndo":
                        TSB.Enabled = ScintillaControl.UndoRedo.CanUndo;
                        break;
                    case "tsbtnRedo":
                        TSB.Enabled = ScintillaControl.UndoRedo.CanRedo;
                        break;
                }
            }
        }

        /// <summary>
        /// Setting the text empties the undo buffer, so loading a file cannot be undone.
        /// </summary>
        public String CodeText
        {
            get
            {
                return this.ScintillaControl.Text;
            }
            set
            {
                this.ScintillaControl.Text = value;
                this.ScintillaControl.UndoRedo.EmptyUndoBuffer();
                // After the undo buffer is emptied, this turns the Undo and Redo buttons off.
                this.SetToolButtonEnabled();
            }
        }
        private void tsbtnEscape_Click(object sender, EventArgs e)
        {
            this.ScintillaControl.Selection.SelectNone();
        }
        private void tsbtnToLine_Click(object sender, EventArgs e)
        {
            this.ScintillaControl.GoTo.ShowGoToDialog();
        }
        private void tsbtnReplace_Click(object sender, EventArgs e)
        {
            this.ScintillaControl.FindReplace.ShowReplace();
        }
        private void tsbtnFind_Click(object sender, EventArgs e)
        {
            this.ScintillaControl.FindReplace.ShowFind();
        }
        private void tsbtnFindNext_Click(object sender, EventArgs e)
        {
            // Goes through the find and replace window to search for the next match.
            this.ScintillaControl.FindReplace.Window.FindNext();
        }
        private void tsbtnSelectAll_Click(object sender, EventArgs e)
        {
            this.ScintillaControl.Selection.SelectAll();
        }
        private void tsbtnCut_Click(object sender, EventArgs e)
        {
            // Cut, copy and paste do not refresh the buttons. Paste state changes through
            // WndProc's clipboard case, selection changes, undo or redo.
            this.ScintillaControl.Clipboard.Cut();
        }
        private void tsbtnCopy_Click(object sender, EventArgs e)
        {
            this.ScintillaControl.Clipboard.Copy();
        }
        private void tsbtnPaste_Click(object sender, EventArgs e)
        {
            ScintillaControl.Clipboard.Paste();
        }
        private void tsbtnUndo_Click(object sender, EventArgs e)
        {
            ScintillaControl.UndoRedo.Undo();
            // Refreshing after undo turns Redo on and may turn Undo off when the buffer's start is
            // reached.
            this.SetToolButtonEnabled();
        }
        private void tsbtnRedo_Click(object sender, EventArgs e)
        {
            ScintillaControl.UndoRedo.Redo();
            this.SetToolButtonEnabled();
        }
        #endregion

        #region 控件加载时做的事情
        /// <summary>
        /// This refreshes undo and redo as well as paste, since it calls the full
        /// SetToolButtonEnabled.
        /// </summary>
        private void SetPasteButtonEnable()
        {
            this.SetToolButtonEnabled();
        }
        #endregion

        #region 窗口过程，用来响应Windows发来的消息
        /// <summary>
        /// 窗口过程，用来响应 Windows发来的消息
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // Message 776 (0x308) is WM_DRAWCLIPBOARD. It refreshes the paste button and is
                // not passed on to the base class.
                case 776://剪切板消息
                    SetPasteButtonEnable();
                    break;
                default:
                    // All messages other than 776 go to the base window procedure as usual.
                    base.WndProc(ref m);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// The finally block makes sure the components and the base control are disposed even if
        /// the collection step throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                GC.Collect();
            }
            finally
            {
                if (disposing && (components != null)) components.Dispose();
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Designer-style setup of font scaling, the control name and a default size of 526 by 519.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ScintillaNETPanel";
            this.Size = new Size(526, 519);
            this.ResumeLayout(false);
        }
    }
}
