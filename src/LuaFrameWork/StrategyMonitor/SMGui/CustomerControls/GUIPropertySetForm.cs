/*
 * Edits the XML document held for one guid in a Scintilla editor, then applies it back or moves it
 * to and from files. The constructor fetches CurrentXMLTXT from BaseForm.GetXmlHandler(guid),
 * re-indents it and shows it. The user can import a file, export the text to a file, or press
 * "use". Pressing "use" checks that the text parses, stores it back into the same handler, posts
 * message 5124 to the main form's window handle, drops the saved layout size for this portfolio
 * and strategy, and closes the form. Toolbar buttons forward to the editor's undo, clipboard, find
 * and selection features, and closing the form re-enables a MainForm owner.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.IO;
using System.Text;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Common;
using LuaFrameWork.SystemFile;
using System.Reflection;

using ScintillaNet;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;

namespace StrategyMonitor.SMGui.CustomerControls
{
    public class GUIPropertySetForm : BaseParentForm
    {
        private IContainer components;
        private System.Windows.Forms.Button inputXML;
        private System.Windows.Forms.Button outputXML;
        private System.Windows.Forms.Button use;
        private System.Windows.Forms.Button closeForm;
        private System.Windows.Forms.OpenFileDialog dlgOpenXMLFile;
        private System.Windows.Forms.SaveFileDialog DlgSaveToXML;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbtnUndo;
        private System.Windows.Forms.ToolStripButton tsbtnRedo;
        private System.Windows.Forms.ToolStripButton tsbtnCut;
        private System.Windows.Forms.ToolStripButton tsbtnCopy;
        private System.Windows.Forms.ToolStripButton tsbtnPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbtnSelectAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsbtnFind;
        private System.Windows.Forms.ToolStripButton tsbtnReplace;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tsbtnFindNext;
        private ScintillaNet.Scintilla textEditorControl;

        /// <summary>
        /// Logger named after the declaring class; it records only form load and close.
        /// </summary>
        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Key passed to BaseForm.GetSystemDataHandler and BaseForm.GetXmlHandler to find the data
        /// this form edits; the constructor sets it before any handler runs.
        /// </summary>
        private string guid = string.Empty;

        public GUIPropertySetForm(string guid)
            : base()
        {
            this.guid = guid;
            InitializeComponent();

            //添加窗体的图标 
            CommonClass.SetFormIcon(this);

            // With no system data handler, the editor keeps its designer content and nothing is
            // loaded.
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                // A null or empty CurrentXMLTXT clears the editor instead of being parsed.
                if (BaseForm.GetXmlHandler(guid).CurrentXMLTXT != null && BaseForm.GetXmlHandler(guid).CurrentXMLTXT.Length > 0)
                {
                    XmlDocument Doc = new XmlDocument();
                    // Malformed stored text makes LoadXml throw, and nothing in the constructor
                    // catches it, so construction fails.
                    Doc.LoadXml(BaseForm.GetXmlHandler(guid).CurrentXMLTXT);

                    StringBuilder sb = new StringBuilder();
                    StringWriter sw = new StringWriter(sb);
                    XmlTextWriter writer = new XmlTextWriter(sw);
                    // Indents one tab per nesting level, so "<a><b/></a>" is shown as "<a>", a
                    // line "\t<b />", then "</a>".
                    writer.Formatting = Formatting.Indented;
                    writer.Indentation = 1;
                    writer.IndentChar = '\t';
                    Doc.WriteContentTo(writer);

                    this.textEditorControl.Text = sb.ToString();

                    sw.Flush();
                    sw.Close();
                    writer.Flush();
                    writer.Close();
                }
                else
                {
                    this.textEditorControl.Text = "";

                }

            }

            // Sets the first enabled state of Paste, Undo and Redo before the TextChanged handler
            // is attached.
            updatetoolStripButtonMenu();

            //和UI中[View->Show Line Numbers]效果相同，作用相同
            this.textEditorControl.Margins.Margin0.Width = 20;

            //和UI中[View->Show Fold Margin]效果相同，作用相同
            this.textEditorControl.Margins.Margin0.Type = MarginType.Symbol;
            // Margin1 shows line numbers in a 25-pixel column; Margin0 holds symbols and Margin2
            // is 20 pixels wide.
            this.textEditorControl.Margins.Margin1.Width = 25;
            this.textEditorControl.Margins.Margin1.Type = MarginType.Number;
            this.textEditorControl.Margins.Margin2.Width = 20;


            //和UI中[View->Show Bracket Highlighting]效果相同，作用相同
            this.textEditorControl.Margins.FoldMarginColor = Color.White;
            this.textEditorControl.IsBraceMatching = true;

            // Selects the XML lexer so the editor colours tags and attributes.
            textEditorControl.ConfigurationManager.Language = "xml";

            ////##############添加UI的事件响应，调用相应的相应函数#################

            this.textEditorControl.TextChanged += new EventHandler<EventArgs>(textEditorControl_TextChanged);

            // Keeps the import, export and apply buttons centred along the bottom whenever the
            // form is resized.
            this.Resize += new EventHandler(GUIPropertySetForm_Resize);
        }

        private void GUIPropertySetForm_Resize(object sender, EventArgs e)
        {
            // For an 800 by 600 form the buttons land at x 180, 350 and 520, all at y 500;
            // closeForm keeps its designer position.
            inputXML.Location = new System.Drawing.Point(this.Width / 2 - 220, this.Height - 100);
            outputXML.Location = new System.Drawing.Point(this.Width / 2 - 50, this.Height - 100);
            use.Location = new System.Drawing.Point(this.Width / 2 + 120, this.Height - 100);
        }
        /// <summary>
        /// Set true by Document_DocumentChanged and reset to false after a file import or a
        /// successful export.
        /// </summary>
        private bool IsModified;

        /// <summary>
        /// Refreshes the same three buttons as updatetoolStripButtonMenu after every edit; Cut,
        /// Copy, Find and Select All stay enabled all the time.
        /// </summary>
        private void textEditorControl_TextChanged(object sender, EventArgs e)
        {
            tsbtnPaste.Enabled = textEditorControl.Clipboard.CanPaste;
            tsbtnRedo.Enabled = textEditorControl.UndoRedo.CanRedo;
            tsbtnUndo.Enabled = textEditorControl.UndoRedo.CanUndo;
        }

        private void inputXML_Click(object sender, EventArgs e)
        {
            string fileName = string.Empty;

            dlgOpenXMLFile.Filter = "XML Files(*.xml)|*.xml|All Files(*.*)|*.*";
            dlgOpenXMLFile.FilterIndex = 1;
            // The open dialog refuses a name that does not exist, so FileStream normally gets an
            // existing path.
            dlgOpenXMLFile.CheckFileExists = true;
            dlgOpenXMLFile.RestoreDirectory = true;

            try
            {
                if (dlgOpenXMLFile.ShowDialog() == DialogResult.OK)
                {
                    fileName = dlgOpenXMLFile.FileName;

                    FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                    StreamReader reader = new StreamReader(fs);

                    // Loads the file text exactly as read, with no re-indenting and no XML check;
                    // a bad file is only caught later by export or apply.
                    textEditorControl.Text = reader.ReadToEnd();

                    reader.Dispose();
                    fs.Dispose();

                    // Freshly imported text counts as unmodified.
                    IsModified = false;
                }
            }
            catch (Exception exc)
            {
                // A read failure is logged and shown as a warning, and the editor keeps its
                // earlier text.
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "inputXML_Click", exc);
                LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show(exc.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Marks the form as modified and appends "*" to the title once; a title that already ends
        /// in "*" is left alone.
        /// </summary>
        private void Document_DocumentChanged(object sender, EventArgs e)
        {
            this.IsModified = true;
            if (!this.Text.EndsWith("*"))
            {
                this.Text += "*";
            }
        }

        private void SelectionManager_SelectionChanged(object sender, EventArgs e)
        {
            updatetoolStripButtonMenu();
        }

        private void updatetoolStripButtonMenu()
        {
            tsbtnPaste.Enabled = textEditorControl.Clipboard.CanPaste;
            tsbtnRedo.Enabled = textEditorControl.UndoRedo.CanRedo;
            tsbtnUndo.Enabled = textEditorControl.UndoRedo.CanUndo;

        }

        private void outputXML_Click(object sender, EventArgs e)
        {
            string fileName = string.Empty;

            // The suggested file name is the editor control's Name, "textEditorControl".
            DlgSaveToXML.FileName = this.textEditorControl.Name;
            DlgSaveToXML.Filter = "XML Files(*.xml)|*.xml|All Files(*.*)|*.*";
            DlgSaveToXML.FilterIndex = 1;
            DlgSaveToXML.CheckFileExists = false;
            DlgSaveToXML.RestoreDirectory = true;

            try
            {
                if (DlgSaveToXML.ShowDialog() == DialogResult.OK)
                {
                    fileName = DlgSaveToXML.FileName;
                    if (fileName != null && fileName.Length != 0)
                    {
                        // The converted text is written back into the editor before parsing, so
                        // the user sees the change even if the parse below fails.
                        textEditorControl.Text = StrategyMonitor.SMGui.Utils.DTSTools.ConvertToUTF8Str(textEditorControl.Text);
                        XmlDocument myDoc = new XmlDocument();
                        myDoc.LoadXml(this.textEditorControl.Text);
                        // Adds a version 1.0, utf-8 declaration only when the document does not
                        // already start with one, so an existing declaration is kept.
                        if (!(myDoc.FirstChild is XmlDeclaration))
                        {
                            XmlDeclaration xmldecl = myDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                            myDoc.InsertBefore(xmldecl, myDoc.FirstChild);
                        }

                        myDoc.Save(fileName);
                    }


                    // Strips the "*" modified marker from the title once the dialog has been
                    // confirmed.
                    if (this.Text.EndsWith("*"))
                    {
                        this.Text = this.Text.Remove(this.Text.Length - 1);
                    }

                    IsModified = false;


                }
            }
            catch (Exception exc)
            {
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "outputXML_Click", exc);
                LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show(exc.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Applies the edited XML to the shared handler; nothing is stored unless the text is
        /// non-empty and parses.
        /// </summary>
        private void use_Click(object sender, EventArgs e)
        {
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                try
                {
                    if (this.textEditorControl.Text != null && this.textEditorControl.Text.Length > 0)
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        // The parse is only a validity check: a failure jumps to the catch before
                        // CurrentXMLTXT is touched, and the stored value is the raw editor text,
                        // not a reformatted copy.
                        xmlDoc.LoadXml(this.textEditorControl.Text);
                        

                        // Stored before the message is posted, so the main form sees the new text
                        // when it handles the message.
                        BaseForm.GetXmlHandler(guid).CurrentXMLTXT = this.textEditorControl.Text;
                        //通过发送消息给主窗体触发UI读取XML的功能
                        MethodFormCppDll.PostMessage(BaseForm.GetSystemDataHandler(guid).MainFormHandler, 5124, 0, 0);
                        
                        //当某个窗体右键编辑XML生效后清除掉本地存储，此时close掉该窗体，下次打开该窗体位置回到初始化默认位置
                        string uniqueFlag = BaseForm.GetSystemDataHandler(guid).PortfolioID + "#" + BaseForm.GetSystemDataHandler(guid).StrategyID;
                        // The key has the form "PortfolioID#StrategyID", matching how this code
                        // builds it from the handler.
                        LayoutConfig.GetInstance().DicFormSize.Remove(uniqueFlag);
                        // Closing raises FormClosed, which re-enables a MainForm owner.
                        this.Close();
                    }
                    else
                    {
                        // Empty text leaves the handler unchanged and keeps the form open.
                        LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show("应用失败,请检查XML是否正确", "StrategyMonitor", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                catch (Exception exc)
                {
                    // Shows the parser or runtime message as a warning; the form stays open for
                    // correction.
                    LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show(exc.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void closeForm_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The tsmi handlers run the same editor calls as the matching tsbtn handlers.
        /// </summary>
        private void tsmiUndo_Click(object sender, EventArgs e)
        {
            this.textEditorControl.UndoRedo.Undo();
        }

        private void tsmiRedo_Click(object sender, EventArgs e)
        {
            this.textEditorControl.UndoRedo.Redo();
        }

        private void tsmiCut_Click(object sender, EventArgs e)
        {
            this.textEditorControl.Clipboard.Cut();
        }

        private void tsmiCopy_Click(object sender, EventArgs e)
        {
            this.textEditorControl.Clipboard.Copy();
        }

        private void tsmiPaste_Click(object sender, EventArgs e)
        {
            this.textEditorControl.Clipboard.Paste();
        }

        private void tsmiFind_Click(object sender, EventArgs e)
        {
            this.textEditorControl.FindReplace.ShowFind();
        }


        private void tsmiFindNext_Click(object sender, EventArgs e)
        {
            // Repeats the search last set in the editor's find window.
            this.textEditorControl.FindReplace.Window.FindNext();
        }


        private void tsmiReplace_Click(object sender, EventArgs e)
        {
            this.textEditorControl.FindReplace.ShowReplace();
        }

        private void tsmiSelectAll_Click(object sender, EventArgs e)
        {
            this.textEditorControl.Selection.SelectAll();
        }

        private void tsbtnUndo_Click(object sender, EventArgs e)
        {
            this.textEditorControl.UndoRedo.Undo();
        }

        private void tsbtnRedo_Click(object sender, EventArgs e)
        {
            this.textEditorControl.UndoRedo.Redo();
        }

        private void tsbtnCut_Click(object sender, EventArgs e)
        {
            this.textEditorControl.Clipboard.Cut();
        }

        private void tsbtnCopy_Click(object sender, EventArgs e)
        {
            this.textEditorControl.Clipboard.Copy();
        }

        private void tsbtnPaste_Click(object sender, EventArgs e)
        {
            this.textEditorControl.Clipboard.Paste();
        }

        private void tsbtnFind_Click(object sender, EventArgs e)
        {
            this.textEditorControl.FindReplace.ShowFind();
        }


        private void tsbtnFindNext_Click(object sender, EventArgs e)
        {
            this.textEditorControl.FindReplace.Window.FindNext();
        }


        private void tsbtnReplace_Click(object sender, EventArgs e)
        {
            this.textEditorControl.FindReplace.ShowReplace();
        }

        private void tsbtnSelectAll_Click(object sender, EventArgs e)
        {
            this.textEditorControl.Selection.SelectAll();
        }

        /// <summary>
        /// Re-enables the owner only when it is a MainForm; other owners, or no owner, are left as
        /// they are.
        /// </summary>
        private void GUIPropertySetForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            log.Info("form close");
            if (Owner != null)
            {
                if (Owner is MainForm)
                {
                    (Owner as MainForm).MainFormCanBeUse(true);
                }
            }
        }

        private void GUIPropertySetForm_Load(object sender, EventArgs e)
        {
            log.Info("form load");
        }

        /// <summary>
        /// Disposes the Scintilla control and forces a collection first, and the finally block
        /// still disposes components and the base form if that throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                this.textEditorControl.Dispose();
                GC.Collect();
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

        /// <summary>
        /// Designer layout: builds the buttons, dialogs and toolbar, binds their click handlers,
        /// and creates the Scintilla control with a string made from the runtime type name plus
        /// ".xml".
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GUIPropertySetForm));
            this.inputXML = new System.Windows.Forms.Button();
            this.outputXML = new System.Windows.Forms.Button();
            this.use = new System.Windows.Forms.Button();
            this.closeForm = new System.Windows.Forms.Button();
            this.dlgOpenXMLFile = new System.Windows.Forms.OpenFileDialog();
            this.DlgSaveToXML = new System.Windows.Forms.SaveFileDialog();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbtnUndo = new System.Windows.Forms.ToolStripButton();
            this.tsbtnRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnCut = new System.Windows.Forms.ToolStripButton();
            this.tsbtnCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnFind = new System.Windows.Forms.ToolStripButton();
            this.tsbtnFindNext = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReplace = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnSelectAll = new System.Windows.Forms.ToolStripButton();
            this.textEditorControl = new ScintillaNet.Scintilla(this.GetType().Name + ".xml");
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditorControl)).BeginInit();
            this.SuspendLayout();
            // 
            // inputXML
            // 
            resources.ApplyResources(this.inputXML, "inputXML");
            this.inputXML.Name = "inputXML";
            this.inputXML.UseVisualStyleBackColor = true;
            this.inputXML.Click += new System.EventHandler(this.inputXML_Click);
            // 
            // outputXML
            // 
            resources.ApplyResources(this.outputXML, "outputXML");
            this.outputXML.Name = "outputXML";
            this.outputXML.UseVisualStyleBackColor = true;
            this.outputXML.Click += new System.EventHandler(this.outputXML_Click);
            // 
            // use
            // 
            resources.ApplyResources(this.use, "use");
            this.use.Name = "use";
            this.use.UseVisualStyleBackColor = true;
            this.use.Click += new System.EventHandler(this.use_Click);
            // 
            // closeForm
            // 
            resources.ApplyResources(this.closeForm, "closeForm");
            this.closeForm.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeForm.Name = "closeForm";
            this.closeForm.UseVisualStyleBackColor = true;
            this.closeForm.Click += new System.EventHandler(this.closeForm_Click);
            // 
            // DlgSaveToXML
            // 
            this.DlgSaveToXML.FileName = "fileName";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnUndo,
            this.tsbtnRedo,
            this.toolStripSeparator3,
            this.tsbtnCut,
            this.tsbtnCopy,
            this.tsbtnPaste,
            this.toolStripSeparator4,
            this.tsbtnFind,
            this.tsbtnFindNext,
            this.tsbtnReplace,
            this.toolStripSeparator5,
            this.tsbtnSelectAll});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsbtnUndo
            // 
            this.tsbtnUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnUndo.Image = global::LuaFrameWork.Properties.Resources.code_undo;
            resources.ApplyResources(this.tsbtnUndo, "tsbtnUndo");
            this.tsbtnUndo.Name = "tsbtnUndo";
            this.tsbtnUndo.Click += new System.EventHandler(this.tsbtnUndo_Click);
            // 
            // tsbtnRedo
            // 
            this.tsbtnRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnRedo.Image = global::LuaFrameWork.Properties.Resources.code_redu;
            resources.ApplyResources(this.tsbtnRedo, "tsbtnRedo");
            this.tsbtnRedo.Name = "tsbtnRedo";
            this.tsbtnRedo.Click += new System.EventHandler(this.tsbtnRedo_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tsbtnCut
            // 
            this.tsbtnCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnCut.Image = global::LuaFrameWork.Properties.Resources.code_cut;
            resources.ApplyResources(this.tsbtnCut, "tsbtnCut");
            this.tsbtnCut.Name = "tsbtnCut";
            this.tsbtnCut.Click += new System.EventHandler(this.tsbtnCut_Click);
            // 
            // tsbtnCopy
            // 
            this.tsbtnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnCopy.Image = global::LuaFrameWork.Properties.Resources.code_copy1;
            resources.ApplyResources(this.tsbtnCopy, "tsbtnCopy");
            this.tsbtnCopy.Name = "tsbtnCopy";
            this.tsbtnCopy.Click += new System.EventHandler(this.tsbtnCopy_Click);
            // 
            // tsbtnPaste
            // 
            this.tsbtnPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnPaste.Image = global::LuaFrameWork.Properties.Resources.code_parse1;
            resources.ApplyResources(this.tsbtnPaste, "tsbtnPaste");
            this.tsbtnPaste.Name = "tsbtnPaste";
            this.tsbtnPaste.Click += new System.EventHandler(this.tsbtnPaste_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // tsbtnFind
            // 
            this.tsbtnFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnFind.Image = global::LuaFrameWork.Properties.Resources.code_find;
            resources.ApplyResources(this.tsbtnFind, "tsbtnFind");
            this.tsbtnFind.Name = "tsbtnFind";
            this.tsbtnFind.Click += new System.EventHandler(this.tsbtnFind_Click);
            // 
            // tsbtnFindNext
            // 
            this.tsbtnFindNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnFindNext.Image = global::LuaFrameWork.Properties.Resources.code_findNext1;
            resources.ApplyResources(this.tsbtnFindNext, "tsbtnFindNext");
            this.tsbtnFindNext.Name = "tsbtnFindNext";
            this.tsbtnFindNext.Click += new System.EventHandler(this.tsbtnFindNext_Click);
            // 
            // tsbtnReplace
            // 
            this.tsbtnReplace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnReplace.Image = global::LuaFrameWork.Properties.Resources.code_replace;
            resources.ApplyResources(this.tsbtnReplace, "tsbtnReplace");
            this.tsbtnReplace.Name = "tsbtnReplace";
            this.tsbtnReplace.Click += new System.EventHandler(this.tsbtnReplace_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // tsbtnSelectAll
            // 
            this.tsbtnSelectAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSelectAll.Image = global::LuaFrameWork.Properties.Resources.code_SelectAll1;
            resources.ApplyResources(this.tsbtnSelectAll, "tsbtnSelectAll");
            this.tsbtnSelectAll.Name = "tsbtnSelectAll";
            this.tsbtnSelectAll.Click += new System.EventHandler(this.tsbtnSelectAll_Click);
            // 
            // textEditorControl
            // 
            resources.ApplyResources(this.textEditorControl, "textEditorControl");
            this.textEditorControl.Name = "textEditorControl";
            this.textEditorControl.Styles.BraceBad.FontName = "Verdana";
            this.textEditorControl.Styles.BraceLight.FontName = "Verdana";
            this.textEditorControl.Styles.ControlChar.FontName = "Verdana";
            this.textEditorControl.Styles.Default.FontName = "Verdana";
            this.textEditorControl.Styles.IndentGuide.FontName = "Verdana";
            this.textEditorControl.Styles.LastPredefined.FontName = "Verdana";
            this.textEditorControl.Styles.LineNumber.FontName = "Verdana";
            this.textEditorControl.Styles.Max.FontName = "Verdana";
            // 
            // GUIPropertySetForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textEditorControl);
            this.Controls.Add(this.closeForm);
            this.Controls.Add(this.use);
            this.Controls.Add(this.outputXML);
            this.Controls.Add(this.inputXML);
            this.Controls.Add(this.toolStrip1);
            this.DoubleBuffered = true;
            this.Name = "GUIPropertySetForm";
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GUIPropertySetForm_FormClosed);
            this.Load += new System.EventHandler(this.GUIPropertySetForm_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditorControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
