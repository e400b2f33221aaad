/*
 * Holds the per-document state of an editor MDI window: its text, version, publish and category
 * strings, a list of error rows, and references to a shared tree view, compile output form and
 * status label. It also supplies virtual hooks for grammar checking, submitting, publishing,
 * cancelling a publish, resetting the tree selection and showing versions. Derived forms override
 * these hooks. Every property is a plain get/set with no validation or change notification. The
 * LuaAnalysis instance is created with the form and exposed read-only.
 */
namespace LuaEditor.MDIForms
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using LuaEditor;
    using LuaEditor.AntlrParser;

    public class BaseDocumentMDIForm : BaseMDIForm
    {
        /// <summary>
        /// Starts as an empty list. The ErrorInfoList setter swaps in the caller's list reference
        /// without copying it, so the form and the caller then share one list.
        /// </summary>
        private List<ListViewItem> errorInfoList = new List<ListViewItem>();
        private IContainer components = null;
        private string m_DescriptionText = string.Empty;
        private string m_PublishNote = string.Empty;
        private string m_TestPublishNote = string.Empty;
        private string m_Category = string.Empty;
        /// <summary>
        /// -1 means no error line is set. Any other value is stored as given, with no range check.
        /// </summary>
        private int errorLineNumber = -1;
        /// <summary>
        /// -1 means no row of the error list is selected.
        /// </summary>
        private int errorListSelectedNumber = -1;
        private TreeView m_LeftTreeView;
        private CompileOutPutForm m_OutPutForm;

        /// <summary>
        /// One analysis object per form. The property has no setter, so callers can use it but
        /// cannot replace it.
        /// </summary>
        private LuaAnalysis m_luaAnalysis = new LuaAnalysis();

        /// <summary>
        /// These four strings start as null, unlike the description, note and category fields,
        /// which start as empty strings. Readers must handle null until a value is assigned.
        /// </summary>
        private string m_DocumentContent;

        private string m_VersionTree;

        private string m_VersionNumber;

        private string m_MainDescription;

        private ToolStripLabel m_BottomLableStates;

        /// <summary>
        /// The container is disposed only on an explicit Dispose call, not from the finalizer path.
        /// The base class is disposed in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. The client area is 0x124 by 0x10a, which is 292 by 266
        /// pixels. It scales against a 6 by 13 font base. ResumeLayout(false) ends the batched
        /// changes without forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x124, 0x10a);
            base.Name = "BaseDocumentMDIForm";
            base.TabText = "BaseDocumentMDIForm";
            this.Text = "BaseDocumentMDIForm";
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Holds whatever tree view the caller assigns. The form never creates one itself, so it is
        /// null until set.
        /// </summary>
        public TreeView LeftTreeView
        {
            get
            {
                return this.m_LeftTreeView;
            }
            set
            {
                this.m_LeftTreeView = value;
            }
        }

        public CompileOutPutForm OutPutForm
        {
            get
            {
                return this.m_OutPutForm;
            }
            set
            {
                this.m_OutPutForm = value;
            }
        }

        public List<ListViewItem> ErrorInfoList
        {
            get
            {
                return this.errorInfoList;
            }
            set
            {
                this.errorInfoList = value;
            }
        }

        public string DescriptionText
        {
            get
            {
                return this.m_DescriptionText;
            }
            set
            {
                this.m_DescriptionText = value;
            }
        }

        public string PublishNote
        {
            get
            {
                return this.m_PublishNote;
            }
            set
            {
                this.m_PublishNote = value;
            }
        }

        public string TestPublishNote
        {
            get
            {
                return this.m_TestPublishNote;
            }
            set
            {
                this.m_TestPublishNote = value;
            }
        }

        public LuaAnalysis LuaAnalysis
        {
            get
            {
                return this.m_luaAnalysis;
            }
        }

        public string DocumentContent
        {
            get
            {
                return this.m_DocumentContent;
            }
            set
            {
                this.m_DocumentContent = value;
            }
        }

        public string VersionTree
        {
            get
            {
                return this.m_VersionTree;
            }
            set
            {
                this.m_VersionTree = value;
            }
        }

        public string VersionNumber
        {
            get
            {
                return this.m_VersionNumber;
            }
            set
            {
                this.m_VersionNumber = value;
            }
        }

        public string Category
        {
            get
            {
                return this.m_Category;
            }
            set
            {
                this.m_Category = value;
            }
        }

        public string MainDescription
        {
            get
            {
                return this.m_MainDescription;
            }
            set
            {
                this.m_MainDescription = value;
            }
        }

        public ToolStripLabel BottomLableStates
        {
            get
            {
                return this.m_BottomLableStates;
            }
            set
            {
                this.m_BottomLableStates = value;
            }
        }

        public int ErrorLineNumber
        {
            get
            {
                return this.errorLineNumber;
            }
            set
            {
                this.errorLineNumber = value;
            }
        }

        public int ErrorListSelectedNumber
        {
            get
            {
                return this.errorListSelectedNumber;
            }
            set
            {
                this.errorListSelectedNumber = value;
            }
        }

        /// <summary>
        /// Runs only the designer setup. All links to other forms and controls must be assigned
        /// afterwards through the properties.
        /// </summary>
        public BaseDocumentMDIForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Does nothing in this class, so calling it on a form that does not override it has no
        /// effect.
        /// </summary>
        public virtual void CheckGrammer()
        {
        }

        /// <summary>
        /// Reports failure (false) unless a derived form overrides it.
        /// </summary>
        public virtual bool Submit()
        {
            return false;
        }

        /// <summary>
        /// The base version ignores publishType and returns false.
        /// </summary>
        public virtual bool Publish(string publishType)
        {
            return false;
        }

        /// <summary>
        /// The base version ignores publishType and returns false.
        /// </summary>
        public virtual bool CancelPublish(string publishType)
        {
            return false;
        }

        public virtual void ResetTreeViewSelected()
        {
        }

        public virtual void ShowVersionForm()
        {
        }
    }
}
