/*
 * Hosts a Lua script editor: a tree of common and private scripts on the left, a tab strip of
 * ScintillaNETPanel editors on the right, and menus and a toolbar that act on the selected tab.
 * The script lists for the form's guid come from LuaManager in the constructor. Tree clicks,
 * script menu entries, Display All and layout restore all end in DropDownNewTab, which loads the
 * text, test-runs it in a fresh Lua state and adds the tab with a LuaTag holding path, type, lock
 * state and panel. Most handlers start from fts.SelectedItem and treat it as null when the strip
 * is empty. Saving and checking also run the script through LuaInterface's DoString, and every
 * successful save rebuilds the workspace's LuaTools. The list of open tabs is stored in LuaConfig
 * under a portfolio and strategy key whenever a tab opens, whenever RemoveTab closes one, and when
 * the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using LuaFrameWork.SollaZo.CustomerControls.LuaScript;
using FarsiLibrary.Win;
using ScintillaNet;
using LuaInterface;
using LuaFrameWork.Options;
using System.IO;
using System.Reflection;

namespace LuaFrameWork.SMGui.CustomerControls.LuaScript
{
	/// <summary>
	/// Editor window for Lua scripts. Common scripts are tagged "1" in the menus, "root1" in the
	/// tree and LuaType.Common on tabs; private scripts use "2", "root2" and LuaType.Private. These
	/// codes must stay in step everywhere, including the saved layout.
	/// </summary>
	public class CodeEdit : BaseParentForm
	{
        /// <summary>
        /// The logger is named after CodeEdit, because inside this field initializer the current
        /// method is the constructor, whose declaring type is this class.
        /// </summary>
        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #region "组件的部分"
        /// <summary>
        /// Container that owns the components created with it, such as imgList, so that Dispose can
        /// release them together with the form.
        /// </summary>
        private global::System.ComponentModel.IContainer components;
		/// <summary>
		/// The try block is empty, so the finally body always runs. components is released only
		/// when disposing is true, which means the call came from Dispose and not from a finalizer.
		/// base.Dispose runs in both cases.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
			}
			finally
			{
				if (disposing && (components != null))
				{
					components.Dispose();
				}
				base.Dispose(disposing);
			}
		}
		#endregion 组件的部分

        private ToolStripContainer toolStripContainer1;
        private MenuStrip msTopMenu;
        private ToolStripMenuItem tsmiFile;
        private ToolStripMenuItem tsmiNew;
        private ToolStripMenuItem tsmiInput;
        /// <summary>
        /// tsmiSave gets no Click handler in InitializeComponent. The constructor wires it to
        /// tsbtnSave_MouseDown, so the toolbar button and the menu item share one save path.
        /// </summary>
        private ToolStripMenuItem tsmiSave;
        private ToolStripMenuItem tsmiSaveAll;
        private ToolStripMenuItem tsmiOutPut;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsmiClose;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem tsmiExit;
        private ToolStripMenuItem tsmiEdit;
        private ToolStripMenuItem tsmiScript;
        private ToolStripMenuItem tsmiFind;
        /// <summary>
        /// tsmiPrivate and tsmiCommon start empty and get one item per script, whose Text is the
        /// script path. RemoveTab, RenameLua and Display All find scripts by matching against these
        /// texts.
        /// </summary>
        private ToolStripMenuItem tsmiPrivate;
        private ToolStripMenuItem tsmiCommon;
        /// <summary>
        /// Its Click handler is attached in the constructor. tsmiScript_DropDownOpening shows it
        /// only while a common tab is selected and sets its check mark from the tab's lock state.
        /// </summary>
        private ToolStripMenuItem tsmiReadOnly;
        private ToolStripMenuItem tsmiDelete;
        private ToolStripMenuItem tsmiRename;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem tsmiDisplayAll;
        private ToolStripMenuItem tsmiCheckSyntax;
        private SaveFileDialog sfdLua;
        /// <summary>
        /// Tab strip of open scripts. Each FATabStripItem carries its LuaTag in Tag and a title of
        /// the form "path - 公共" or "path - 私有", which may be followed by "(锁定)" and by a trailing
        /// "*". Several handlers read these suffixes back from the title.
        /// </summary>
        private FATabStrip fts;
        private OpenFileDialog ofdLua;
        private ToolStrip tsTools;
        /// <summary>
        /// No Click handler is set here. The constructor attaches tsbtnSave_MouseDown to MouseDown
        /// instead.
        /// </summary>
        private ToolStripButton tsbtnSave;
        private ToolStripButton tsbtnCheckSyntax;
        private ToolStripSeparator toolStripSeparator6;
        /// <summary>
        /// Cut, copy, paste, undo and redo get no Click handler in InitializeComponent. They reach
        /// the editor only through tsbList, which SetButtonEnabled hands to the selected panel.
        /// </summary>
        private ToolStripButton tsbtnCut;
        private ToolStripButton tsbtnCopy;
        private ToolStripButton tsbtnPaste;
        private ToolStripButton tsbtnUndo;
        private ToolStripButton tsbtnRedo;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbtnFind;
        private ToolStripButton tsbtnFineNext;
        private ToolStripButton tsbtnReplace;
        private ToolStripButton tsbtnSelectAll;
        private ToolStripButton tsbtnToLine;
        private ToolStripButton tsbtnEscape;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsbtnOutDent;
        private ToolStripButton tsbtnIndent;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton tsbtnAddOrDeleteMark;
        private ToolStripButton tsbtnPreMark;
        private ToolStripButton tsbtnNextMark;

        private Panel panel1;
        private Splitter splitter1;
        private TreeView tvLua;
        /// <summary>
        /// Holds two images keyed "Edit.bmp" at index 0 and "Submit.bmp" at index 1. Script nodes
        /// switch between these two indexes to show which script is in the selected tab.
        /// </summary>
        private ImageList imgList;

        /// <summary>
        /// Root nodes for the two script groups. Handlers compare node references against these to
        /// ignore clicks on a root, and they walk their Nodes to find script nodes by text.
        /// </summary>
        private TreeNode privateTree;
        private TreeNode commonTree;


        /// <summary>
        /// Filled once by SaveButtonList. The same list instance is assigned to whichever panel
        /// becomes selected, so all panels share one set of buttons.
        /// </summary>
        private List<ToolStripButton> tsbList = new List<ToolStripButton>();
        /// <summary>
        /// The constructor overwrites this before anything reads it. It is the key passed to
        /// LuaManager, BaseForm, CreateLua and the RenameLua form for every lookup this editor
        /// makes.
        /// </summary>
        private String guid = String.Empty;

        /// <summary>
        /// The tree, menus and restored tabs are built from the guid passed to the constructor.
        /// Setting Guid later changes only the calls made after that, such as saving, deleting,
        /// renaming and writing the layout.
        /// </summary>
        public String Guid
        {
            get
            {
                return guid;
            }
            set
            {
                guid = value;
            }
        }
        #region "WINFORM设计器"
		/// <summary>
		/// Builds the layout in the designer's way. Text, sizes and positions come from the
		/// resource file through ApplyResources, and the button images come from project resources.
		/// Only some buttons and menu items get Click handlers here. The constructor attaches the
		/// save, read-only and menu-opening handlers.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodeEdit));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.fts = new FarsiLibrary.Win.FATabStrip();
            this.tvLua = new System.Windows.Forms.TreeView();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.tsTools = new System.Windows.Forms.ToolStrip();
            this.tsbtnSave = new System.Windows.Forms.ToolStripButton();
            this.tsbtnCheckSyntax = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnCut = new System.Windows.Forms.ToolStripButton();
            this.tsbtnCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPaste = new System.Windows.Forms.ToolStripButton();
            this.tsbtnUndo = new System.Windows.Forms.ToolStripButton();
            this.tsbtnRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnFind = new System.Windows.Forms.ToolStripButton();
            this.tsbtnFineNext = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReplace = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSelectAll = new System.Windows.Forms.ToolStripButton();
            this.tsbtnToLine = new System.Windows.Forms.ToolStripButton();
            this.tsbtnEscape = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnOutDent = new System.Windows.Forms.ToolStripButton();
            this.tsbtnIndent = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnAddOrDeleteMark = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPreMark = new System.Windows.Forms.ToolStripButton();
            this.tsbtnNextMark = new System.Windows.Forms.ToolStripButton();
            this.msTopMenu = new System.Windows.Forms.MenuStrip();
            this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiInput = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOutPut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiClose = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiScript = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFind = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrivate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCommon = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReadOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRename = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiDisplayAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCheckSyntax = new System.Windows.Forms.ToolStripMenuItem();
            this.sfdLua = new System.Windows.Forms.SaveFileDialog();
            this.ofdLua = new System.Windows.Forms.OpenFileDialog();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fts)).BeginInit();
            this.tsTools.SuspendLayout();
            this.msTopMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            resources.ApplyResources(this.toolStripContainer1, "toolStripContainer1");
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            resources.ApplyResources(this.toolStripContainer1.BottomToolStripPanel, "toolStripContainer1.BottomToolStripPanel");
            // 
            // toolStripContainer1.ContentPanel
            // 
            resources.ApplyResources(this.toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panel1);
            // 
            // toolStripContainer1.LeftToolStripPanel
            // 
            resources.ApplyResources(this.toolStripContainer1.LeftToolStripPanel, "toolStripContainer1.LeftToolStripPanel");
            this.toolStripContainer1.Name = "toolStripContainer1";
            // 
            // toolStripContainer1.RightToolStripPanel
            // 
            resources.ApplyResources(this.toolStripContainer1.RightToolStripPanel, "toolStripContainer1.RightToolStripPanel");
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            resources.ApplyResources(this.toolStripContainer1.TopToolStripPanel, "toolStripContainer1.TopToolStripPanel");
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tsTools);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.splitter1);
            this.panel1.Controls.Add(this.fts);
            this.panel1.Controls.Add(this.tvLua);
            this.panel1.Name = "panel1";
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // fts
            // 
            resources.ApplyResources(this.fts, "fts");
            this.fts.Name = "fts";
            // 
            // tvLua
            // 
            resources.ApplyResources(this.tvLua, "tvLua");
            this.tvLua.ImageList = this.imgList;
            this.tvLua.Name = "tvLua";
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "Edit.bmp");
            this.imgList.Images.SetKeyName(1, "Submit.bmp");
            // 
            // tsTools
            // 
            resources.ApplyResources(this.tsTools, "tsTools");
            this.tsTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnSave,
            this.tsbtnCheckSyntax,
            this.toolStripSeparator6,
            this.tsbtnCut,
            this.tsbtnCopy,
            this.tsbtnPaste,
            this.tsbtnUndo,
            this.tsbtnRedo,
            this.toolStripSeparator2,
            this.tsbtnFind,
            this.tsbtnFineNext,
            this.tsbtnReplace,
            this.tsbtnSelectAll,
            this.tsbtnToLine,
            this.tsbtnEscape,
            this.toolStripSeparator3,
            this.tsbtnOutDent,
            this.tsbtnIndent,
            this.toolStripSeparator5,
            this.tsbtnAddOrDeleteMark,
            this.tsbtnPreMark,
            this.tsbtnNextMark});
            this.tsTools.Name = "tsTools";
            // 
            // tsbtnSave
            // 
            resources.ApplyResources(this.tsbtnSave, "tsbtnSave");
            this.tsbtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSave.Image = global::LuaFrameWork.Properties.Resources.code_parse;
            this.tsbtnSave.Name = "tsbtnSave";
            // 
            // tsbtnCheckSyntax
            // 
            resources.ApplyResources(this.tsbtnCheckSyntax, "tsbtnCheckSyntax");
            this.tsbtnCheckSyntax.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnCheckSyntax.Image = global::LuaFrameWork.Properties.Resources.CheckGrammer;
            this.tsbtnCheckSyntax.Name = "tsbtnCheckSyntax";
            this.tsbtnCheckSyntax.Click += new System.EventHandler(this.tsmiCheckSyntax_Click);
            // 
            // toolStripSeparator6
            // 
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // tsbtnCut
            // 
            resources.ApplyResources(this.tsbtnCut, "tsbtnCut");
            this.tsbtnCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnCut.Image = global::LuaFrameWork.Properties.Resources.code_cut;
            this.tsbtnCut.Name = "tsbtnCut";
            // 
            // tsbtnCopy
            // 
            resources.ApplyResources(this.tsbtnCopy, "tsbtnCopy");
            this.tsbtnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnCopy.Image = global::LuaFrameWork.Properties.Resources.code_copy1;
            this.tsbtnCopy.Name = "tsbtnCopy";
            // 
            // tsbtnPaste
            // 
            resources.ApplyResources(this.tsbtnPaste, "tsbtnPaste");
            this.tsbtnPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnPaste.Image = global::LuaFrameWork.Properties.Resources.code_parse1;
            this.tsbtnPaste.Name = "tsbtnPaste";
            // 
            // tsbtnUndo
            // 
            resources.ApplyResources(this.tsbtnUndo, "tsbtnUndo");
            this.tsbtnUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnUndo.Image = global::LuaFrameWork.Properties.Resources.code_undo;
            this.tsbtnUndo.Name = "tsbtnUndo";
            // 
            // tsbtnRedo
            // 
            resources.ApplyResources(this.tsbtnRedo, "tsbtnRedo");
            this.tsbtnRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnRedo.Image = global::LuaFrameWork.Properties.Resources.code_redu;
            this.tsbtnRedo.Name = "tsbtnRedo";
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // tsbtnFind
            // 
            resources.ApplyResources(this.tsbtnFind, "tsbtnFind");
            this.tsbtnFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnFind.Image = global::LuaFrameWork.Properties.Resources.code_find;
            this.tsbtnFind.Name = "tsbtnFind";
            this.tsbtnFind.Click += new System.EventHandler(this.tsbtnFind_Click);
            // 
            // tsbtnFineNext
            // 
            resources.ApplyResources(this.tsbtnFineNext, "tsbtnFineNext");
            this.tsbtnFineNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnFineNext.Image = global::LuaFrameWork.Properties.Resources.code_findNext1;
            this.tsbtnFineNext.Name = "tsbtnFineNext";
            this.tsbtnFineNext.Click += new System.EventHandler(this.tsbtnFineNext_Click);
            // 
            // tsbtnReplace
            // 
            resources.ApplyResources(this.tsbtnReplace, "tsbtnReplace");
            this.tsbtnReplace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnReplace.Image = global::LuaFrameWork.Properties.Resources.code_replace;
            this.tsbtnReplace.Name = "tsbtnReplace";
            this.tsbtnReplace.Click += new System.EventHandler(this.tsbtnReplace_Click);
            // 
            // tsbtnSelectAll
            // 
            resources.ApplyResources(this.tsbtnSelectAll, "tsbtnSelectAll");
            this.tsbtnSelectAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSelectAll.Image = global::LuaFrameWork.Properties.Resources.code_SelectAll1;
            this.tsbtnSelectAll.Name = "tsbtnSelectAll";
            this.tsbtnSelectAll.Click += new System.EventHandler(this.tsbtnSelectAll_Click);
            // 
            // tsbtnToLine
            // 
            resources.ApplyResources(this.tsbtnToLine, "tsbtnToLine");
            this.tsbtnToLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnToLine.Image = global::LuaFrameWork.Properties.Resources.code_toLine1;
            this.tsbtnToLine.Name = "tsbtnToLine";
            this.tsbtnToLine.Click += new System.EventHandler(this.tsbtnToLine_Click);
            // 
            // tsbtnEscape
            // 
            resources.ApplyResources(this.tsbtnEscape, "tsbtnEscape");
            this.tsbtnEscape.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnEscape.Image = global::LuaFrameWork.Properties.Resources.code_ESC;
            this.tsbtnEscape.Name = "tsbtnEscape";
            this.tsbtnEscape.Click += new System.EventHandler(this.tsbtnEscape_Click);
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // tsbtnOutDent
            // 
            resources.ApplyResources(this.tsbtnOutDent, "tsbtnOutDent");
            this.tsbtnOutDent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnOutDent.Image = global::LuaFrameWork.Properties.Resources.code_toLeft;
            this.tsbtnOutDent.Name = "tsbtnOutDent";
            this.tsbtnOutDent.Click += new System.EventHandler(this.tsbtnOutDent_Click);
            // 
            // tsbtnIndent
            // 
            resources.ApplyResources(this.tsbtnIndent, "tsbtnIndent");
            this.tsbtnIndent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnIndent.Image = global::LuaFrameWork.Properties.Resources.code_toRight;
            this.tsbtnIndent.Name = "tsbtnIndent";
            this.tsbtnIndent.Click += new System.EventHandler(this.tsbtnIndent_Click);
            // 
            // toolStripSeparator5
            // 
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // tsbtnAddOrDeleteMark
            // 
            resources.ApplyResources(this.tsbtnAddOrDeleteMark, "tsbtnAddOrDeleteMark");
            this.tsbtnAddOrDeleteMark.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnAddOrDeleteMark.Image = global::LuaFrameWork.Properties.Resources.code_addMarket;
            this.tsbtnAddOrDeleteMark.Name = "tsbtnAddOrDeleteMark";
            this.tsbtnAddOrDeleteMark.Click += new System.EventHandler(this.tsbtnAddOrDeleteMark_Click);
            // 
            // tsbtnPreMark
            // 
            resources.ApplyResources(this.tsbtnPreMark, "tsbtnPreMark");
            this.tsbtnPreMark.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnPreMark.Image = global::LuaFrameWork.Properties.Resources.code_preMarket;
            this.tsbtnPreMark.Name = "tsbtnPreMark";
            this.tsbtnPreMark.Click += new System.EventHandler(this.tsbtnPreMark_Click);
            // 
            // tsbtnNextMark
            // 
            resources.ApplyResources(this.tsbtnNextMark, "tsbtnNextMark");
            this.tsbtnNextMark.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnNextMark.Image = global::LuaFrameWork.Properties.Resources.code_NextMarket;
            this.tsbtnNextMark.Name = "tsbtnNextMark";
            this.tsbtnNextMark.Click += new System.EventHandler(this.tsbtnNextMark_Click);
            // 
            // msTopMenu
            // 
            resources.ApplyResources(this.msTopMenu, "msTopMenu");
            this.msTopMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiEdit,
            this.tsmiScript});
            this.msTopMenu.Name = "msTopMenu";
            // 
            // tsmiFile
            // 
            resources.ApplyResources(this.tsmiFile, "tsmiFile");
            this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNew,
            this.tsmiInput,
            this.tsmiSave,
            this.tsmiOutPut,
            this.tsmiSaveAll,
            this.toolStripSeparator1,
            this.tsmiClose,
            this.toolStripSeparator4,
            this.tsmiExit});
            this.tsmiFile.Name = "tsmiFile";
            this.tsmiFile.ShortcutKeyDisplayString = null;
            // 
            // tsmiNew
            // 
            resources.ApplyResources(this.tsmiNew, "tsmiNew");
            this.tsmiNew.Name = "tsmiNew";
            this.tsmiNew.ShortcutKeyDisplayString = null;
            this.tsmiNew.Click += new System.EventHandler(this.tsmiNew_Click);
            // 
            // tsmiInput
            // 
            resources.ApplyResources(this.tsmiInput, "tsmiInput");
            this.tsmiInput.Name = "tsmiInput";
            this.tsmiInput.ShortcutKeyDisplayString = null;
            this.tsmiInput.Click += new System.EventHandler(this.tsmiInput_Click);
            // 
            // tsmiSave
            // 
            resources.ApplyResources(this.tsmiSave, "tsmiSave");
            this.tsmiSave.Name = "tsmiSave";
            this.tsmiSave.ShortcutKeyDisplayString = null;
            // 
            // tsmiOutPut
            // 
            resources.ApplyResources(this.tsmiOutPut, "tsmiOutPut");
            this.tsmiOutPut.Name = "tsmiOutPut";
            this.tsmiOutPut.ShortcutKeyDisplayString = null;
            this.tsmiOutPut.Click += new System.EventHandler(this.tsmiOutPut_Click);
            // 
            // tsmiSaveAll
            // 
            resources.ApplyResources(this.tsmiSaveAll, "tsmiSaveAll");
            this.tsmiSaveAll.Name = "tsmiSaveAll";
            this.tsmiSaveAll.ShortcutKeyDisplayString = null;
            this.tsmiSaveAll.Click += new System.EventHandler(this.tsmiSaveAll_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // tsmiClose
            // 
            resources.ApplyResources(this.tsmiClose, "tsmiClose");
            this.tsmiClose.Name = "tsmiClose";
            this.tsmiClose.ShortcutKeyDisplayString = null;
            this.tsmiClose.Click += new System.EventHandler(this.tsmiClose_Click);
            // 
            // toolStripSeparator4
            // 
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // tsmiExit
            // 
            resources.ApplyResources(this.tsmiExit, "tsmiExit");
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.ShortcutKeyDisplayString = null;
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // tsmiEdit
            // 
            resources.ApplyResources(this.tsmiEdit, "tsmiEdit");
            this.tsmiEdit.Name = "tsmiEdit";
            this.tsmiEdit.ShortcutKeyDisplayString = null;
            // 
            // tsmiScript
            // 
            resources.ApplyResources(this.tsmiScript, "tsmiScript");
            this.tsmiScript.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFind,
            this.tsmiReadOnly,
            this.tsmiDelete,
            this.tsmiRename,
            this.toolStripSeparator8,
            this.tsmiDisplayAll,
            this.tsmiCheckSyntax});
            this.tsmiScript.Name = "tsmiScript";
            this.tsmiScript.ShortcutKeyDisplayString = null;
            // 
            // tsmiFind
            // 
            resources.ApplyResources(this.tsmiFind, "tsmiFind");
            this.tsmiFind.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPrivate,
            this.tsmiCommon});
            this.tsmiFind.Name = "tsmiFind";
            this.tsmiFind.ShortcutKeyDisplayString = null;
            // 
            // tsmiPrivate
            // 
            resources.ApplyResources(this.tsmiPrivate, "tsmiPrivate");
            this.tsmiPrivate.Name = "tsmiPrivate";
            this.tsmiPrivate.ShortcutKeyDisplayString = null;
            // 
            // tsmiCommon
            // 
            resources.ApplyResources(this.tsmiCommon, "tsmiCommon");
            this.tsmiCommon.Name = "tsmiCommon";
            this.tsmiCommon.ShortcutKeyDisplayString = null;
            // 
            // tsmiReadOnly
            // 
            resources.ApplyResources(this.tsmiReadOnly, "tsmiReadOnly");
            this.tsmiReadOnly.Name = "tsmiReadOnly";
            this.tsmiReadOnly.ShortcutKeyDisplayString = null;
            // 
            // tsmiDelete
            // 
            resources.ApplyResources(this.tsmiDelete, "tsmiDelete");
            this.tsmiDelete.Name = "tsmiDelete";
            this.tsmiDelete.ShortcutKeyDisplayString = null;
            this.tsmiDelete.Click += new System.EventHandler(this.tsmiDelete_Click);
            // 
            // tsmiRename
            // 
            resources.ApplyResources(this.tsmiRename, "tsmiRename");
            this.tsmiRename.Name = "tsmiRename";
            this.tsmiRename.ShortcutKeyDisplayString = null;
            this.tsmiRename.Click += new System.EventHandler(this.tsmiRename_Click);
            // 
            // toolStripSeparator8
            // 
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // tsmiDisplayAll
            // 
            resources.ApplyResources(this.tsmiDisplayAll, "tsmiDisplayAll");
            this.tsmiDisplayAll.Name = "tsmiDisplayAll";
            this.tsmiDisplayAll.ShortcutKeyDisplayString = null;
            this.tsmiDisplayAll.Click += new System.EventHandler(this.tsmiDisplayAll_Click);
            // 
            // tsmiCheckSyntax
            // 
            resources.ApplyResources(this.tsmiCheckSyntax, "tsmiCheckSyntax");
            this.tsmiCheckSyntax.Name = "tsmiCheckSyntax";
            this.tsmiCheckSyntax.ShortcutKeyDisplayString = null;
            this.tsmiCheckSyntax.Click += new System.EventHandler(this.tsmiCheckSyntax_Click);
            // 
            // sfdLua
            // 
            resources.ApplyResources(this.sfdLua, "sfdLua");
            // 
            // ofdLua
            // 
            this.ofdLua.FileName = "openFileDialog1";
            resources.ApplyResources(this.ofdLua, "ofdLua");
            // 
            // CodeEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.msTopMenu);
            this.Name = "CodeEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fts)).EndInit();
            this.tsTools.ResumeLayout(false);
            this.tsTools.PerformLayout();
            this.msTopMenu.ResumeLayout(false);
            this.msTopMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
        #region 构造和析构函数
        /// <summary>
        /// Builds the tree and menus from the script lists for this guid, then reopens the tabs
        /// remembered for this portfolio and strategy.
        /// </summary>
        public CodeEdit(String guid)
        {
            // Stored before InitializeComponent. The designer code does not read it, but every
            // step after it does, starting with the script list lookups.
            this.guid=guid;
            InitializeComponent();
            // Must follow InitializeComponent, because the button fields stay null until the
            // designer code creates them.
            SaveButtonList();
            //左边的树
            privateTree = new TreeNode("私有脚本");
            commonTree = new TreeNode("公有脚本");
            // Each root gets its own menu instance, because a ContextMenuStrip is created per
            // call.
            privateTree.ContextMenuStrip = GetTopTVNodeRightMenu();
            commonTree.ContextMenuStrip = GetTopTVNodeRightMenu();
            // NodeMouseClick fires even on a node that is already selected, unlike AfterSelect.
            // Clicking the same node again therefore still switches to its tab.
            tvLua.NodeMouseClick += new TreeNodeMouseClickEventHandler(tvLua_NodeMouseClick);

            // The private root is added first, so it appears above the common root in the tree.
            tvLua.Nodes.Add(privateTree);
            tvLua.Nodes.Add(commonTree);

            #region 加载所有的lua列表
            // The dictionary keys are script paths without the ".lua" extension. The same keys are
            // used later to drop remembered tabs whose script no longer exists.
            Dictionary<string, string> dicCommonLua = LuaManager.GetInstance().GetCommonLuaList(guid);
            Dictionary<string, string> dicPrivateLua = LuaManager.GetInstance().GetPrivateLuaList(guid);
            // A path found in both dictionaries gets an entry under each root. The two entries are
            // told apart only by their Tag codes, not by their text.
            foreach (string path in dicCommonLua.Keys)
            {
                //顶部菜单
                ToolStripMenuItem tsmi = new ToolStripMenuItem(path);
                // "1" marks a common script. tsmi_Click relies on this value.
                tsmi.Tag = "1";
                this.tsmiCommon.DropDownItems.Add(tsmi);
                tsmi.Click += new EventHandler(tsmi_Click);
                //左侧的树
                TreeNode tn = new TreeNode(path);
                // "root1" marks a common script node. tvLua_NodeMouseClick relies on this value.
                tn.Tag = "root1";
                commonTree.Nodes.Add(tn);
                // Image index 1 means not the active script and 0 means active. SetButtonEnabled
                // keeps this in step.
                tn.ImageIndex = 1;
                // A new menu instance per node, built in the same way DropDownNewTab uses for
                // newly created scripts.
                tn.ContextMenuStrip = GetLuaRightMenu();
            }
            foreach (string path in dicPrivateLua.Keys)
            {
                //顶部菜单
                ToolStripMenuItem tsmi = new ToolStripMenuItem(path);
                // "2" marks a private script. tsmi_Click reads it to pick LuaType.Private.
                tsmi.Tag = "2";
                this.tsmiPrivate.DropDownItems.Add(tsmi);
                tsmi.Click += new EventHandler(tsmi_Click);
                //左侧的树
                TreeNode tn = new TreeNode(path);
                // "root2" is the private counterpart of "root1". tvLua_NodeMouseClick reads it.
                tn.Tag = "root2";
                privateTree.Nodes.Add(tn);
                tn.ImageIndex = 1;
                tn.ContextMenuStrip = GetLuaRightMenu();
            }
            #endregion
            
            // Registered before any tab is restored, but it fires only when the form closes. The
            // layout writes that happen during the restore come from DropDownNewTab alone.
            this.FormClosing += new FormClosingEventHandler(CodeEdit_FormClosing);

            #region 加载布局
            // ReadConfig is called before DicConfig is read here, just as SaveLayOut calls it
            // before writing.
            LuaConfig.GetInstance().ReadConfig();
            // Layout key in the form "PortfolioID$StrategyID". For example, portfolio 7 and
            // strategy 3 give "7$3". SaveLayOut must build the same key.
            string key = BaseForm.GetSystemDataHandler(guid).PortfolioID + "$" + BaseForm.GetSystemDataHandler(guid).StrategyID;
            // With no entry for the key there is nothing to restore, and the form opens with an
            // empty strip.
            if (LuaConfig.GetInstance().DicConfig.ContainsKey(key))
            {
                // This keeps a reference to the stored list. Each DropDownNewTab call runs
                // SaveLayOut, which puts a new list under the key rather than clearing this one,
                // so this loop still sees every remembered entry.
                List<OpenedLua> lstOpenedLua = LuaConfig.GetInstance().DicConfig[key];
                if (lstOpenedLua != null && lstOpenedLua.Count > 0)
                {
                    FATabStripItem activeFATab = null;
                    // Entries are replayed in their saved order. SaveLayOut writes them in
                    // fts.Items order, so the old tab order comes back.
                    foreach (OpenedLua openedLua in lstOpenedLua)
                    {
                        // An entry whose path is missing from the matching dictionary is skipped.
                        // A script deleted or renamed since the layout was saved therefore does
                        // not reopen under its old path.
                        if (openedLua.Type == "1")
                        {
                            if (dicCommonLua.ContainsKey(openedLua.Path))
                            {
                                #region 公共脚本
                                LuaTag tag = new LuaTag();
                                tag.Path = openedLua.Path;
                                tag.LuaType = LuaType.Common;
                                tag.CodePanel = new ScintillaNETPanel();
                                tag.CodePanel.NotInSmFlag=false;
                                // Common scripts reopen locked. The user must unlock them through
                                // the read-only menu.
                                tag.CodePanel.Enabled = false;//本来要锁定
                                tag.ReadOnly = true;
                                // Returns null if the script fails to load. A failed tab is
                                // skipped and cannot become the active tab.
                                FATabStripItem tab = DropDownNewTab(tag, false);
                                //记录选中的索引
                                if (openedLua.Selected == true)
                                {
                                    activeFATab = tab;
                                }
                                #endregion
                            }
                        }
                        // This is a separate check rather than an else. A Type other than "1" or
                        // "2" matches neither check and is ignored.
                        if (openedLua.Type == "2")
                        {
                            if (dicPrivateLua.ContainsKey(openedLua.Path))
                            {
                                #region 私有脚本
                                LuaTag tag = new LuaTag();
                                tag.Path = openedLua.Path;
                                tag.LuaType = LuaType.Private;
                                tag.CodePanel = new ScintillaNETPanel();
                                tag.CodePanel.NotInSmFlag=false;

                                // Private panels are left enabled here. The SetButtonEnabled call
                                // inside DropDownNewTab disables every panel except the selected
                                // one.
                                FATabStripItem tab = DropDownNewTab(tag, false);
                                //记录选中的索引
                                if (openedLua.Selected == true)
                                {
                                    activeFATab = tab;
                                }
                                #endregion
                            }
                        }
                    }
                    // If no entry was marked selected, or the marked one failed to load, the tab
                    // opened last stays selected. DropDownNewTab selects each tab as it adds it.
                    if (activeFATab != null)
                    {
                        // Only the remembered active tab is selected. Its panel is enabled only if
                        // the script is private, because common ones stay locked.
                        fts.SelectedItem = activeFATab;
                        //把私有编辑模式 打开
                        LuaTag currentTag = fts.SelectedItem.Tag as LuaTag;
                        if (currentTag.LuaType == LuaType.Private)
                        {
                            currentTag.CodePanel.Enabled = true;
                        }
                    }
                }
            }
            #endregion
            // These handlers are attached after the restore loop, so the restore's own selection
            // changes do not reach fts_TabStripItemSelectionChanged. DropDownNewTab calls
            // SetButtonEnabled directly instead.
            this.tsmiEdit.DropDownOpening += new EventHandler(tsmiEdit_DropDownOpening);
            this.fts.TabStripItemSelectionChanged += new TabStripItemChangedHandler(fts_TabStripItemSelectionChanged);
            // Save is wired to MouseDown rather than Click. The handler therefore accepts only a
            // single left-button press.
            this.tsbtnSave.MouseDown+=new MouseEventHandler(tsbtnSave_MouseDown);
            this.tsmiSave.MouseDown += new MouseEventHandler(tsbtnSave_MouseDown);
            this.tsmiScript.DropDownOpening += new EventHandler(tsmiScript_DropDownOpening);
            this.tsmiFile.DropDownOpening += new EventHandler(tsmiFile_DropDownOpening);
            // Attached here rather than in InitializeComponent, like the menu-opening handlers
            // above.
            this.tsmiReadOnly.Click += new EventHandler(tsmiReadOnly_Click);
        }
        #endregion
        #region 打开脚本||左边的树
        /// <summary>
        /// Single click on a script node opens it, or switches to its tab if it is already open.
        /// Root nodes are ignored.
        /// </summary>
        void tvLua_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only events with a click count of 1 act. Events with a higher count are ignored.
            if (e.Clicks == 1)
            {
                TreeNode tn = e.Node;
                if(tn==privateTree||tn==commonTree)
                {
                    return;
                }
                if (tn.Tag != null)
                {
                    // The node text is the script path, the same string used as LuaTag.Path and as
                    // the menu entry text.
                    string path = tn.Text;
                    #region 查找已经打开的，如果找到了就转到
                    foreach (FATabStripItem tab in this.fts.Items)
                    {
                        if (tab.Tag != null)
                        {
                            LuaTag tag = tab.Tag as LuaTag;
                            // A common and a private script may share a path, so a match also
                            // needs the same type.
                            if (path == tag.Path)
                            {
                                // Example: "init" is open only as a private tab. Clicking the
                                // common "init" node skips that tab, finds no other match, and
                                // falls through to open a new common tab.
                                if (tn.Tag.ToString() == "root1")
                                {
                                    if (tag.LuaType != LuaType.Common)
                                    {
                                        continue;
                                    }
                                    fts.SelectedItem = tab;
                                    return;
                                }
                                else if (tn.Tag.ToString() == "root2")
                                {
                                    // A matching private tab is selected. A common tab with the
                                    // same path falls through to the next tab.
                                    if (tag.LuaType == LuaType.Private)
                                    {
                                        fts.SelectedItem = tab;
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                    {
                        // Reached only when no open tab matched both path and type. This keeps a
                        // tree click from opening a second tab for a script that is already open.
                        LuaTag tag = new LuaTag();
                        tag.CodePanel = new ScintillaNETPanel();
                        tag.CodePanel.NotInSmFlag = false;
                        tag.Path = path;

                        if (tn.Tag.ToString() == "root1")
                        {
                            tag.LuaType = LuaType.Common;
                            // A common script opens locked and disabled, just as when it is
                            // restored from the layout.
                            tag.CodePanel.Enabled = false;
                            tag.ReadOnly = true;
                        }
                        else if (tn.Tag.ToString() == "root2")
                        {
                            tag.LuaType = LuaType.Private;
                        }
                        // The tab is opened with newFlag false because the node and menu entry
                        // already exist.
                        DropDownNewTab(tag, false);
                    }
                }
            }
        }
        #endregion
        #region 顶部菜单
        /// <summary>
        /// Toggles the lock on the selected common tab. Checked means locked. Private tabs are
        /// ignored.
        /// </summary>
        void tsmiReadOnly_Click(object sender, EventArgs e)
        {
            bool selectFlag = true;
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            FATabStripItem tab = this.fts.SelectedItem;
            if (fts.Items.Count == 0)
            {
                tab = null;
            }
            if (tab != null)
            {
                if (tab.Tag != null)
                {
                    LuaTag tag = tab.Tag as LuaTag;
                    if (tag.LuaType == LuaType.Common)//公共脚本才锁定
                    {
                        // item.Checked was set to tag.ReadOnly when the Script menu opened. A
                        // checked item therefore means the tab is locked now, and this click tries
                        // to unlock it.
                        if (item.Checked == true && selectFlag == true)
                        {
                            System.Windows.Forms.DialogResult result = BaseMessageBox.Show("修改公共脚本可能会造成程序运行不正常，是否真的要解锁？",
                                "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            // Answering No leaves the lock, the check mark, the panel state and
                            // the title as they were.
                            if (result == System.Windows.Forms.DialogResult.Yes)
                            {
                                tag.ReadOnly = false;
                                item.Checked = false;
                                // Enabled follows ReadOnly, so the editor accepts input as soon as
                                // the script is unlocked.
                                tag.CodePanel.Enabled = !tag.ReadOnly;
                                #region 去掉tab title里面的(锁定)
                                // Keeps the title suffix in line with ReadOnly. DropDownNewTab
                                // adds "(锁定)" for locked tabs.
                                tab.Title = tab.Title.Replace("(锁定)", "");
                                #endregion
                            }
                        }
                        else if (item.Checked == false && selectFlag == true)
                        {

                            // A trailing "*" marks unsaved edits. Locking is refused until the
                            // script is saved.
                            if (tab.Title.EndsWith("*"))
                            {
                                BaseMessageBox.Show("必须在保持之后才能锁定!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else
                            {
                                tag.ReadOnly = true;
                                item.Checked = true;
                                tag.CodePanel.Enabled = !tag.ReadOnly;
                                #region title 添加(锁定)
                                // Example: "util - 公共" becomes "util - 公共(锁定)", the same suffix
                                // DropDownNewTab adds when a common script opens locked.
                                tab.Title = tab.Title + "(锁定)";
                                #endregion
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Enables the File items only when a tab is open.
        /// </summary>
        void tsmiFile_DropDownOpening(object sender, EventArgs e)
        {
            FATabStripItem tab = this.fts.SelectedItem;
            // SelectedItem is not trusted when there are no items, so the tab is treated as
            // absent. The handlers below repeat this check.
            if (fts.Items.Count == 0)
            {
                tab = null;
                tsmiSaveAll.Enabled = false;
            }
            else
            {
                tsmiSaveAll.Enabled = true;
            }
            // Import, save, export and close all act on the selected tab, so their enabled state
            // follows whether a tab is present.
            if (tab != null)
            {
                this.tsmiInput.Enabled = true;
                this.tsmiSave.Enabled = true;
                this.tsmiOutPut.Enabled = true;
                this.tsmiClose.Enabled = true;
            }
            else
            {
                this.tsmiInput.Enabled = false;
                this.tsmiSave.Enabled = false;
                this.tsmiOutPut.Enabled = false;
                this.tsmiClose.Enabled = false;
            }
        }

        /// <summary>
        /// The read-only item is shown only for common scripts, and its check mark reflects the
        /// tab's lock state.
        /// </summary>
        void tsmiScript_DropDownOpening(object sender, EventArgs e)
        {
            FATabStripItem tab = this.fts.SelectedItem;
            if (fts.Items.Count == 0)
            {
                tab = null;
            }
            if (tab != null)
            {
                // Check, rename and delete act on the selected tab, so they are enabled only when
                // one exists.
                this.tsmiCheckSyntax.Enabled = true;
                this.tsmiRename.Enabled = true;
                this.tsmiDelete.Enabled = true;
                //添加锁定或者非锁定的Menu菜单
                if (tab.Tag != null)
                {
                    LuaTag tag = tab.Tag as LuaTag;
                    //只有公共脚本才有锁定菜单
                    if (tag.LuaType == LuaType.Common)
                    {
                        this.tsmiReadOnly.Visible = true;
                        this.tsmiReadOnly.Checked = tag.ReadOnly;
                        // Returning here keeps the Visible = false below from hiding the item
                        // again for a common tab.
                        return;
                    }
                }
                // Reached for private tabs and for tabs without a Tag.
                this.tsmiReadOnly.Visible = false;
            }
            else
            {
                this.tsmiCheckSyntax.Enabled = false;
                this.tsmiRename.Enabled = false;
                this.tsmiDelete.Enabled = false;
                this.tsmiReadOnly.Visible = false;
            }

        }

        /// <summary>
        /// Saves the selected script only after running it in a fresh Lua state succeeds. Any Lua
        /// error cancels the save and shows the message.
        /// </summary>
        void tsbtnSave_MouseDown(object sender, MouseEventArgs e)
        {
            // Nothing happens if this guid has no system data handler, even when a tab is open.
            if (e.Button == MouseButtons.Left && e.Clicks == 1 && BaseForm.GetSystemDataHandler(guid) != null)
            {
                FATabStripItem tab = this.fts.SelectedItem;
                if (fts.Items.Count == 0)
                {
                    tab = null;
                }
                // The dialog workspace is required because its LuaTools are rebuilt after the
                // write.
                if (tab != null && tab.Tag != null && BaseForm.GetDialogWorkSpace(guid) != null)
                {
                    LuaTag tag = tab.Tag as LuaTag;
                    try
                    {
                        // A new Lua state for each save, so globals left behind by earlier runs or
                        // by other scripts cannot change the result.
                        Lua lua = new Lua();
                        // DoString executes the whole script, so a script with runtime errors
                        // cannot be saved, not only one with syntax errors.
                        lua.DoString(tag.CodePanel.CodeText);
                    }
                    catch (Exception ex)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append("\"");
                        // Example: the title "main - 私有*" produces the dialog caption 保存"main -
                        // 私有"失败.
                        if (tab.Title.EndsWith("*"))
                        {
                            // The trailing "*" is dropped so the dialog shows the plain title.
                            sb.Append(tab.Title.Substring(0, tab.Title.Length - 1));
                        }
                        else
                        {
                            sb.Append(tab.Title);
                        }
                        sb.Append("\"");
                        BaseMessageBox.Show(ex.Message, "保存" + sb + "失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Returning leaves the file, LuaTools and the "*" marker unchanged, so the
                        // tab still shows unsaved edits.
                        return;
                    }
                    // Paths are stored without an extension, so ".lua" is appended for every file
                    // operation.
                    LuaManager.GetInstance().WriteLua(guid, tag.Path + ".lua", tag.CodePanel.CodeText, tag.LuaType);
                    // The tools object is rebuilt so the workspace picks up the newly saved
                    // script.
                    BaseForm.GetDialogWorkSpace(guid).LuaTools = new SMLibrary.SMGui.Utils.LuaTools(BaseForm.GetDialogWorkSpace(guid).GetLuaScript(), guid);
                    if (tab.Title.EndsWith("*"))
                    {
                        // Removing "*" marks the tab as saved.
                        tab.Title = tab.Title.Remove(tab.Title.Length - 1);
                    }
                }
            }
        }
        #endregion
        #region 公共方法
        /// <summary>
        /// The editing buttons are handed to the active code panel in SetButtonEnabled. Save and
        /// syntax check are not part of this list.
        /// </summary>
        public void SaveButtonList()
        {
            // Called once from the constructor. A second call would add every button to the list
            // again, since List.Add keeps duplicates.
            this.tsbList.Add(this.tsbtnCopy);
            this.tsbList.Add(this.tsbtnCut);
            this.tsbList.Add(this.tsbtnPaste);
            this.tsbList.Add(this.tsbtnRedo);
            this.tsbList.Add(this.tsbtnUndo);
            this.tsbList.Add(this.tsbtnSelectAll);
            this.tsbList.Add(this.tsbtnFind);
            this.tsbList.Add(this.tsbtnFineNext);
            this.tsbList.Add(this.tsbtnReplace);
            this.tsbList.Add(this.tsbtnToLine);
            this.tsbList.Add(this.tsbtnEscape);
            this.tsbList.Add(this.tsbtnOutDent);
            this.tsbList.Add(this.tsbtnIndent);
            this.tsbList.Add(this.tsbtnAddOrDeleteMark);
            this.tsbList.Add(this.tsbtnPreMark);
            this.tsbList.Add(this.tsbtnNextMark);
        }
        /// <summary>
        /// Menu for the root nodes. It only offers New.
        /// </summary>
        public ContextMenuStrip GetTopTVNodeRightMenu()
        {
            ContextMenuStrip cms=new ContextMenuStrip();
            ToolStripMenuItem tsmi=new ToolStripMenuItem("新建(&S)");
            // The New item opens CreateLua in the same way as File > New, whichever root was
            // right-clicked.
            tsmi.Click+=new EventHandler(tsmiNew_Click);
            cms.Items.Add(tsmi);
            return cms;
        }

        /// <summary>
        /// Per-script menu that reuses the top-level handlers. Those handlers act on the selected
        /// tab, not on the right-clicked node.
        /// </summary>
        public ContextMenuStrip GetLuaRightMenu()
        {
            ContextMenuStrip cms = new ContextMenuStrip();
            ToolStripMenuItem tsmiSave=new ToolStripMenuItem("保存(&S)");
            ToolStripMenuItem tsmiSaveAsFile = new ToolStripMenuItem("另存为(&O)");
            ToolStripMenuItem tsmiDelete = new ToolStripMenuItem("删除(&D)");
            ToolStripMenuItem tsmiReName = new ToolStripMenuItem("重命名(&R)");
            ToolStripSeparator toolDivider=new ToolStripSeparator();
            ToolStripMenuItem tsmiCheckSyntax = new ToolStripMenuItem("语法检查(&C)");
            cms.Items.Add(tsmiSave);
            cms.Items.Add(tsmiSaveAsFile);
            cms.Items.Add(tsmiDelete);
            cms.Items.Add(tsmiReName);
            cms.Items.Add(toolDivider);
            cms.Items.Add(tsmiCheckSyntax);
            // Save uses MouseDown as on the toolbar, so the same single left-press check in
            // tsbtnSave_MouseDown applies.
            tsmiSave.MouseDown+=new MouseEventHandler(tsbtnSave_MouseDown);
            // "另存为" is the export handler. It writes a copy to a file chosen in a dialog and does
            // not rename or move the stored script.
            tsmiSaveAsFile.Click += new EventHandler(tsmiOutPut_Click);
            tsmiDelete.Click += new EventHandler(tsmiDelete_Click);
            tsmiReName.Click += new EventHandler(tsmiRename_Click);
            tsmiCheckSyntax.Click += new EventHandler(tsmiCheckSyntax_Click);
            return cms;
        }

        /// <summary>
        /// Only the selected tab's panel is enabled, and only if it is not locked. It also receives
        /// the toolbar buttons and marks its tree node active.
        /// </summary>
        public void SetButtonEnabled()
        {
            FATabStripItem tab = this.fts.SelectedItem;
            if (fts.Items.Count == 0)
            {
                tab = null;
            }
            else
            {
                // Every tab is visited, so a panel left enabled by an earlier selection is
                // switched off. Tabs without a Tag are skipped.
                foreach (FATabStripItem item in this.fts.Items)
                {
                    if (item.Tag != null)
                    {
                        LuaTag tag = item.Tag as LuaTag;
                        if (item == tab)
                        {
                            // For a locked common tab this leaves the panel disabled even when it
                            // is selected.
                            tag.CodePanel.Enabled = !tag.ReadOnly;

                        }
                        else
                        {
                            tag.CodePanel.Enabled = false;
                        }
                    }
                }
            }
            if (tab != null)
            {
                if (tab.Tag != null)
                {
                    LuaTag tag = tab.Tag as LuaTag;
                    // The shared button list moves to the newly selected panel each time, and
                    // SetToolButtonEvent is called only after the list has been assigned.
                    tag.CodePanel.ToolStripButtonList = this.tsbList;
                    tag.CodePanel.SetToolButtonEvent();
                    //左边的树呢
                    foreach (TreeNode tn in commonTree.Nodes)
                    {
                        // Example: with the common "init" selected, the common "init" node gets
                        // index 0, and every private node gets 1, including a private "init".
                        if (tag.LuaType == LuaType.Common && tn.Text == tag.Path)
                        {
                            // Index 0 marks the script in the selected tab. All other nodes reset
                            // to 1.
                            tn.ImageIndex = 0;
                            tn.SelectedImageIndex = 0;
                        }
                        else
                        {
                            tn.ImageIndex = 1;
                            tn.SelectedImageIndex = 1;
                        }

                    }
                    foreach (TreeNode tn in privateTree.Nodes)
                    {
                        if (tag.LuaType == LuaType.Private && tn.Text == tag.Path)
                        {
                            tn.ImageIndex = 0;
                            tn.SelectedImageIndex = 0;
                        }
                        else
                        {
                            tn.ImageIndex = 1;
                            tn.SelectedImageIndex = 1;
                        }
                    }
                    // Update repaints the tree at once, so the new icons show without waiting for
                    // the next paint message.
                    this.tvLua.Update();
                }
            }

        }
        /// <summary>
        /// Fires on selection changes made after the constructor attached it, including user clicks
        /// and the selection done by DropDownNewTab.
        /// </summary>
        void fts_TabStripItemSelectionChanged(TabStripItemChangedEventArgs e)
        {
            SetButtonEnabled();
        }
        /// <summary>
        /// The Edit menu is rebuilt every time it opens. The items are captions only; the code
        /// panel's SetMenuButton presumably wires them to the editor.
        /// </summary>
        void tsmiEdit_DropDownOpening(object sender, EventArgs e)
        {
            // Layout is suspended on the form while the many items are created and added, and it
            // is resumed at the end of the method.
            this.SuspendLayout();
            // Clearing drops the items from the previous opening, so every opening starts again
            // from the same fixed set.
            this.tsmiEdit.DropDownItems.Clear();
            ToolStripMenuItem tsmiUndo = new ToolStripMenuItem();
            ToolStripMenuItem tsmiRedo = new ToolStripMenuItem();
            ToolStripSeparator toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            ToolStripMenuItem tsmiCut = new ToolStripMenuItem();
            ToolStripMenuItem tsmiCopy = new ToolStripMenuItem();
            ToolStripMenuItem tsmiPaste = new ToolStripMenuItem();
            ToolStripSeparator toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            ToolStripMenuItem tsmiFind = new ToolStripMenuItem();
            ToolStripMenuItem tsmiFineNext = new ToolStripMenuItem();
            ToolStripMenuItem tsmiReplace = new ToolStripMenuItem();
            ToolStripSeparator toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            ToolStripMenuItem tsmiToLine = new ToolStripMenuItem();
            ToolStripSeparator toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            ToolStripMenuItem tsmiEscape = new ToolStripMenuItem();
            ToolStripMenuItem tsmiSelectAll = new ToolStripMenuItem();
            ToolStripSeparator toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            ToolStripMenuItem tsmiIndentAndOutdent = new ToolStripMenuItem();
            ToolStripMenuItem tsmiMark = new ToolStripMenuItem();
            // 
            // tsmiUndo
            // 
            tsmiUndo.Name = "tsmiUndo";
            // Width 112 and height 22 for items, and 6 for separators, match the designer defaults
            // used elsewhere in this menu.
            tsmiUndo.Size = new System.Drawing.Size(112, 22);
            // The shortcut appears only as caption text. No ShortcutKeys are assigned to these
            // items here.
            tsmiUndo.Text = "撤消(&U)   Ctrl + Z";
            // 
            // tsmiRedo
            // 
            tsmiRedo.Name = "tsmiRedo";
            tsmiRedo.Size = new System.Drawing.Size(112, 22);
            tsmiRedo.Text = "重做(&R)   Ctrl + Y";
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(109, 6);
            // 
            // tsmiCut
            // 
            tsmiCut.Name = "tsmiCut";
            tsmiCut.Size = new System.Drawing.Size(112, 22);
            tsmiCut.Text = "剪切(&T)   Ctrl + X";
            // 
            // tsmiCopy
            // 
            tsmiCopy.Name = "tsmiCopy";
            tsmiCopy.Size = new System.Drawing.Size(112, 22);
            tsmiCopy.Text = "复制(C)   Ctrl + C";
            // 
            // tsmiPaste
            // 
            tsmiPaste.Name = "tsmiPaste";
            tsmiPaste.Size = new System.Drawing.Size(112, 22);
            tsmiPaste.Text = "粘贴(&V)   Ctrl + V";
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(109, 6);
            // 
            // tsmiFind
            // 
            tsmiFind.Name = "tsmiFind";
            tsmiFind.Size = new System.Drawing.Size(112, 22);
            tsmiFind.Text = "查找(&F)   Ctrl + F";
            // 
            // tsmiFineNext
            // 
            tsmiFineNext.Name = "tsmiFineNext";
            tsmiFineNext.Size = new System.Drawing.Size(112, 22);
            tsmiFineNext.Text = "查找下一个   F3";
            // 
            // tsmiReplace
            // 
            tsmiReplace.Name = "tsmiReplace";
            tsmiReplace.Size = new System.Drawing.Size(112, 22);
            tsmiReplace.Text = "替换(&H)   Ctrl + H";
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(109, 6);
            // 
            // tsmiToLine
            // 
            tsmiToLine.Name = "tsmiToLine";
            tsmiToLine.Size = new System.Drawing.Size(112, 22);
            tsmiToLine.Text = "转到行(&G)   Ctrl + G";
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new System.Drawing.Size(109, 6);
            // 
            // tsmiEscape
            // 
            tsmiEscape.Name = "tsmiEscape";
            tsmiEscape.Size = new System.Drawing.Size(112, 22);
            tsmiEscape.Text = "取消选中状态   Escape";
            // 
            // tsmiSelectAll
            // 
            tsmiSelectAll.Name = "tsmiSelectAll";
            tsmiSelectAll.Size = new System.Drawing.Size(112, 22);
            tsmiSelectAll.Text = "全选   Ctrl + A";
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new System.Drawing.Size(109, 6);
            // 
            // tsmiIndentAndOutdent
            // 
            tsmiIndentAndOutdent.Name = "tsmiIndentAndOutdent";
            tsmiIndentAndOutdent.Size = new System.Drawing.Size(112, 22);
            // tsmiIndentAndOutdent and tsmiMark are parent items. Their children are added below,
            // and only when a tab is open.
            tsmiIndentAndOutdent.Text = "缩进";
            // 
            // tsmiMark
            // 
            tsmiMark.Name = "tsmiMark";
            tsmiMark.Size = new System.Drawing.Size(112, 22);
            tsmiMark.Text = "书签(&K)";
            this.tsmiEdit.DropDownItems.AddRange(new ToolStripItem[] { 
                    tsmiUndo,
                    tsmiRedo,
                    toolStripSeparator2,
                    tsmiCut,
                    tsmiCopy,
                    tsmiPaste,
                    toolStripSeparator3,
                    tsmiFind,
                    tsmiFineNext,
                    tsmiReplace,
                    toolStripSeparator4,
                    tsmiToLine,
                    toolStripSeparator5,
                    tsmiEscape,
                    tsmiSelectAll,
                    toolStripSeparator6,
                    tsmiIndentAndOutdent,
                    tsmiMark
            });
            FATabStripItem tab = this.fts.SelectedItem;
            if (fts.Items.Count == 0)
            {
                tab = null;
            }

            // The submenus are filled only when a tab is open. With no tab, every item is
            // disabled.
            if (tab != null)
            {
                if (tab.Tag != null)
                {
                    ToolStripMenuItem tsmiOutdent = new ToolStripMenuItem();
                    tsmiOutdent.Text = "向左缩进(选中状态) Shit + Tab";
                    tsmiOutdent.Size = new System.Drawing.Size(112, 22);
                    tsmiOutdent.Name = "tsmiOutdent";
                    ToolStripMenuItem tsmiIndent = new ToolStripMenuItem();
                    tsmiIndent.Text = "向右缩进   Tab";
                    tsmiIndent.Name = "tsmiIndent";
                    tsmiIndent.Size = new System.Drawing.Size(112, 22);
                    tsmiIndentAndOutdent.DropDownItems.AddRange(new ToolStripItem[] { 
                            tsmiOutdent,
                            tsmiIndent
                    });

                    ToolStripMenuItem tsmiDeletePreMark = new ToolStripMenuItem();
                    tsmiDeletePreMark.Text = "上一个书签   Shit + F2";
                    tsmiDeletePreMark.Name = "tsmiPreMark";
                    tsmiDeletePreMark.Size = new System.Drawing.Size(112, 22);
                    ToolStripMenuItem tsmiDeleteNextMark = new ToolStripMenuItem();
                    tsmiDeleteNextMark.Text = "下一个书签      F2";
                    tsmiDeleteNextMark.Name = "tsmiNextMark";
                    tsmiDeleteNextMark.Size = new System.Drawing.Size(112, 22);
                    ToolStripMenuItem tsmiDeleteAddMark = new ToolStripMenuItem();
                    tsmiDeleteAddMark.Text = "添加/删除书签     Ctrl + F2";
                    tsmiDeleteAddMark.Name = "tsmiDeleteAddMark";
                    tsmiDeleteAddMark.Size = new System.Drawing.Size(112, 22);
                    tsmiMark.DropDownItems.AddRange(new ToolStripItem[] { 
                            tsmiDeletePreMark,
                            tsmiDeleteNextMark,
                            tsmiDeleteAddMark
                    });

                    // Called after the submenus are filled, so the panel receives the complete
                    // menu, indent and bookmark children included.
                    LuaTag tag = tab.Tag as LuaTag;
                    // The code panel takes over the rebuilt menu for the selected tab.
                    tag.CodePanel.SetMenuButton(this.tsmiEdit);
                }
            }
            else
            {
                // With no tab there is no panel to act on. The two parent items are disabled as
                // well, and their submenus stay empty in this branch.
                tsmiUndo.Enabled = false;
                tsmiRedo.Enabled = false;
                tsmiCut.Enabled = false;
                tsmiCopy.Enabled = false;
                tsmiPaste.Enabled = false;
                tsmiSelectAll.Enabled = false;
                tsmiFind.Enabled = false;
                tsmiFineNext.Enabled = false;
                tsmiReplace.Enabled = false;
                tsmiToLine.Enabled = false;
                tsmiEscape.Enabled = false;
                tsmiIndentAndOutdent.Enabled = false;
                tsmiMark.Enabled = false;
            }
            // ResumeLayout followed by PerformLayout applies the layout that was suspended at the
            // start of the method.
            this.ResumeLayout();
            this.PerformLayout();
        }

        /// <summary>
        /// 保存打开的文件的信息
        /// </summary>
        void SaveLayOut()
        {
            //保存访问信息
            LuaConfig.GetInstance().ReadConfig();
            //根据portfoliID+"$"+StrategyID作为key
            string key = BaseForm.GetSystemDataHandler(guid).PortfolioID + "$" + BaseForm.GetSystemDataHandler(guid).StrategyID;
            // The key's list is replaced rather than cleared, so a caller still iterating the old
            // list is unaffected.
            LuaConfig.GetInstance().DicConfig[key] = new List<OpenedLua>();
            // Tabs without a Tag are not recorded, so they do not come back on the next open.
            foreach (FATabStripItem fat in this.fts.Items)
            {
                if (fat.Tag != null)
                {
                    LuaTag tag = fat.Tag as LuaTag;
                    OpenedLua openedLua = new OpenedLua();
                    openedLua.Path = tag.Path;
                    // "1" is common and "2" is private, the same codes the constructor reads back.
                    openedLua.Type = tag.LuaType == LuaType.Common ? "1" : "2";
                    if (this.fts.SelectedItem == fat)
                    {
                        // At most one entry is marked, because only one tab can be SelectedItem.
                        // The constructor later restores that entry as the active tab.
                        openedLua.Selected = true;
                    }
                    else
                    {
                        openedLua.Selected = false;
                    }
                    LuaConfig.GetInstance().DicConfig[key].Add(openedLua);
                }
            }
            // Written at once, so the stored layout follows every tab opened and every RemoveTab
            // call, not only the closing of the form.
            LuaConfig.GetInstance().WriteConfig();
        }

        /// <summary>
        /// Open tabs are remembered on close so the next CodeEdit for the same portfolio and
        /// strategy restores them.
        /// </summary>
        void CodeEdit_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            SaveLayOut();
        }

        /// <summary>
        /// Opens or switches to the script named by a menu item. The Tag "1" or "2" chooses the
        /// type. This handler is also called with a null event argument from tsmiDisplayAll_Click.
        /// </summary>
        void tsmi_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
            if (tsmi.Tag != null)
            {
                // The item text is the script path, the same string as LuaTag.Path and the tree
                // node text. e is never read, so a null argument is harmless.
                string path = tsmi.Text;
                #region 查找已经打开的，如果找到了就转到
                foreach (FATabStripItem tab in this.fts.Items)
                {
                    if (tab.Tag != null)
                    {
                        LuaTag tag = tab.Tag as LuaTag;
                        if (path == tag.Path)
                        {
                            if (tsmi.Tag.ToString() == "1")
                            {
                                // A private tab with the same path is not a match, so the search
                                // moves on to the next tab.
                                if (tag.LuaType != LuaType.Common)
                                {
                                    continue;
                                }
                                fts.SelectedItem = tab;
                                return;
                            }
                            else if (tsmi.Tag.ToString() == "2")
                            {
                                if (tag.LuaType == LuaType.Private)
                                {
                                    fts.SelectedItem = tab;
                                    return;
                                }
                            }
                        }
                    }
                }
                #endregion
                {
                    // No open tab matched this path and type, so a new tab is opened. newFlag is
                    // false because this script already has its menu entry and node.
                    LuaTag tag = new LuaTag();
                    tag.CodePanel = new ScintillaNETPanel();
                    tag.CodePanel.NotInSmFlag=false;
                    tag.Path = path;

                    if (tsmi.Tag.ToString() == "1")
                    {
                        tag.LuaType = LuaType.Common;
                        // Common scripts start locked and disabled, as they do when opened from
                        // the tree.
                        tag.CodePanel.Enabled = false;
                        tag.ReadOnly = true;

                    }
                    else if (tsmi.Tag.ToString() == "2")
                    {
                        tag.LuaType = LuaType.Private;
                    }
                    DropDownNewTab(tag, false);
                }
            }

        }

        void tsmiExit_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, and CodeEdit_FormClosing then saves the layout.
            this.Close();
        }

        void tsmiOutPut_Click(object sender, EventArgs e)
        {
            FATabStripItem tab = this.fts.SelectedItem;
            if (fts.Items.Count == 0)
            {
                tab = null;
            }
            if (tab != null)
            {
                if (tab.Tag != null)
                {
                    LuaTag tag = tab.Tag as LuaTag;
                    // The script path is offered as the default file name.
                    this.sfdLua.FileName = tag.Path;
                    // Only the caption says "XML Files". The pattern itself is *.lua.
                    this.sfdLua.Filter = "XML Files(*.lua)|*.lua|All Files(*.*)|*.*";
                    this.sfdLua.FilterIndex = 1;
                    // CheckFileExists is false, so the user may name a file that does not exist
                    // yet.
                    this.sfdLua.CheckFileExists = false;
                    this.sfdLua.RestoreDirectory = true;
                    DialogResult result = this.sfdLua.ShowDialog();
                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        // Only the current editor text is written. The stored script, the tab
                        // title and its "*" marker are left unchanged.
                        LuaManager.GetInstance().OutPutLua(this.sfdLua.FileName, tag.CodePanel.CodeText);
                    }
                }
            }

        }

        void tsmiNew_Click(object sender, EventArgs e)
        {
            // Shown modeless with this form as owner, so the editor stays usable while CreateLua
            // is open.
            CreateLua createLua = new CreateLua(this,guid);
            createLua.Show(this);
        }


        /// <summary>
        /// Creates a tab for the script, loads its text and checks it by running it in a fresh Lua
        /// state. Returns null and disposes the panel and tab if loading or running fails.
        /// </summary>
        public FATabStripItem DropDownNewTab(LuaTag luaTag, bool newFlag)
        {
            FATabStripItem tab = new FATabStripItem();
            // The suffix " - 公共" or " - 私有" follows the path. RenameLua replaces the path inside
            // this title.
            tab.Title = luaTag.LuaType == LuaType.Common ? luaTag.Path + " - 公共" : luaTag.Path + " - 私有";
            if (luaTag.ReadOnly)
            {
                tab.Title += "(锁定)";
            }
            // The panel is added to the tab before the test run, which is why the failure path
            // disposes both of them.
            tab.Controls.Add(luaTag.CodePanel);
            String str = LuaManager.GetInstance().ReadLua(guid,luaTag.Path + ".lua", luaTag.LuaType);
            Lua lua;
            try
            {
                lua = new Lua();
                // Running the text executes the whole script at open time. A script whose
                // top-level code raises an error cannot be opened in a tab at all.
                lua.DoString(str);
                lua.Dispose();
            }
            catch (Exception ex)
            {
                // The message uses the full title, including "(锁定)" when a common script is opened
                // locked.
                BaseMessageBox.Show("打开\"" + tab.Title + "\"失败:" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                luaTag.CodePanel.Dispose();
                tab.Dispose();
                tab = null;
                return tab;
            }


            luaTag.CodePanel.CodeText = str;
            // Set after CodeText is assigned, so the loaded text sets the flag.
            luaTag.CodePanel.IsModify_Flag = true;
            luaTag.CodePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            luaTag.CodePanel.BringToFront();
            // Tag is assigned before the tab joins the strip, so every tab this method adds has
            // its LuaTag by the time it appears in fts.Items.
            tab.Tag = luaTag;
            this.fts.Items.Add(tab);
            // newFlag is true only for a newly created script, which also needs a menu entry and a
            // tree node.
            if (newFlag)
            {
                //顶部菜单
                if (luaTag.LuaType == LuaType.Common)
                {
                    // Uses the same Tag codes, icon index and node menu as the constructor, so a
                    // new script behaves like one that was listed at startup.
                    ToolStripMenuItem tsmi = new ToolStripMenuItem(luaTag.Path);
                    tsmi.Tag = "1";
                    this.tsmiCommon.DropDownItems.Add(tsmi);
                    tsmi.Click += new EventHandler(tsmi_Click);
                    //左侧的树
                    TreeNode tn = new TreeNode(luaTag.Path);
                    tn.Tag = "root1";
                    commonTree.Nodes.Add(tn);
                    tn.ImageIndex = 1;
                    tn.ContextMenuStrip = GetLuaRightMenu();
                }
                else if (luaTag.LuaType == LuaType.Private)
                {
                    //顶部菜单
                    ToolStripMenuItem tsmi = new ToolStripMenuItem(luaTag.Path);
                    tsmi.Tag = "2";
                    this.tsmiPrivate.DropDownItems.Add(tsmi);
                    tsmi.Click += new EventHandler(tsmi_Click);
                    //左侧的树
                    TreeNode tn = new TreeNode(luaTag.Path);
                    tn.Tag = "root2";
                    privateTree.Nodes.Add(tn);
                    tn.ImageIndex = 1;
                    tn.ContextMenuStrip = GetLuaRightMenu();
                }
            }
            // Selecting the new tab makes it the entry SaveLayOut marks as Selected and the panel
            // SetButtonEnabled enables.
            fts.SelectedItem = tab;
            // Every opened tab rewrites the saved layout immediately, including tabs reopened
            // during construction.
            SaveLayOut();
            // Disables every other panel, hands the toolbar buttons to this one, and updates the
            // tree icons.
            SetButtonEnabled();
            // Callers that ignore the result still get the tab selected. The result is null only
            // when loading failed.
            return tab;
        }
        /// <summary>
        /// Closes the selected tab and drops its menu entry by path. If several entries match, only
        /// the last one is removed. The tree node is left for the caller to handle.
        /// </summary>
        public void RemoveTab()
        {
            FATabStripItem tab = this.fts.SelectedItem;
            if (fts.Items.Count == 0)
            {
                tab = null;
            }

            if (tab != null)
            {
                if (tab.Tag != null)
                {
                    LuaTag tag = tab.Tag as LuaTag;
                    #region 删除菜单
                    ToolStripMenuItem tsmi;
                    switch (tag.LuaType)
                    {
                        case LuaType.Common:
                            tsmi = null;
                            foreach (ToolStripMenuItem t in this.tsmiCommon.DropDownItems)
                            {
                                if (t.Text == tag.Path)
                                {
                                    tsmi = t;
                                }
                            }
                            // The removal is done after the loop, because a collection cannot
                            // change while it is being enumerated.
                            if (tsmi != null)
                            {
                                this.tsmiCommon.DropDownItems.Remove(tsmi);
                            }
                            break;
                        case LuaType.Private:
                            tsmi = null;
                            foreach (ToolStripMenuItem t in this.tsmiPrivate.DropDownItems)
                            {
                                if (t.Text == tag.Path)
                                {
                                    tsmi = t;
                                }
                            }
                            if (tsmi != null)
                            {
                                this.tsmiPrivate.DropDownItems.Remove(tsmi);
                            }
                            break;
                    }
                    #endregion
                    // The tab leaves the strip before the layout is written, so the closed script
                    // is not remembered.
                    fts.RemoveTab(tab);
                    #region 保存打开的文件信息
                    SaveLayOut();
                    #endregion
                }
            }
        }
        /// <summary>
        /// Closes the tab only. The script's menu and tree entries stay.
        /// </summary>
        void tsmiClose_Click(object sender, EventArgs e)
        {
            // This does not call SaveLayOut. The closed tab drops out of the stored layout the
            // next time a tab opens or the form closes.
            if (this.fts.SelectedItem != null && fts.Items.Count>0)
            {
                this.fts.RemoveTab(this.fts.SelectedItem);
            }
        }

        /// <summary>
        /// After confirmation, closes the tab and removes the menu, the tree node and the file.
        /// Common scripts get a stronger warning.
        /// </summary>
        void tsmiDelete_Click(object sender, EventArgs e)
        {
            FATabStripItem tab = this.fts.SelectedItem;
            if (fts.Items.Count == 0)
            {
                tab = null;
            }
            if (tab != null)
            {
                if (tab.Tag != null)
                {
                    LuaTag luaTag = tab.Tag as LuaTag;
                    {
                        #region 确定要删除吗？
                        string confirm = string.Empty;
                        // The script type decides the warning text shown in the confirmation
                        // dialog.
                        switch (luaTag.LuaType)
                        {
                            case LuaType.Common:
                                confirm = "删除公共脚本可能会导致程序运行不正常，是否确认删除?";
                                break;
                            case LuaType.Private:
                                confirm = "是否确认删除?";
                                break;
                        }
                        System.Windows.Forms.DialogResult result = BaseMessageBox.Show(confirm,
                            "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        // Declining leaves the tab, the menu entry, the node and the file in
                        // place.
                        if (result == System.Windows.Forms.DialogResult.Yes)
                        {
                            // Must run while the tab is still selected, because RemoveTab acts on
                            // the selected tab.
                            RemoveTab();
                            #region 移除树上的节点
                            // luaTag was read before RemoveTab, so its path and type are still
                            // usable after the tab is gone.
                            TreeNode tn;
                            switch (luaTag.LuaType)
                            {
                                case LuaType.Private:
                                    tn = null;
                                    // As in RemoveTab, the last node whose text matches is the one
                                    // removed.
                                    foreach (TreeNode t in privateTree.Nodes)
                                    {
                                        if (t.Text == luaTag.Path)
                                        {
                                            tn = t;
                                        }
                                    }
                                    if (tn != null)
                                    {
                                        privateTree.Nodes.Remove(tn);
                                    }
                                    break;
                                case LuaType.Common:
                                    tn = null;
                                    foreach (TreeNode t in commonTree.Nodes)
                                    {
                                        if (t.Text == luaTag.Path)
                                        {
                                            tn = t;
                                        }
                                    }
                                    if (tn != null)
                                    {
                                        commonTree.Nodes.Remove(tn);
                                    }
                                    break;
                            }

                            #endregion
                            #region 删除lua文件
                            // The file is deleted last, after the tab, the menu entry and the node
                            // have already been removed.
                            LuaManager.GetInstance().DeleteLua(guid, luaTag.Path + ".lua", luaTag.LuaType);
                            #endregion
                        }
                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the selected tab's text with an imported file. Nothing is written until the
        /// script is saved.
        /// </summary>
        void tsmiInput_Click(object sender, EventArgs e)
        {
            FATabStripItem tab = this.fts.SelectedItem;
            if (fts.Items.Count == 0)
            {
                tab = null;
            }
            if (tab != null)
            {
                if (tab.Tag != null)
                {
                    LuaTag tag = tab.Tag as LuaTag;
                    // The script path is offered as the default file name.
                    this.ofdLua.FileName = tag.Path;
                    this.ofdLua.Filter = "XML Files(*.lua)|*.lua|All Files(*.*)|*.*";
                    this.ofdLua.FilterIndex = 1;
                    // CheckFileExists is false, so a name typed by the user is accepted and passed
                    // to InPutLua unchanged.
                    this.ofdLua.CheckFileExists = false;
                    this.ofdLua.RestoreDirectory = true;
                    DialogResult result = this.ofdLua.ShowDialog();
                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        string luaStr = LuaManager.GetInstance().InPutLua(this.ofdLua.FileName);
                        // The imported text is not test-run here. It is checked only when it is
                        // saved or when a syntax check runs.
                        tag.CodePanel.CodeText = luaStr;
                    }
                }
            }
        }

        /// <summary>
        /// Checking runs the script with DoString, so it reports runtime errors as well as syntax
        /// errors.
        /// </summary>
        void tsmiCheckSyntax_Click(object sender, EventArgs e)
        {
            FATabStripItem tab = this.fts.SelectedItem;
            if (fts.Items.Count == 0)
            {
                tab = null;
            }
            if (tab != null)
            {
                if (tab.Tag != null)
                {
                    LuaTag tag = tab.Tag as LuaTag;
                    // The quoted title, with any trailing "*" removed, starts both result
                    // messages.
                    StringBuilder sb = new StringBuilder();
                    sb.Append("\"");
                    if (tab.Title.EndsWith("*"))
                    {
                        sb.Append(tab.Title.Substring(0, tab.Title.Length - 1));
                    }
                    else
                    {
                        sb.Append(tab.Title);
                    }
                    sb.Append("\"");
                    try
                    {
                        Lua lua = new Lua();
                        // The success message appears only after the whole script has run without
                        // an exception.
                        lua.DoString(tag.CodePanel.CodeText);
                        BaseMessageBox.Show(sb + "没有语法错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    catch (Exception ex)
                    {
                        BaseMessageBox.Show(sb + "存在语法错误：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the selected tab, or null when the strip is empty. Outside callers therefore get
        /// the same empty-strip rule as the handlers in this class.
        /// </summary>
        public FATabStripItem GetSelectTab
        {
            get
            {
                FATabStripItem tab = this.fts.SelectedItem;
                if (fts.Items.Count == 0)
                {
                    tab = null;
                }
                return tab;
            }
        }
        void tsmiRename_Click(object sender, EventArgs e)
        {
            FATabStripItem tab = this.fts.SelectedItem;
            if (fts.Items.Count == 0)
            {
                tab = null;
            }
            if (tab != null)
            {
                if (tab.Tag != null)
                {
                    LuaTag tag = tab.Tag as LuaTag;
                    // RenameLua is the form; it calls back into the RenameLua method below with
                    // the new name.
                    RenameLua renameForm = new RenameLua(this,guid);
                    renameForm.Show(this);
                }
            }

        }
        /// <summary>
        /// Renames the selected script's file and updates the tab title, the menu entry and the
        /// tree node before changing tag.Path. The lookups match on the old path, so tag.Path must
        /// change last.
        /// </summary>
        public void RenameLua(String newName)
        {
            FATabStripItem tab = this.fts.SelectedItem;
            if (fts.Items.Count == 0)
            {
                tab = null;
            }
            if (tab != null)
            {
                if (tab.Tag != null)
                {
                    LuaTag tag = tab.Tag as LuaTag;
                    #region 重命名lua文件

                    // The file is renamed before any change to the UI. If that call throws, the
                    // tab, the menu and the tree keep the old name.
                    LuaManager.GetInstance().RenameLua(guid, tag.Path + ".lua", newName + ".lua", tag.LuaType);
                    #endregion
                    #region 更改打开的选项卡；LuaMenu ; Tree上的路径
                    // Replace changes every occurrence of the old path in the title, not only the
                    // leading one.
                    tab.Title = tab.Title.Replace(tag.Path, newName);
                    // Example: renaming "util" to "core" turns the title "util - 私有*" into "core -
                    // 私有*", and turns the private menu entry and node "util" into "core".
                    switch (tag.LuaType)
                    {
                        case LuaType.Common:
                            // Every item with the old text is renamed, whereas RemoveTab removes
                            // only the last match.
                            foreach (ToolStripItem item in this.tsmiCommon.DropDownItems)
                            {
                                if (item.Text == tag.Path)
                                {
                                    item.Text = newName;
                                }
                            }
                            foreach (TreeNode node in commonTree.Nodes)
                            {
                                if (node.Text == tag.Path)
                                {
                                    node.Text = newName;
                                }
                            }
                            break;
                        case LuaType.Private:
                            foreach (ToolStripItem item in this.tsmiPrivate.DropDownItems)
                            {
                                if (item.Text == tag.Path)
                                {
                                    item.Text = newName;
                                }
                            }
                            foreach (TreeNode node in privateTree.Nodes)
                            {
                                if (node.Text == tag.Path)
                                {
                                    node.Text = newName;
                                }
                            }
                            break;

                    }
                    tag.Path = newName;
                    #endregion
                }
            }

        }

        /// <summary>
        /// Opens every listed script. Scripts that are already open are only switched to.
        /// </summary>
        void tsmiDisplayAll_Click(object sender, EventArgs e)
        {
            // Opening with newFlag false never adds menu items, so these collections stay
            // unchanged while they are being enumerated.
            foreach (var item in this.tsmiCommon.DropDownItems)
            {
                // Each script that opens runs its own SaveLayOut and SetButtonEnabled, and the
                // last one opened ends up selected. Scripts that are already open are only
                // selected.
                tsmi_Click(item, null);
            }
            foreach (var item in this.tsmiPrivate.DropDownItems)
            {
                tsmi_Click(item, null);
            }
        }


        /// <summary>
        /// Saves every tab that runs without error. A failing tab is reported and skipped, and the
        /// others are still saved.
        /// </summary>
        void tsmiSaveAll_Click(object sender, EventArgs e)
        {
            // Tabs are handled one at a time in strip order, and each one gets its own Lua state.
            foreach (FATabStripItem tab in this.fts.Items)
            {
                LuaTag tag = tab.Tag as LuaTag;
                Lua lua = null;
                try
                {
                    lua = new Lua();
                    lua.DoString(tag.CodePanel.CodeText);
                }
                catch (Exception ex)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("\"");
                    if (tab.Title.EndsWith("*"))
                    {
                        sb.Append(tab.Title.Substring(0, tab.Title.Length - 1));
                    }
                    else
                    {
                        sb.Append(tab.Title);
                    }
                    sb.Append("\"");
                    BaseMessageBox.Show(ex.Message, "保存" + sb + "失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // continue moves on to the next tab without writing this one, so its "*" stays
                    // in place.
                    continue;
                }
                LuaManager.GetInstance().WriteLua(guid, tag.Path + ".lua", tag.CodePanel.CodeText, tag.LuaType);
                // LuaTools is rebuilt after each successful write, so it reflects every script
                // saved up to that point.
                BaseForm.GetDialogWorkSpace(guid).LuaTools = new SMLibrary.SMGui.Utils.LuaTools(BaseForm.GetDialogWorkSpace(guid).GetLuaScript(), guid);
                if (tab.Title.EndsWith("*"))
                {
                    tab.Title = tab.Title.Remove(tab.Title.Length - 1);
                }
            }
        }
        #region Edit菜单进行复用
        void tsbtnFind_Click(object sender, EventArgs e)
        {
            FATabStripItem tab = this.fts.SelectedItem;
            if (fts.Items.Count == 0)
            {
                tab = null;
            }
            if (tab != null)
            {
                if (tab.Tag != null)
                {
                    LuaTag tag = tab.Tag as LuaTag;
                    // Opens the find view of the selected tab's editor. With no tab, nothing
                    // happens.
                    tag.CodePanel.ScintillaControl.FindReplace.ShowFind();
                }
            }
        }

        void tsbtnFineNext_Click(object sender, EventArgs e)
        {
            FATabStripItem tab = this.fts.SelectedItem;
            if (fts.Items.Count == 0)
            {
                tab = null;
            }
            if (tab != null)
            {
                if (tab.Tag != null)
                {
                    LuaTag tag = tab.Tag as LuaTag;
                    // Runs FindNext on the find-and-replace window of the selected tab's editor.
                    tag.CodePanel.ScintillaControl.FindReplace.Window.FindNext();
                }
            }
        }

        void tsbtnReplace_Click(object sender, EventArgs e)
        {
            FATabStripItem tab = this.fts.SelectedItem;
            if (fts.Items.Count == 0)
            {
                tab = null;
            }
            if (tab != null)
            {
                if (tab.Tag != null)
                {
                    LuaTag tag = tab.Tag as LuaTag;
                    // Opens the replace view of the same find-and-replace component that Find
                    // uses.
                    tag.CodePanel.ScintillaControl.FindReplace.ShowReplace();
                }
            }
        }

        void tsbtnSelectAll_Click(object sender, EventArgs e)
        {
            FATabStripItem tab = this.fts.SelectedItem;
            if (fts.Items.Count == 0)
            {
                tab = null;
            }
            if (tab != null)
            {
                if (tab.Tag != null)
                {
                    LuaTag tag = tab.Tag as LuaTag;
                    // Selects the whole text of the selected tab's editor only, not of the other
                    // tabs.
                    tag.CodePanel.ScintillaControl.Selection.SelectAll();
                }
            }
        }

        void tsbtnEscape_Click(object sender, EventArgs e)
        {
            FATabStripItem tab = this.fts.SelectedItem;
            if (fts.Items.Count == 0)
            {
                tab = null;
            }
            if (tab != null)
            {
                if (tab.Tag != null)
                {
                    LuaTag tag = tab.Tag as LuaTag;
                    // Clears the selection in the selected tab's editor and leaves the text
                    // unchanged.
                    tag.CodePanel.ScintillaControl.Selection.SelectNone();
                }
            }
        }

        void tsbtnToLine_Click(object sender, EventArgs e)
        {
            FATabStripItem tab = this.fts.SelectedItem;
            if (fts.Items.Count == 0)
            {
                tab = null;
            }
            if (tab != null)
            {
                if (tab.Tag != null)
                {
                    LuaTag tag = tab.Tag as LuaTag;
                    // Opens the editor's go-to-line dialog for the selected tab.
                    tag.CodePanel.ScintillaControl.GoTo.ShowGoToDialog();
                }
            }
        }

        void tsbtnOutDent_Click(object sender, EventArgs e)
        {
            FATabStripItem tab = this.fts.SelectedItem;
            if (fts.Items.Count == 0)
            {
                tab = null;
            }
            if (tab != null)
            {
                if (tab.Tag != null)
                {
                    LuaTag tag = tab.Tag as LuaTag;
                    // Line numbers come from the selection, so the caret's line alone is affected
                    // when nothing is selected.
                    int startLine = tag.CodePanel.ScintillaControl.Selection.Range.StartingLine.Number;
                    int endLine = tag.CodePanel.ScintillaControl.Selection.Range.EndingLine.Number;
                    for (int i = startLine; i <= endLine; i++)
                    {
                        int scope = tag.CodePanel.ScintillaControl.NativeInterface.GetLineIndentation(i);
                        // Outdents by 4 columns per click for each selected line.
                        tag.CodePanel.ScintillaControl.NativeInterface.SetLineIndentation(i, scope - 4);
                    }
                }
            }
        }

        void tsbtnIndent_Click(object sender, EventArgs e)
        {
            FATabStripItem tab = this.fts.SelectedItem;
            if (fts.Items.Count == 0)
            {
                tab = null;
            }
            if (tab != null)
            {
                if (tab.Tag != null)
                {
                    LuaTag tag = tab.Tag as LuaTag;
                    int startLine = tag.CodePanel.ScintillaControl.Selection.Range.StartingLine.Number;
                    int endLine = tag.CodePanel.ScintillaControl.Selection.Range.EndingLine.Number;
                    // Uses the same inclusive line range as outdent. Example: a single line with
                    // indentation 0 ends up with indentation 4.
                    for (int i = startLine; i <= endLine; i++)
                    {
                        int scope = tag.CodePanel.ScintillaControl.NativeInterface.GetLineIndentation(i);
                        // Indents by 4 columns per click for each selected line.
                        tag.CodePanel.ScintillaControl.NativeInterface.SetLineIndentation(i, scope + 4);
                    }
                }
            }
        }

        private void tsbtnAddOrDeleteMark_Click(object sender, EventArgs e)
        {
            FATabStripItem tab = this.fts.SelectedItem;
            if (fts.Items.Count == 0)
            {
                tab = null;
            }
            if (tab != null)
            {
                if (tab.Tag != null)
                {
                    LuaTag tag = tab.Tag as LuaTag;
                    // Adding or removing the bookmark on the current line is handled by the
                    // panel's own method.
                    tag.CodePanel.DelegateDeleteAddMark();
                }
            }
        }

        private void tsbtnPreMark_Click(object sender, EventArgs e)
        {
            FATabStripItem tab = this.fts.SelectedItem;
            if (fts.Items.Count == 0)
            {
                tab = null;
            }
            if (tab != null)
            {
                if (tab.Tag != null)
                {
                    LuaTag tag = tab.Tag as LuaTag;
                    Marker mk = tag.CodePanel.ScintillaControl.Markers.FindPreviousMarker();
                    // A null marker means there is no earlier bookmark, so the caret stays where
                    // it is.
                    if (mk != null)
                    {
                        int ln = mk.Number;
                        tag.CodePanel.ScintillaControl.GoTo.Line(ln);
                    }
                }
            }
        }


        void tsbtnNextMark_Click(object sender, EventArgs e)
        {
            FATabStripItem tab = this.fts.SelectedItem;
            if (fts.Items.Count == 0)
            {
                tab = null;
            }
            if (tab != null)
            {
                if (tab.Tag != null)
                {
                    LuaTag tag = tab.Tag as LuaTag;
                    Marker mk = tag.CodePanel.ScintillaControl.Markers.FindNextMarker();
                    // A null marker means there is no later bookmark, so the caret stays where it
                    // is.
                    if (mk != null)
                    {
                        int ln = mk.Number;
                        tag.CodePanel.ScintillaControl.GoTo.Line(ln);
                    }
                }
            }
        }
        #endregion
        #endregion

    }
}
