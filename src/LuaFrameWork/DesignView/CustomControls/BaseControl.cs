/*
 * A WinForms base control for editor pages that tracks an unsaved-changes flag, shows it as a
 * trailing asterisk on the tab title, and keeps the undo, redo and save buttons and context-menu
 * items in step with an undo/redo host. The constructor builds the designer items and creates one
 * UndoRedoHost that the command handler also uses. Edits arrive through OnPropertyChanged or
 * OnCollectionChanged, which set IsModified and refresh the enabled states. Undo and redo go
 * through the handler. Save raises SaveChange and clears the flag only when a handler reports
 * success. Enabled states are also copied onto the main form's menu items, and any exception from
 * that is swallowed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using Crownwood.DotNetMagic.Controls;
using ZentaTix.Admin.Windows.Module.UserDesign.UndoRedo;
using ZentaTix.Admin.Windows.Module.UserDesign.Factories;
using ZentaTix.Admin.Windows.Module.UserDesign.Events;
using DesignView.Events;

namespace DesignView.CustomControls
{
    /// <summary>
    /// CommonView 通用视图 类
    /// 该类用户用户设计器数据类型设计器页面的基类，
    /// 目前只包含了基本的判断页面是否修改，修改后需要设置判断条件属性的初始化。
    /// 在用户设计器中用户设计器第一层级的一个基类，然后以后都是在该类中的基类上进行设计，
    /// 即该类包含的是用户设计器的基本的公共功能，以便为后续的功能提供共性支持。
    /// </summary>
    [ComVisible(true), PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class BaseControl : UserControl
    {
        /// <summary>
        /// Designer container that owns the context menu strip, so Dispose releases that menu
        /// through it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created with the field and added to toolStripList by the constructor, so GetToolStrips
        /// always returns it first until Dispose sets it to null.
        /// </summary>
        protected ToolStrip mainToolStrip = new ToolStrip();
        protected string tabText = string.Empty;
        /// <summary>
        /// Starts at construction time and is only read or written through LastModifiedTime.
        /// </summary>
        private DateTime m_lastModifiedTime = DateTime.Now;
        protected List<ToolStrip> toolStripList = new List<ToolStrip>();
        /// <summary>
        /// The IsModified setter compares against this field, so the title and save buttons change
        /// only when the value actually flips.
        /// </summary>
        protected bool isModified;

        /// <summary>
        /// This event is static, so it is shared by every page, and a subscriber receives
        /// line/column notices from all instances through OnShowLineColumn.
        /// </summary>
        public static event ShowLineColumnHandler showLineColunm;

        //如果为 null 跳过
        protected ZentaTix.Admin.Windows.Module.UserDesign.UndoRedo.IUndoRedoHost undoRedoHost;
        /// <summary>
        /// Built over the same undoRedoHost, so the Undo and Redo calls act on the stacks that
        /// CanUndo and CanRedo inspect.
        /// </summary>
        protected IBaseCommandHandler commandHandler;
        protected IBaseCommandFactory commandFactory;

        #region dispose

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Clears the references this page holds. The tab page's Control is detached so that
            // the tab no longer points back at this control, and the host is Reset before it is
            // dropped.
            if (disposing && !this.IsDisposed)
            {
                //释放 菜单项，
                mainToolStrip = null;
                if (toolStripMenuItem != null)
                {
                    toolStripMenuItem.Tag = null;
                    toolStripMenuItem = null;
                }
                if (tabPage != null)
                {
                    if (tabPage.Control != null)
                    {
                        tabPage.Control = null;
                    }
                    tabPage = null;
                }
                if (undoRedoHost != null)
                {
                    undoRedoHost.Reset();
                    undoRedoHost = null;
                }
                commandHandler = null;
                commandFactory = null;

                //释放 列表
                if (toolStripList != null)
                {
                    toolStripList.Clear();
                    toolStripList = null;
                }
            }

            // The base call runs last because the IsDisposed check above would already be true
            // once the base class has disposed the control.
            base.Dispose(disposing);
        }
        #endregion
        protected ToolStripSeparator toolStripButtonSeparator;
        protected ToolStripSeparator toolStripMenuSeparator;
        protected ToolStripButton undoToolStripButton;
        protected ToolStripButton redoToolStripButton;
        protected ToolStripButton saveToolStripButton;
        protected ToolStripMenuItem tsmiUndo;
        protected ToolStripMenuItem tsmiRedo;
        public ToolStripMenuItem tsmiSave;
        protected ContextMenuStrip mainContextMenuStrip;

        protected ToolStripMenuItem toolStripMenuItem;
        protected Crownwood.DotNetMagic.Controls.TabPage tabPage;

        /// <summary>
        /// Every action's button and its menu item share one Click handler, so both routes end in
        /// OnUndo, OnRedo or OnSave. All three actions start disabled until setUndoRedoEnadbe or
        /// IsModified enables them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStripButtonSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.undoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.redoToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.tsmiUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mainContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mainContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripButtonSeparator
            // 
            this.toolStripButtonSeparator.Name = "toolStripButtonSeparator";
            this.toolStripButtonSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripMenuSeparator
            // 
            this.toolStripMenuSeparator.Name = "toolStripMenuSeparator";
            this.toolStripMenuSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // undoToolStripButton
            // 
            this.undoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.undoToolStripButton.Enabled = false;
            this.undoToolStripButton.Image = global::StrategyStudio.Properties.Resources.code_undo;
            this.undoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.undoToolStripButton.Name = "undoToolStripButton";
            this.undoToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.undoToolStripButton.Text = "撤销(Ctrl+Z)";
            this.undoToolStripButton.Click += new System.EventHandler(this.tsmiUndo_Click);
            // 
            // redoToolStripButton
            // 
            this.redoToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.redoToolStripButton.Enabled = false;
            this.redoToolStripButton.Image = global::StrategyStudio.Properties.Resources.code_redu;
            this.redoToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.redoToolStripButton.Name = "redoToolStripButton";
            this.redoToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.redoToolStripButton.Text = "重复(Ctrl+Y)";
            this.redoToolStripButton.Click += new System.EventHandler(this.tsmiRedo_Click);
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolStripButton.Enabled = false;
            this.saveToolStripButton.Image = global::StrategyStudio.Properties.Resources.code_save;
            this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.saveToolStripButton.Text = "保存(Ctrl+S)";
            this.saveToolStripButton.Click += new System.EventHandler(this.tsmiSave_Click);
            // 
            // tsmiUndo
            // 
            this.tsmiUndo.Enabled = false;
            this.tsmiUndo.Image = global::StrategyStudio.Properties.Resources.code_undo;
            this.tsmiUndo.Name = "tsmiUndo";
            this.tsmiUndo.ShortcutKeys = (System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z));
            this.tsmiUndo.Size = new System.Drawing.Size(152, 22);
            this.tsmiUndo.Text = "撤销(Ctrl+Z)";
            this.tsmiUndo.Click += new System.EventHandler(this.tsmiUndo_Click);
            // 
            // tsmiRedo
            // 
            this.tsmiRedo.Enabled = false;
            this.tsmiRedo.Image = global::StrategyStudio.Properties.Resources.code_redu;
            this.tsmiRedo.Name = "tsmiRedo";
            this.tsmiRedo.ShortcutKeys = (System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y));
            this.tsmiRedo.Size = new System.Drawing.Size(152, 22);
            this.tsmiRedo.Text = "重复(Ctrl+Y)";
            this.tsmiRedo.Click += new System.EventHandler(this.tsmiRedo_Click);
            // 
            // tsmiSave
            // 
            this.tsmiSave.Enabled = false;
            this.tsmiSave.Image = global::StrategyStudio.Properties.Resources.code_save;
            this.tsmiSave.Name = "tsmiSave";
            this.tsmiSave.ShortcutKeys = (System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S));
            this.tsmiSave.Size = new System.Drawing.Size(152, 22);
            this.tsmiSave.Text = "保存(Ctrl+S)";
            this.tsmiSave.Click += new System.EventHandler(this.tsmiSave_Click);
            // 
            // mainContextMenuStrip
            // 
            this.mainContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiUndo,
            this.tsmiRedo,
            this.tsmiSave});
            this.mainContextMenuStrip.Name = "mainContextMenuStrip";
            this.mainContextMenuStrip.Size = new System.Drawing.Size(136, 70);
            // 
            // BaseControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.mainContextMenuStrip;
            this.Name = "BaseControl";
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.BaseControl_PreviewKeyDown);
            this.mainContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region 属性

        /// <summary>获取设置自定义工具栏 </summary>
        public ToolStrip MainToolStrip
        {
            get { return mainToolStrip; }
            set { mainToolStrip = value; }
        }

        /// <summary>获取设置 工具栏 项</summary>
        public ToolStripMenuItem ToolStripMenuItem
        {
            get { return toolStripMenuItem; }
            set { toolStripMenuItem = value; }
        }

        /// <summary>获取设置 当前页 页 </summary>
        public Crownwood.DotNetMagic.Controls.TabPage TabPage
        {
            get { return tabPage; }
            set { tabPage = value; }
        }

        /// <summary>获取设置 属性</summary>
        public virtual string TabText
        {
            get { return tabText; }
            set { tabText = value; }
        }

        /// <summary> 上次修改备份时间</summary>
        internal DateTime LastModifiedTime
        {
            get { return m_lastModifiedTime; }
            set { m_lastModifiedTime = value; }
        }

        #endregion //属性

        #region 事件
        /// <summary>
        /// A subscriber signals success by setting IsSaved on the args. OnSave reads that flag to
        /// decide whether to clear IsModified.
        /// </summary>
        public event SaveChangeEventHandle SaveChange;
        public event EventHandler UndoChange;
        public event EventHandler RedoChange;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public BaseControl()
        {
            // This must run before setUndoRedoEnadbe, because that method returns early while
            // undoToolStripButton is still null.
            InitializeComponent();

            // The host is created first because the command handler takes it in its constructor.
            undoRedoHost = new UndoRedoHost();
            commandHandler = new CommonCommandHandler(undoRedoHost);

            mainToolStrip.Anchor = AnchorStyles.Left | AnchorStyles.Top;
            mainToolStrip.BackgroundImage = StrategyStudio.Properties.Resources.hometoolsback;
            toolStripList.Add(mainToolStrip);

            // The stacks are still empty here, so undo and redo stay disabled.
            setUndoRedoEnadbe();
        }

        /// <summary>
        /// Finalizer runs on the finalizer thread and only when Dispose was skipped; it only drops
        /// the references to the tool strip and menu item this page holds. It disposes neither:
        /// window controls belong to the UI thread and may already be finalized here.
        /// </summary>
        ~BaseControl()
        {
            mainToolStrip = null;
            toolStripMenuItem = null;
            tabPage = null;
        }

        #region public
        /// <summary>
        /// 是否修改
        /// </summary>
        public virtual bool IsModified
        {
            // For example, with TabText "Main.lua", setting true gives "Main.lua*" and enables
            // save, and setting false strips the one asterisk again. The EndsWith checks keep the
            // asterisk from being doubled or a real last character from being removed.
            set
            {
                if (isModified != value)
                {
                    isModified = value;
                    if (isModified)
                    {
                        if (!TabText.EndsWith("*"))
                        {
                            TabText += "*";
                        }
                        saveToolStripButton.Enabled = tsmiSave.Enabled = true;
                    }
                    else
                    {
                        if (TabText.EndsWith("*"))
                        {
                            TabText = TabText.Remove(TabText.Length - 1);
                        }
                        saveToolStripButton.Enabled = tsmiSave.Enabled = false;
                    }
                }
                try
                {
                    // This runs even when the value did not change. Any exception from
                    // MainForm.Instance is swallowed, so the page still works without the main
                    // form.
                    StrategyStudio.MainForms.MainForm.Instance.saveToolStripMenuItem.Enabled = saveToolStripButton.Enabled;
                }
                catch { }
                if (tabPage != null)
                {
                    // This uses the tabText field rather than the virtual TabText property, so a
                    // derived override of the getter does not change the title.
                    tabPage.Title = tabText;
                }
            }
            get { return isModified; }
        }

        /// <summary>
        /// This only marks the page modified. It pushes nothing onto the undo stack.
        /// </summary>
        public virtual void OnPropertyChanged(object sender, PropertyValueChangedEventArgs e)
        {
            IsModified = true;
            setUndoRedoEnadbe();
        }

        /// <summary>
        /// A new command invalidates redo history. For example, after undoing one step and then
        /// editing, the redo stack is emptied and only the new command can be undone.
        /// </summary>
        public virtual void OnCollectionChanged(object sender, CollectionChangedEventArgs e)
        {
            undoRedoHost.RedoStack.Clear();
            undoRedoHost.UndoStack.Push(e.BaseCommand);
            IsModified = true;
            setUndoRedoEnadbe();
        }
        #endregion

        #region 事件处理
        protected virtual void tsmiUndo_Click(object sender, EventArgs e)
        {
            OnUndo();
        }
        protected virtual void tsmiRedo_Click(object sender, EventArgs e)
        {
            OnRedo();
        }
        protected virtual void tsmiSave_Click(object sender, EventArgs e)
        {
            OnSave(sender, e);
        }
        public virtual void OnUndo()
        {
            // The guard makes this a no-op on an empty stack. The page is marked modified even
            // when the undo returns it to its saved state.
            if (undoRedoHost.CanUndo())
            {
                commandHandler.Undo();
                IsModified = true;
                setUndoRedoEnadbe();
                if (UndoChange != null)
                {
                    UndoChange(this, new EventArgs());
                }
            }
        }
        public virtual void OnRedo()
        {
            if (undoRedoHost.CanRedo())
            {
                commandHandler.Redo();
                IsModified = true;
                setUndoRedoEnadbe();
                if (RedoChange != null)
                {
                    RedoChange(this, new EventArgs());
                }
            }
        }
        public virtual void OnSave(object sender, EventArgs e)
        {
            // The flag is cleared only when a handler sets IsSaved. With no subscriber, the result
            // rests on the default value of SaveEventArgs.
            if (IsModified)
            {
                SaveEventArgs args = new SaveEventArgs();
                if (SaveChange != null)
                {
                    SaveChange(sender, args);
                }
                // This lets queued window messages run before the save result is read and again
                // before the buttons are refreshed.
                System.Windows.Forms.Application.DoEvents();
                if (args.IsSaved)
                {
                    IsModified = false;
                }
                System.Windows.Forms.Application.DoEvents();
                setUndoRedoEnadbe();
            }
        }
        public virtual void OnShowLineColumn(object sender, LineColumnEventArgs e)
        {
            // Copying the delegate to a local means that an unsubscribe between the null check and
            // the call cannot leave it null.
            ShowLineColumnHandler handler = showLineColunm;
            if (handler != null) handler(sender, e);
        }
        #endregion

        #region 自定义 添加新方法
        /// <summary>
        /// 重置
        /// </summary>
        public virtual void ReSet()
        {
            // The host is null after Dispose, so a late call does nothing.
            if (undoRedoHost == null)
            {
                return;
            }
            undoRedoHost.RedoStack.Clear();
            undoRedoHost.UndoStack.Clear();
            IsModified = false;
            setUndoRedoEnadbe();
        }
        protected virtual void setUndoRedoEnadbe()
        {
            // This returns before InitializeComponent has run or after Dispose has dropped the
            // host.
            if ((undoToolStripButton == null) || (undoRedoHost == null))
            {
                return;
            }
            // Each button and its matching menu item always receive the same state.
            undoToolStripButton.Enabled = tsmiUndo.Enabled = undoRedoHost.CanUndo();
            redoToolStripButton.Enabled = tsmiRedo.Enabled = undoRedoHost.CanRedo();
            try
            {
                StrategyStudio.MainForms.MainForm.Instance.UnDoMenuItem.Enabled = undoToolStripButton.Enabled;
                StrategyStudio.MainForms.MainForm.Instance.RedoMenuItem.Enabled = redoToolStripButton.Enabled;
            }
            catch { }
        }
        /// <summary>
        /// 获取工具栏信息
        /// </summary>
        public virtual List<ToolStrip> GetToolStrips()
        {
            // This returns the live list, not a copy, so callers that add strips change the page's
            // own list. After Dispose it returns null.
            return toolStripList;
        }
        /// <summary>
        /// 当前控件被激活后执行的动作！
        /// </summary>
        public virtual void OnActive() { }
        #endregion

        private void BaseControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
        }
    }
}
