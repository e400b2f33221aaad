/*
 * Runs the splitter workspace of a form designer: it tracks the selected panel, hooks click and
 * selection events onto each CustomPanel in FormSubInfo's panel dictionary, and turns clicks and
 * delete requests into commands run through CommandHandler. A left click goes to panel_MouseClick,
 * which uses MouseCurrentOperation to either add a splitter window next to the clicked panel or
 * select the panel and show its SplitterInfo in the main property grid. Selection then flows
 * through panel_OnSelected into SelectedControl. UpdateSubInfo keeps the Sub records, keyed by
 * name, in step with their XML nodes. CommandHandler must be set before Add or DeleteSelectControl
 * runs, and InitEvents must be called once the panel dictionary is filled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.UndoRedo;
using UserDesign.SMGui.Common;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects;
using ZentaTix.Admin.Windows.Module.UserDesign.Factories;
using DesignView.Common;
using DesignView.Factories;
using System.Xml;
using DesignView.CustomControls;
using System.Runtime.InteropServices;
using StrategyStudio.MainForms;

namespace DesignView
{
    /// <summary>
    /// Inherits formSubInfo and FormSubInfo from BaseLayoutManager; they hold the panel dictionary
    /// (SubPanelDic) and the Sub dictionary (SubsInfoDic) used here.
    /// </summary>
    public class WorkSpaceManager : BaseLayoutManager
    {
        /// <summary>
        /// Hosting editor; the Add branch of panel_MouseClick checks it for null before marking it
        /// modified and refreshing its tool strip and undo/redo buttons.
        /// </summary>
        protected SplitterEditorControl parentForm;

        public SplitterEditorControl ParentForm
        {
            get { return parentForm; }
            set { parentForm = value; }
        }
        /// <summary>
        /// 控件的Selected属性信息
        /// </summary>
        private System.Reflection.PropertyInfo info;
        /// <summary>
        /// XML处理对象
        /// </summary>
        private XmlHandler xmlHandler;
        /// <summary>
        /// XML文档对象
        /// </summary>
        private XmlDocument xmlDoc;
        /// <summary>
        /// 工作区面板
        /// </summary>
        private WorkSpacePanel wsPanel;
        /// <summary>
        /// 添加窗口面板命令工厂对象
        /// </summary>
        private IBaseCommandFactory addSplitterCommandFactory;
        /// <summary>
        /// 删除命令厂对象
        /// </summary>
        private IBaseCommandFactory deleteSplitterCommandFactory;
        /// <summary>
        /// 撤销重做命令处理者
        /// </summary>
        private IBaseCommandHandler commandHandler;

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr WindowFromPoint(Point p);

        #region 属性

        /// <summary>
        /// 获取或设置工作区面板对象
        /// </summary>
        public WorkSpacePanel WsPanel
        {
            get
            {
                return wsPanel;
            }
            set
            {
                wsPanel = value;
            }
        }

        /// <summary>
        /// 获取或设置撤销重做命令处理者对象
        /// </summary>
        public IBaseCommandHandler CommandHandler
        {
            get
            {
                return commandHandler;
            }
            set
            {
                commandHandler = value;
            }
        }

        /// <summary>
        /// 被鼠标选中的面板区域
        /// </summary>
        private WorkSpacePanel selectedwsPanel;

        /// <summary>
        /// 获取或设置被鼠标选中的面板区域
        /// </summary>
        public WorkSpacePanel SelectedwsPanel
        {
            get
            {
                return selectedwsPanel;
            }
            set
            {
                selectedwsPanel = value;
            }

        }

        /// <summary>
        /// 将要添加的控件的停靠样式
        /// </summary>
        private DockStyle addControlStyle;

        /// <summary>
        /// 获取或设置将要添加的控件的停靠样式
        /// </summary>
        public DockStyle AddControlStyle
        {
            get
            {
                return addControlStyle;
            }
            set
            {
                addControlStyle = value;
            }
        }

        /// <summary>
        /// 鼠标当前操作方式
        /// </summary>
        private MouseOperation mouseCurrentOperation;

        /// <summary>
        /// 获取或设置鼠标当前操作方式
        /// </summary>
        public MouseOperation MouseCurrentOperation
        {
            get
            {
                return mouseCurrentOperation;
            }
            set
            {
                mouseCurrentOperation = value;
            }
        }


        /// <summary>
        /// 当前被选中的控件
        /// </summary>
        private Control selectedControl = null;

        /// <summary>
        /// 获取或设置当前被选中的控件
        /// </summary>
        public Control SelectedControl
        {
            get
            {
                return selectedControl;
            }
            set
            {
                // Acts only when the value changes. It first clears the old control's Selected
                // property by reflection, so any control with a settable Selected property is
                // deselected without needing a shared base type. Disposed controls are skipped.
                // The new control is not marked selected here.
                if (selectedControl != value)
                {
                    if (selectedControl != null && !selectedControl.IsDisposed)
                    {
                        // The lookup result goes into the info field and is replaced on every
                        // change.
                        info = selectedControl.GetType().GetProperty("Selected");
                        if (info != null)
                        {
                            info.SetValue(selectedControl, false, null);
                        }
                    }
                    selectedControl = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// 初始化构造方法
        /// </summary>
        public WorkSpaceManager()
        {
            // Each manager starts with an empty FormSubInfo and takes its XML document from the
            // handler returned by GetInstance4XML.
            formSubInfo = new FormSubInfo();
            xmlHandler = XmlHandler.GetInstance4XML();
            xmlDoc = xmlHandler.XmlDoc;
        }

        /// <summary>
        /// 初始化事件
        /// </summary>
        public void InitEvents()
        {
            // Each call adds the handlers again, so calling this twice makes each click run twice.
            foreach ( CustomPanel panel in FormSubInfo.SubPanelDic.Values )
            {
                SetPanelEvent( panel );
            }
        }
        /// <summary>
        /// 给panel控件配置事件
        /// </summary>
        public void SetPanelEvent( CustomPanel panel )
        {
            panel.OnSelected += new EventHandler( panel_OnSelected );
            panel.MouseClick += new MouseEventHandler( panel_MouseClick );
        }
        /// <summary>
        /// 初始化窗口
        /// </summary>
        public void InitSub()
        {
            // Only panels whose key also exists in SubsInfoDic get the stored background colour;
            // the others keep their current colour.
            foreach ( string key in formSubInfo.SubPanelDic.Keys )
            {
                if ( formSubInfo.SubsInfoDic.ContainsKey( key ) )
                {
                    formSubInfo.SubPanelDic[key].BackColor = formSubInfo.SubsInfoDic[key].BgColor;
                }
            }
        }

        private void panel_MouseClick( object sender, MouseEventArgs e )
        {
            // Only left clicks act, but the reset at the end runs for any button, so a right click
            // cancels a pending Add.
            if ( e.Button == MouseButtons.Left )
            {
                switch ( mouseCurrentOperation )
                {
                    case MouseOperation.Add:
                        // The factory is created on first use; Add relies on it being created
                        // here.
                        if ( addSplitterCommandFactory == null )
                        {
                            addSplitterCommandFactory = new AddSplitterCommandFactory();
                        }
                        // e.Location is in the clicked panel's client coordinates, and it is
                        // passed on with the chosen dock side.
                        Add( sender as CustomPanel, addControlStyle, e.Location );
                        // Clearing the selection after an add deselects the previously selected
                        // control.
                        SelectedControl = null;
                        if ( parentForm != null )
                        {
                            parentForm.IsModified = true;
                            parentForm.ResetToolStrip();
                            parentForm.SetUndoRedoEnadbe();
                        }
                        break;
                    // Selecting the panel is expected to raise OnSelected, which routes it into
                    // SelectedControl; its SplitterInfo is shown in MainForm's static property
                    // grid.
                    case MouseOperation.None:
                        ( sender as CustomPanel ).Selected = true;
                        parentForm.SetUndoRedoEnadbe();
                        MainForm.propertyGridControl.LoadObject( ( sender as CustomPanel ).SplitterInfo, parentForm );//点击panel，显示普通面板的属性
                        break;
                    default:
                        break;
                }
            }
            mouseCurrentOperation = MouseOperation.None;
        }

        private void panel_OnSelected( object sender, EventArgs e )
        {
            // Only a switch to selected updates SelectedControl; a deselection leaves the current
            // value in place.
            if ( ( sender as CustomPanel ).Selected )
            {
                SelectedControl = sender as Control;
            }
        }
        /// <summary>
        /// 添加窗口
        /// </summary>
        /// <param name="currentControl">将要添加在它旁边的控件</param>
        /// <param name="controlDockStyle">与该控件的方向</param>
        /// <param name="point">添加窗口的位置</param>
        /// <returns></returns>
        public bool Add( Control currentControl, DockStyle controlDockStyle, Point point )
        {
            // The factory receives the arguments in this fixed order: target control, dock side,
            // point, and then this manager. Both commandHandler and addSplitterCommandFactory must
            // be non-null. The method returns true whatever the command does.
            commandHandler.Command = addSplitterCommandFactory.Create( new object[] { currentControl, controlDockStyle, point, this } );
            commandHandler.Execute();
            return true;
        }

        /// <summary>
        /// 更新子窗口信息
        /// </summary>
        public void UpdateSubInfo( string oldName, string newName, System.Drawing.Color bgColor, XmlNode objectXml )
        {
            // Rename case: the existing Sub is moved from oldName to newName, and the subID and
            // splitterWndID elements of its XML node are rewritten. bgColor and objectXml are
            // ignored on this path. For example, renaming "sub1" to "main" removes the "sub1" key
            // and stores the same Sub under "main".
            if ( formSubInfo.SubsInfoDic.ContainsKey( oldName ) )
            {
                Sub sub = formSubInfo.SubsInfoDic[oldName];
                sub.SubID = newName;
                sub.SplitterWndID = newName;
                sub.ObjectXmlNode.SelectSingleNode( "./subID" ).InnerText = newName;
                sub.ObjectXmlNode.SelectSingleNode( "./splitterWndID" ).InnerText = newName;
                formSubInfo.SubsInfoDic.Remove( oldName );
                // The indexer overwrites any entry that already exists under newName.
                formSubInfo.SubsInfoDic[newName] = sub;
            }
            else
            {
                // New-name case: a fresh Sub is built from the given colour and XML node, using
                // newName as both IDs.
                Sub sub = new Sub();
                sub.BgColor = bgColor;
                sub.SplitterWndID = newName;
                sub.SubID = newName;
                sub.ObjectXmlNode = objectXml;
                formSubInfo.SubsInfoDic.Add( newName, sub );
            }
        }

        #region 删除选中的控件
        /// <summary>
        /// 删除选中的控件
        /// </summary>
        public void DeleteSelectControl()
        {
            if ( selectedControl == null || selectedControl.Parent == null )
                return;
            if ( selectedControl.Parent is WorkSpacePanel )
            {
                // A direct child of a WorkSpacePanel is kept while the panel holds fewer than
                // three controls; for example, with two children the delete is refused.
                if ( selectedControl.Parent.Controls.Count < 3 )
                    return;
            }
            // The delete factory is created lazily, like the add factory.
            if ( deleteSplitterCommandFactory == null )
            {
                deleteSplitterCommandFactory = new DeleteSpitterWndCommandFactory();
            }
            // The delete command receives only the selected control.
            commandHandler.Command = deleteSplitterCommandFactory.Create( new object[] { selectedControl } );
            commandHandler.Execute();
            // Clearing the selection also tries to reset the deleted control's Selected property,
            // unless the control has been disposed.
            SelectedControl = null;
        }
        #endregion
    }
}
