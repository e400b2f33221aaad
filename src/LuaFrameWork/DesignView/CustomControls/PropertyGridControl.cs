/*
 * Hosts a CustomPropertyGrid that edits an object on behalf of a BaseControl target. LoadObject
 * switches targets, moving undo and redo subscriptions so the grid refreshes when the target's
 * history changes. Edits and collection changes are passed to the target, and each property edit
 * also reloads the main form's XML editor. Ctrl+Z, Ctrl+Y and Ctrl+S, and the menu handlers behind
 * them, act on the current target.
 */
namespace DesignView.CustomControls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using StrategyStudio.MainForms;
    using ZentaTix.Admin.Windows.Module.UserDesign.CutomControl;
    using log4net;
    
    using System.Reflection;

    public class PropertyGridControl : BaseControl
    {
        private readonly static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private BaseControl targetControl;
        /// <summary>
        /// Delegates kept in fields so LoadObject unsubscribes the same handlers it added; both
        /// only refresh the grid.
        /// </summary>
        private System.EventHandler undoDelegate;
        private System.EventHandler redoDelegate;

        private SMMainFormControl smmainFormControl;

        #region Constructor
        public PropertyGridControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent, which creates propertyGrid, and overrides several of
            // the designer colors with the darker scheme.
            this.SetTreeControlStyle();
            this.ContextMenuStrip.Dispose(); //不显示右键菜单
            this.InitPropertyGridControl();
        }
        #endregion

        public SMMainFormControl smMainFormControl
        {
            get { return smmainFormControl; }
            set { smmainFormControl = value; }
        }

        private void InitPropertyGridControl()
        {
            undoDelegate = new System.EventHandler(this.refreshPropertyGrid);
            redoDelegate = new System.EventHandler(this.refreshPropertyGrid);

            this.propertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
            this.propertyGrid.CollectionChanged += new ZentaTix.Admin.Windows.Module.UserDesign.Events.CollectionChangedEventHandler(this.propertyGrid_CollectionChanged);
        }

        /// <summary>
        /// Sets background, help, view and line colors; category and command colors keep their
        /// designer values.
        /// </summary>
        public void SetTreeControlStyle()
        {
            System.Drawing.Color td = Color.FromArgb(5, 5, 5);
            System.Drawing.Color tn = Color.FromArgb(196, 196, 196);
            System.Drawing.Color tight = Color.FromArgb(55, 125, 155);
            System.Drawing.Color tback = Color.FromArgb(40, 40, 40);
            System.Drawing.Color tline = Color.FromArgb(0, 140, 190);
            System.Drawing.Color tBcksel = Color.FromArgb(0, 140, 190);
            System.Drawing.Color tForesel = Color.FromArgb(255, 204, 0);
            System.Drawing.Color tHelp = Color.FromArgb(255, 240, 0);
            System.Drawing.Color tB = Color.FromArgb(72, 72, 72);
            System.Drawing.Color tL = Color.FromArgb(180, 156, 88);

            this.propertyGrid.BackColor = tback;
            this.propertyGrid.HelpBackColor = tback;
            this.propertyGrid.HelpForeColor = tn;
            this.propertyGrid.ViewForeColor = tn;
            this.propertyGrid.ViewBackColor = tback;
            this.propertyGrid.LineColor = tL;
        }

        void propertyGrid_CollectionChanged(object sender, ZentaTix.Admin.Windows.Module.UserDesign.Events.CollectionChangedEventArgs e)
        {
            if (this.targetControl != null)
            {
                this.targetControl.OnCollectionChanged(this.propertyGrid, e);
            }
        }

        private void refreshPropertyGrid(object sender, EventArgs e)
        {
            this.propertyGrid.Refresh();
        }

        /// <summary>
        /// Order matters: the old target loses its undo/redo handlers before the field changes, so
        /// a control that is no longer shown cannot refresh the grid; a null target is allowed and
        /// ends all forwarding.
        /// </summary>
        public void LoadObject(object selectObject, BaseControl targetControl)
        {
            //解除旧关联事件
            if (this.targetControl != null)
            {
                this.targetControl.UndoChange -= undoDelegate;
                this.targetControl.RedoChange -= redoDelegate;
            }

            this.targetControl = targetControl;
            //增加新关联事件
            if (this.targetControl != null)
            {
                this.targetControl.UndoChange += undoDelegate;
                this.targetControl.RedoChange += redoDelegate;
            }

            // Setting SelectedObject last means the grid shows the new object only once the new
            // target is wired.
            this.propertyGrid.SelectedObject = selectObject;
        }

        public object GetSelectedObject()
        {
            return this.propertyGrid.SelectedObject;
        }

        /// <summary>
        /// The target is told first, then the XML editor reloads to reflect the edit, and its saved
        /// caret position is restored when greater than zero.
        /// </summary>
        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (this.targetControl != null)
            {
                this.targetControl.OnPropertyChanged(this.propertyGrid, e);
            }

        

            MainForm.Instance.xmlEditorControl.LoadXml();
            if (MainForm.Instance.xmlEditorControl.Pos > 0)
            {
                MainForm.Instance.xmlEditorControl.scintilla.CurrentPos = MainForm.Instance.xmlEditorControl.Pos;
            }
            // A change to the property labelled LayName also runs the current editor's reuse
            // action.
            if (e.ChangedItem.Label == "LayName")
            {
                MainForm.Instance.CurrentXmlEditorControl.tsbReuse_Click(null, null);//处理Label
            }
        }

        /// <summary>
        /// Clears the selection and the target, so later edits, shortcuts and collection changes go
        /// nowhere until LoadObject runs again.
        /// </summary>
        public override void ReSet()
        {
            base.ReSet();
            this.propertyGrid.SelectedObject = null;
            this.targetControl = null;
        }

        #region 右键菜单项操作事件
        protected override void tsmiRedo_Click(object sender, System.EventArgs e)
        {
            if (this.targetControl != null)
            {
                this.targetControl.OnRedo();
            }
        }

        protected override void tsmiUndo_Click(object sender, System.EventArgs e)
        {
            if (this.targetControl != null)
            {
                this.targetControl.OnUndo();
            }
        }

        /// <summary>
        /// Saves through the target, unlike the OnSave override below, which saves through
        /// smmainFormControl's XML editor and needs smMainFormControl to be assigned.
        /// </summary>
        protected override void tsmiSave_Click(object sender, System.EventArgs e)
        {
            if (this.targetControl != null)
            {
                this.targetControl.OnSave(sender, e);
            }
        }
        public override void OnSave(object sender, System.EventArgs e)
        {
            smmainFormControl.xmlEditorControl.OnSave(smmainFormControl.xmlEditorControl, null);//为配置工具准备的
        }
        #endregion

        #region 处理快捷键
        /// <summary>
        /// Each shortcut runs its handler and the key still passes to base processing, whose result
        /// is returned.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == (Keys.Z | Keys.Control))  //撤消:Ctrl+Z
            {
                this.tsmiUndo_Click(null, null);
            }
            else if (keyData == (Keys.Y | Keys.Control))  //重做:Ctrl+Y
            {
                this.tsmiRedo_Click(null, null);
            }
            else if (keyData == (Keys.S | Keys.Control))  //保存:Ctrl+S
            {
                this.tsmiSave_Click(null, null);
            }

            return base.ProcessDialogKey(keyData);
        }
        #endregion

        #region 析构方法
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region 自动生成代码
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public ZentaTix.Admin.Windows.Module.UserDesign.CutomControl.CustomPropertyGrid propertyGrid;

        /// <summary>
        /// Designer layout: one alphabetically sorted property grid filling a 300x500 control.
        /// </summary>
        private void InitializeComponent()
        {
            this.propertyGrid = new ZentaTix.Admin.Windows.Module.UserDesign.CutomControl.CustomPropertyGrid();
            this.SuspendLayout();
            // 
            // propertyGrid
            // 
            this.propertyGrid.BackColor = System.Drawing.Color.DimGray;
            this.propertyGrid.CategoryForeColor = System.Drawing.Color.DimGray;
            this.propertyGrid.CommandsActiveLinkColor = System.Drawing.Color.Gainsboro;
            this.propertyGrid.CommandsForeColor = System.Drawing.Color.White;
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.HelpBackColor = System.Drawing.Color.Black;
            this.propertyGrid.HelpForeColor = System.Drawing.Color.White;
            this.propertyGrid.LineColor = System.Drawing.Color.Silver;
            this.propertyGrid.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.propertyGrid.Size = new System.Drawing.Size(300, 500);
            this.propertyGrid.TabIndex = 2;
            this.propertyGrid.ViewBackColor = System.Drawing.Color.Black;
            this.propertyGrid.ViewForeColor = System.Drawing.Color.White;
            // 
            // PropertyGridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.propertyGrid);
            this.Name = "PropertyGridControl";
            this.Size = new System.Drawing.Size(300, 500);
            this.TabText = "属性编辑";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
