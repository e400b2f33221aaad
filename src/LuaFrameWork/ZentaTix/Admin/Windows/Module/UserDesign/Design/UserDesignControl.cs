/*
 * Builds a page designer: a DesignBoard surface, a PropertyGrid, a toolbox strip that picks which
 * DesignControl type the board places next, and a layout strip that aligns or resizes the selected
 * controls against the focused one. Board and page-property events come in through private
 * handlers and go back out through this control's own events (TabTextChanged, PagePropertyChanged,
 * UIChanged, LuaEditor_SaveChange). The grid and the board are kept in step: board selections go
 * to the grid, and grid edits repaint the board. PageID should be set before CustomPageDataSet,
 * because that setter trims the data set's label list by the current PageID and then refreshes the
 * form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Web.Services.Protocols;

using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.Controls;
using ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Design
{
    /// <summary>
    /// IG 个性化页面 设计窗体
    /// </summary>
    public class UserDesignControl : UserControl
    {
        /// <summary>
        /// A public delegate field rather than an event, raised by designBoard_LuaChanged with the
        /// board's own sender and arguments; because it is a plain field, outside code can also
        /// replace or invoke it directly.
        /// </summary>
        public System.EventHandler LuaEditor_SaveChange;

        #region Event

        /// <summary>
        /// 选项卡 文本 触发事件
        /// </summary>
        public event PagerTabTextChangeHandler TabTextChanged
        {
            // Subscriptions are stored in the private PageTabTextChange delegate, which
            // PageProperty_TabTextChanged invokes with the new tab text.
            add { this.PageTabTextChange += value; }
            remove { this.PageTabTextChange -= value; }
        }
        /// <summary>
        /// Backing delegate for TabTextChanged; it stays null until a handler is added, so every
        /// raise checks it first.
        /// </summary>
        private PagerTabTextChangeHandler PageTabTextChange;

        /// <summary>
        /// 页面属性 更改 触发事件
        /// </summary>
        public event PagePropertyChangedEventHandler PagePropertyChanged
        {
            // Subscriptions are stored in PageProPertyChanged, which
            // designBoard_PagePropertyChanged invokes with the changed PageProperty.
            add { this.PageProPertyChanged += value; }
            remove { this.PageProPertyChanged -= value; }
        }
        /// <summary>
        /// Backing delegate for PagePropertyChanged; null when nobody listens.
        /// </summary>
        private PagePropertyChangedEventHandler PageProPertyChanged;

        /// <summary>
        /// IG 是否更改
        /// </summary>
        public event IsUIChangedEventHandler UIChanged
        {
            // Subscriptions are stored in IGUIChanged, which is raised after grid edits and,
            // conditionally, after the board reports a new selection.
            add { this.IGUIChanged += value; }
            remove { this.IGUIChanged -= value; }
        }
        /// <summary>
        /// Backing delegate for UIChanged; it takes no arguments, so listeners only learn that
        /// something changed, not what.
        /// </summary>
        private IsUIChangedEventHandler IGUIChanged;

        #endregion

        #region 设计器内 成员

        // 设计面版内能控件的实例 
        public static UserDesignControl UserDesignControlSelf;

        //控件类型变量
        private DesignControl addControlType;
        //焦点控件变量
        private DesignControl focusedControl;

        private int m_ProjectID;
        private int m_ViewID;
        /// <summary>
        /// Besides being exposed by PageID, this value drives the CustomPageDataSet setter: 0 means
        /// no filtering, 1 to 999 keeps fields below 1000, and 1000 or more keeps fields from 1000
        /// up.
        /// </summary>
        private int m_PageID;
        /// <summary>
        /// Supplied through CustomPageDataSet. Its LabelNameList feeds MappingUITypeEditor, and its
        /// FieldList is scanned during grid edits. While it is null, PropertyChanged stops right
        /// after updating the grid.
        /// </summary>
        private ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic.PageControlCollection m_CustomPageDataSet;
        /// <summary>
        /// PropertyChanged clears this flag and then assigns the grid's SelectedObject. If that
        /// assignment raises SelectedObjectsChanged, the handler sets the flag to true and
        /// PropertyChanged skips raising IGUIChanged.
        /// </summary>
        private bool isSelectedObjectChanged;

        /// <summary>
        /// 构造函数
        /// </summary>
        public UserDesignControl()
        {
            // Must run first: it creates designBoard and its PageProperty, which the next lines
            // subscribe to.
            InitializeComponent();

            // Each new instance overwrites this static field, so with several designers open it
            // refers to the most recently constructed one.
            UserDesignControlSelf = this;

            // Grid changes to the page size resize the board, and designBoard_SizeChanged writes
            // the board size back into PageSize. A WinForms control raises SizeChanged only when
            // its size actually differs, so setting the board to its current size does not echo
            // back.
            designBoard.PageProperty.PageSizeChanged += new PagerSizeChangeHandler(this.PageProperty_PageSizeChanged);
            designBoard.PageProperty.TabTextChanged += new PagerTabTextChangeHandler(this.PageProperty_TabTextChanged);
        }
        #endregion
        #region 顶部工具栏用到的方法

        /// <summary>
        /// Handler for designBoard.PropertyChanged. It shows the board's chosen control (or null)
        /// in the grid. With a data set loaded, it records the control as focusedControl, marks
        /// every label entry visible, and publishes the label list through the static
        /// MappingUITypeEditor.MappingFields.
        /// </summary>
        private void PropertyChanged(DesignControl designControl)
        {
            // Reset before the grid assignment so the SelectedObjectsChanged handler can mark
            // whether that assignment changed the grid's selection.
            this.isSelectedObjectChanged = false;
            this.propertyGridControl.SelectedObject = designControl;

            // 设定关联控件的UITypeEditor集合
            if (this.m_CustomPageDataSet == null) return;

            // Only reached with a data set loaded. With no data set, the method has already
            // returned, leaving focusedControl as it was and raising no IGUIChanged.
            if (designControl != null && designControl != null)
            {
                this.focusedControl = designControl;

                for (int i = 0; i < this.m_CustomPageDataSet.LabelNameList.Count; i++)
                {
                    // Every entry is set back to visible on each selection, so visibility from a
                    // previous selection does not carry over. For example, three entries with one
                    // hidden come out as three visible entries.
                    this.m_CustomPageDataSet.LabelNameList[i].IsVisable = true;
                }

                foreach (DesignControl iteratorControl in designBoard.DesignControls)
                {
                    for (int i = 0; i < this.m_CustomPageDataSet.LabelNameList.Count; i++)
                    {
                        SelectFields labelSelectFields = this.m_CustomPageDataSet.LabelNameList[i];
                    }
                }

                // The target is static, so all designer instances share it; the last control to
                // run this line sets the list everyone sees.
                MappingUITypeEditor.MappingFields = this.m_CustomPageDataSet.LabelNameList;
            }
            else
            {
                // A null selection clears focusedControl, so later grid edits skip the
                // control-specific branch of propertyGridControl_PropertyValueChanged.
                focusedControl = null;
            }

            if (!this.isSelectedObjectChanged)
            {
                if (this.IGUIChanged != null)
                {
                    this.IGUIChanged();
                }
            }
        }

        #endregion

        #region designBoard用到的方法

        /// <summary>
        /// Checks the pointer button and unchecks every other toolbox button, through
        /// CheckToolStripControl.
        /// </summary>
        private void designBoard_ControlAdded(object sender, EventArgs e)
        {
            //Designer已完成，工具栏返回箭头
            CheckToolStripControl(toolStripButton_Pointer);
        }

        #endregion

        #region propertyGridTest用到的方法

        /// <summary>
        /// Handler for every grid edit. A null value on a selected DesignControl triggers a full
        /// refresh and stops. Otherwise page-name changes are passed to PageProperty, the focused
        /// control is handed back to the board, and IsLableVisiable toggles add or detach the
        /// control's label. The board is then repainted and IGUIChanged raised.
        /// </summary>
        private void propertyGridControl_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Example: clearing a control property to null calls RefreshForm, which resets the
            // board to 540x580 and reselects. This path returns before the repaint and before
            // IGUIChanged.
            if (e.ChangedItem.Value == null && this.propertyGridControl.SelectedObject as DesignControl != null)
            {
                // refurbish this designboard
                this.RefreshForm();
                return;
            }

            // The as-cast makes this branch run only when the page itself, not a design control,
            // is shown in the grid.
            if (this.propertyGridControl.SelectedObject as PageProperty != null)
            {
                ((PageProperty)(this.propertyGridControl.SelectedObject)).SetPageNameChange(
                    this.propertyGridControl, e.ChangedItem, e.OldValue);
            }

            if (this.focusedControl != null && this.focusedControl != null)
            {
                // Keeps the board's focus on the control the grid was last given, so the layout
                // strip's reference control matches the grid.
                this.designBoard.FocusedControl = focusedControl;

                // Both sides are typed object, so this compares references. For boxed values such
                // as bool, two equal values still count as different here.
                if (e.ChangedItem.Value != e.OldValue)
                {
                    // Matches the property's display label literally, and the cast assumes that
                    // property holds a bool. True asks the board to create a label for the
                    // control; false detaches the related control and clears HasRelationControl.
                    if (e.ChangedItem.Label == "IsLableVisiable")
                    {
                        if ((bool)e.ChangedItem.Value == true)
                        {
                            this.designBoard.AddControlLabel(focusedControl);
                        }
                        else
                        {
                            this.focusedControl.RelationControl = null;
                            this.focusedControl.HasRelationControl = false;
                        }
                    }

                    foreach (FieldsList field in this.m_CustomPageDataSet.FieldList)
                    {
                        if (field.FieldsName.ToString() == e.ChangedItem.Value.ToString())
                        {
                        }
                    }
                }
                
            }
            
            
                // Runs for every edit that passes the early return, including edits to the page's
                // own properties.
                this.designBoard.Invalidate();
            if (this.IGUIChanged != null)
            {
                this.IGUIChanged();
            }
        }

        #endregion

        #region toolStripControl用到的方法

        /// <summary>
        /// Toolbox click handler. It maps the clicked button's Name to a fresh DesignControl
        /// instance, which becomes the board's pending AddControlType. Names without a case end up
        /// as null.
        /// </summary>
        private void toolStripControl_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name)
            {
                // toolStripButton_ie and toolStripButton_RichTextBox both produce a
                // DesignRichTextBox.
                case "toolStripButton_ie":
                    addControlType = new DesignRichTextBox();
                    break;
                case "toolStripButton_Pointer":
                    addControlType = null;
                    // Returns at once, so for the pointer neither the check-state update nor the
                    // assignment to designBoard.AddControlType below runs.
                    return;
                case "toolStripButton_Label":
                    addControlType = new DesignLabel();
                    break;
                case "toolStripButton_TextBox":
                    addControlType = new DesignTextBox();
                    break;
                case "toolStripButton_Button":
                    addControlType = new DesignButton();
                    break;
                case "toolStripButton_CheckBox":
                    addControlType = new DesignCheckBox();
                    break;
                case "toolStripButton_CheckedListBox":
                    addControlType = new DesignCheckedListBox();
                    break;
                case "toolStripButton_RadioButton":
                    addControlType = new DesignRadioButton();
                    break;
                case "toolStripButton_MaskedTextBox":
                    addControlType = new DesignMaskedTextBox();
                    break;
                case "toolStripButton_LinkLabel":
                    addControlType = new DesignLinkLabel();
                    break;
                case "toolStripButton_GroupBox":
                    addControlType = new DesignGroupBox();
                    break;
                case "toolStripButton_ComboBox":
                    addControlType = new DesignComboBox();
                    break;
                case "toolStripButton_ListBox":
                    addControlType = new DesignListBox();
                    break;
                case "toolStripButton_ListView":
                    addControlType = new DesignListView();
                    break;
                case "toolStripButton_TreeView":
                    addControlType = new DesignTreeView();
                    break;
                case "toolStripButton_NumericUpDown":
                    addControlType = new DesignNumericUpDown();
                    break;
                case "toolStripButton_ProgressBar":
                    addControlType = new DesignProgressBar();
                    break;
                case "toolStripButton_RichTextBox":
                    addControlType = new DesignRichTextBox();
                    break;
                case "toolStripButton_DateTimePicker":
                    addControlType = new DesignDateTimePicker();
                    break;
                default:
                    addControlType = null;
                    break;
            }

            if (addControlType != null)
            {
                // New instances are marked ControlStates.New before the board receives them.
                addControlType.ControlState = ControlStates.New;
            }
            CheckToolStripControl(e.ClickedItem);
            // A new instance is created on every click, so the board never receives the same
            // pending object twice.
            designBoard.AddControlType = addControlType;
        }
        /// <summary>
        /// 选中上一控件
        /// </summary>
        /// <param name="item"></param>
        private void CheckToolStripControl(ToolStripItem item)
        {
            // The foreach casts each item to ToolStripButton, so a non-button item here would
            // throw InvalidCastException. toolStripControl currently holds only buttons.
            foreach (ToolStripButton toolItem in toolStripControl.Items)
            {
                toolItem.Checked = false;
            }

            (item as ToolStripButton).Checked = true;
        }

        #endregion

        #region 排列控件大小，对齐等
        /// <summary>
        /// Layout strip handler. Each operation takes designBoard.FocusedControl as the reference
        /// and applies to every control in SelectedControls; with no focused control nothing moves.
        /// Unknown names change nothing, but the board is still repainted.
        /// </summary>
        private void toolStripLayout_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name)
            {
                case "toolStripButton_AlignLefts":
                    MakeAlignLefts();
                    break;

                case "toolStripButton_AlignCenters":
                    MakeAlignCenters();
                    break;

                case "toolStripButton_AlignRights":
                    MakeAlignRights();
                    break;

                case "toolStripButton_AlignTops":
                    MakeAlignTops();
                    break;

                case "toolStripButton_AlignMiddles":
                    MakeAlignMiddles();
                    break;

                case "toolStripButton_AlignBottoms":
                    MakeAlignBottoms();
                    break;

                case "toolStripButton_MakeSameWidth":
                    MakeSameWidth();
                    break;

                case "toolStripButton_MakeSameHeight":
                    MakeSameHeight();
                    break;

                case "toolStripButton_MakeSameSize":
                    MakeSameSize();
                    break;
            }
            designBoard.Invalidate();
        }

        #region 对齐
        //左对齐                    
        private void MakeAlignLefts()
        {
            if (designBoard.FocusedControl != null)
            {
                // Only X changes. Example: with the focused control's Left at 100, each selected
                // control moves to x = 100 and keeps its Y.
                int iLeft = designBoard.FocusedControl.Bounds.Left;

                foreach (DesignControl c in designBoard.SelectedControls)
                {
                    c.Location = new Point(iLeft, c.Location.Y);
                }
            }
        }

        //居中
        private void MakeAlignCenters()
        {
            if (designBoard.FocusedControl != null)
            {
                // Centre with integer division. Example: focused Left 100 and Width 80 give 140; a
                // 31-wide control goes to 140 - 15 = 125, because 31 / 2 truncates to 15.
                int iCenter = designBoard.FocusedControl.Bounds.Left + designBoard.FocusedControl.Bounds.Width / 2;

                foreach (DesignControl c in designBoard.SelectedControls)
                {
                    c.Location = new Point(iCenter - c.Size.Width / 2, c.Location.Y);
                }
            }
        }

        //右对齐
        private void MakeAlignRights()
        {
            if (designBoard.FocusedControl != null)
            {
                // Example: focused Right 180, so a 50-wide control goes to x = 130, which puts its
                // right edge at 180.
                int iRight = designBoard.FocusedControl.Bounds.Right;

                foreach (DesignControl c in designBoard.SelectedControls)
                {
                    c.Location = new Point(iRight - c.Size.Width, c.Location.Y);
                }
            }
        }

        //上对齐
        private void MakeAlignTops()
        {
            if (designBoard.FocusedControl != null)
            {
                // Only Y changes; each control keeps its X and takes the focused control's Top.
                int iTop = designBoard.FocusedControl.Bounds.Top;

                foreach (DesignControl c in designBoard.SelectedControls)
                {
                    c.Location = new Point(c.Location.X, iTop);
                }
            }
        }

        //垂直对齐
        private void MakeAlignMiddles()
        {
            if (designBoard.FocusedControl != null)
            {
                // Example: focused Top 40 and Height 30 give 55; a 10-high control goes to y = 55
                // - 5 = 50.
                int iMiddle = designBoard.FocusedControl.Bounds.Top + designBoard.FocusedControl.Size.Height / 2;

                foreach (DesignControl c in designBoard.SelectedControls)
                {
                    c.Location = new Point(c.Location.X, iMiddle - c.Size.Height / 2);
                }
            }
        }

        //下对齐
        private void MakeAlignBottoms()
        {
            if (designBoard.FocusedControl != null)
            {
                // Example: focused Bottom 200, so a 25-high control goes to y = 175.
                int iBottom = designBoard.FocusedControl.Bounds.Bottom;

                foreach (DesignControl c in designBoard.SelectedControls)
                {
                    c.Location = new Point(c.Location.X, iBottom - c.Size.Height);
                }
            }
        }

        #endregion

        #region 使用同样宽度，高度，大小

        //使用同样宽度
        private void MakeSameWidth()
        {
            if (designBoard.FocusedControl != null)
            {
                // Only the width is copied; each control keeps its own height.
                int iWidth = designBoard.FocusedControl.Bounds.Width;

                foreach (DesignControl c in designBoard.SelectedControls)
                {
                    c.Size = new System.Drawing.Size(iWidth, c.Size.Height);
                }
            }
        }

        //使用同样高度
        private void MakeSameHeight()
        {
            if (designBoard.FocusedControl != null)
            {
                // Only the height is copied; each control keeps its own width.
                int iHeight = designBoard.FocusedControl.Bounds.Height;

                foreach (DesignControl c in designBoard.SelectedControls)
                {
                    c.Size = new System.Drawing.Size(c.Size.Width, iHeight);
                }
            }
        }

        //使用同样大小
        private void MakeSameSize()
        {
            if (designBoard.FocusedControl != null)
            {
                // Size is a struct, so each control receives its own copy of the focused control's
                // size.
                System.Drawing.Size theSize = designBoard.FocusedControl.Size;

                foreach (DesignControl c in designBoard.SelectedControls)
                {
                    c.Size = theSize;
                }
            }
        }

        #endregion

        #endregion

        #region 属性面板中属性的变化用到的方法

        /// <summary>
        /// Forwards the board's page-property change to PagePropertyChanged subscribers, if there
        /// are any.
        /// </summary>
        private void designBoard_PagePropertyChanged(PageProperty Page)
        {
            if (this.PageProPertyChanged != null)
            {
                this.PageProPertyChanged(Page);
            }
        }

        #endregion

        #region GridControl
        //属性面板中的选中对象改变用到的方法 
        private void propertyGridControl_SelectedObjectsChanged(object sender, EventArgs e)
        {
            // Keeps the grid from ever being empty: a null selection is replaced by the page's
            // PageProperty. That replacement raises this handler again, this time with a non-null
            // object.
            if (propertyGridControl.SelectedObject == null)
            {
                propertyGridControl.SelectedObject = designBoard.PageProperty;
            }
            // Signals PropertyChanged that the grid selection changed, which suppresses its
            // IGUIChanged raise.
            this.isSelectedObjectChanged = true;
        }
        #endregion

        #region IG属性变化
        // fired when page you are designing change the page title
        private void PageProperty_TabTextChanged(string tabtext)
        {
            // Relays the page's new tab text to TabTextChanged subscribers.
            if (this.PageTabTextChange != null)
            {
                this.PageTabTextChange(tabtext);
            }
        }

        // fired when page size change events
        private void PageProperty_PageSizeChanged(Size size)
        {
            // Applies a page size set in the grid to the board; see the constructor for how the
            // write-back settles.
            designBoard.Size = size;
        }
        #endregion

        #region Defined Events Function

        /// <summary>
        /// 当设计板发生改变时，将改变后的大小值：Size，赋给页面属性中的页面大小值：PageSize
        /// </summary>
        /// <param name="sender">默认参数，未使用</param>
        /// <param name="e">默认参数，未使用</param>
        private void designBoard_SizeChanged(object sender, EventArgs e)
        {
            // Keeps PageProperty.PageSize equal to the board size after any resize, including the
            // resize done in RefreshForm.
            designBoard.PageProperty.PageSize = designBoard.Size;
        }

        /// <summary>
        /// 用户控件类型实例化化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserDesignControl_Load_1(object sender, EventArgs e)
        {
            // On load, resets the board size and the grid selection.
            RefreshForm();
        }
        #endregion

        /// <summary>
        /// 刷新整个
        /// </summary>
        private void RefreshForm()
        {
            // Fixed at 540x580 on every refresh, replacing whatever size the page had, including
            // the 509x452 set up in InitializeComponent.
            designBoard.Size = new System.Drawing.Size(540, 580); // update designerboard propertygrid
            designBoard.PageProperty.PageSize = designBoard.Size;

            // With nothing selected, the grid shows the page; otherwise it shows the first
            // selected control.
            if (designBoard.SelectedControls.Count == 0)
            {
                propertyGridControl.SelectedObject = designBoard.PageProperty;
            }
            else
            {
                propertyGridControl.SelectedObject = designBoard.SelectedControls[0];
            }
        }

        /// <summary>
        /// Stored and returned unchanged; nothing in this control reads it.
        /// </summary>
        public int ProjectID
        {
            get
            {
                return this.m_ProjectID;
            }
            set
            {
                this.m_ProjectID = value;
            }
        }

        /// <summary>
        /// Stored and returned unchanged; nothing in this control reads it.
        /// </summary>
        public int ViewID
        {
            get
            {
                return this.m_ViewID;
            }
            set
            {
                this.m_ViewID = value;
            }
        }

        /// <summary>
        /// Read by the CustomPageDataSet setter, so set this first. Changing it later does not
        /// re-filter a data set that is already stored.
        /// </summary>
        public int PageID
        {
            get
            {
                return this.m_PageID;
            }
            set
            {
                this.m_PageID = value;
            }
        }

        /// <summary>
        /// The setter trims value.LabelNameList in place according to m_PageID, stores value, and
        /// calls RefreshForm. A null value, or a null list, is stored without filtering.
        /// </summary>
        public ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic.PageControlCollection CustomPageDataSet
        {
            get
            {
                return this.m_CustomPageDataSet;
            }
            set
            {
                if (value != null && value.LabelNameList != null)
                {
                    // 面板:0默认 资金面板:1000...
                    if (this.m_PageID != 0 && this.m_PageID < 1000)
                    {
                        // Pages 1 to 999 keep only fields with FieldID below 1000. After each
                        // removal, i = -1 restarts the scan at index 0. Example: IDs [5, 1200, 7,
                        // 1300] become [5, 7] after two removals and restarts.
                        for (int i = 0; i < value.LabelNameList.Count; i++)
                        {
                            SelectFields cmbFields = value.LabelNameList[i];
                            if (cmbFields.FieldID >= 1000)
                            {
                                value.LabelNameList.Remove(cmbFields);
                                i = -1;
                                continue;
                            }
                        }
                    }

                    if (this.m_PageID != 0 && this.m_PageID >= 1000)
                    {
                        // Pages 1000 and up keep only fields with FieldID of 1000 or more, using
                        // the same remove-and-restart scan. Example: [5, 1200, 7] becomes [1200].
                        for (int i = 0; i < value.LabelNameList.Count; i++)
                        {
                            SelectFields cmbFields = value.LabelNameList[i];
                            if (cmbFields.FieldID < 1000)
                            {
                                value.LabelNameList.Remove(cmbFields);
                                i = -1;
                                continue;
                            }
                        }
                    }
                }

                // The caller's own object is stored, so the trimmed list is visible to the caller
                // as well.
                this.m_CustomPageDataSet = value;

                // Refreshes the board size and grid selection right after the new data arrives.
                this.RefreshForm();
            }
        }

        /// <summary>
        /// 触发Lua编辑器改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void designBoard_LuaChanged(object sender, EventArgs e)
        {
            // Forwards the board's Lua change to whatever is assigned to LuaEditor_SaveChange.
            if (LuaEditor_SaveChange != null)
            {
                LuaEditor_SaveChange(sender, e);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Container for components created in InitializeComponent; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Public, so other code can reach the board and its PageProperty, selections and events
        /// directly.
        /// </summary>
        public DesignBoard designBoard;
        private System.Windows.Forms.ToolStrip toolStripControl;
        private System.Windows.Forms.ToolStripButton toolStripButton_Button;
        private System.Windows.Forms.ToolStripButton toolStripButton_CheckBox;
        private System.Windows.Forms.ToolStripButton toolStripButton_CheckedListBox;
        private System.Windows.Forms.ToolStripButton toolStripButton_ComboBox;
        private System.Windows.Forms.ToolStripButton toolStripButton_DateTimePicker;
        private System.Windows.Forms.ToolStripButton toolStripButton_Label;
        private System.Windows.Forms.ToolStripButton toolStripButton_LinkLabel;
        private System.Windows.Forms.ToolStripButton toolStripButton_ListBox;
        private System.Windows.Forms.ToolStripButton toolStripButton_ListView;
        private System.Windows.Forms.ToolStripButton toolStripButton_MaskedTextBox;
        private System.Windows.Forms.ToolStripButton toolStripButton_MonthCalendar;
        private System.Windows.Forms.ToolStripButton toolStripButton_NotifyIcon;
        private System.Windows.Forms.ToolStripButton toolStripButton_NumericUpDown;
        private System.Windows.Forms.ToolStripButton toolStripButton_PictureBox;
        private System.Windows.Forms.ToolStripButton toolStripButton_ProgressBar;
        private System.Windows.Forms.ToolStripButton toolStripButton_RadioButton;
        private System.Windows.Forms.ToolStripButton toolStripButton_RichTextBox;
        private System.Windows.Forms.ToolStripButton toolStripButton_TextBox;
        private System.Windows.Forms.ToolStripButton toolStripButton_ToolTip;
        private System.Windows.Forms.ToolStripButton toolStripButton_TreeView;
        private System.Windows.Forms.ToolStripButton toolStripButton_WebBrowser;
        private System.Windows.Forms.ToolStripButton toolStripButton_FlowLayoutPanel;
        private System.Windows.Forms.ToolStripButton toolStripButton_GroupBox;
        private System.Windows.Forms.ToolStripButton toolStripButton_HScrollBar;
        private System.Windows.Forms.ToolStripButton toolStripButton_Pane;
        private System.Windows.Forms.ToolStripButton toolStripButton_SplitContainer;
        private System.Windows.Forms.ToolStripButton toolStripButton_Splitter;
        private System.Windows.Forms.ToolStripButton toolStripButton_SplitterPanel;
        private System.Windows.Forms.ToolStripButton toolStripButton_TabControl;
        private System.Windows.Forms.ToolStripButton toolStripButton_TableLayoutPanel;
        private System.Windows.Forms.ToolStripButton toolStripButton_VScrollBar;
        private System.Windows.Forms.ToolStripButton toolStripButton_Pointer;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator01;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator02;
        private System.Windows.Forms.ToolStrip toolStripLayout;
        private System.Windows.Forms.ToolStripButton toolStripButton_AlignLefts;
        private System.Windows.Forms.ToolStripButton toolStripButton_AlignCenters;
        private System.Windows.Forms.ToolStripButton toolStripButton_AlignRights;
        private System.Windows.Forms.ToolStripButton toolStripButton_AlignTops;
        private System.Windows.Forms.ToolStripButton toolStripButton_AlignMiddles;
        private System.Windows.Forms.ToolStripButton toolStripButton_AlignBottoms;
        private System.Windows.Forms.ToolStripButton toolStripButton_MakeSameWidth;
        private System.Windows.Forms.ToolStripButton toolStripButton_MakeSameHeight;
        private System.Windows.Forms.ToolStripButton toolStripButton_MakeSameSize;
        private System.Windows.Forms.ToolStripContainer tsContainer;
        private System.Windows.Forms.PropertyGrid propertyGridControl;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStripButton toolStripButton_ie;

        /// <summary>
        /// Disposes the component container only when disposing is true, then lets the base class
        /// release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the UI. The bottom panel of tsContainer holds the toolbox and layout strips; the
        /// content panel holds panel2 with the board, a splitter, and panel1 with the grid. It also
        /// wires the board, grid, strips and Load handlers. The initial 509x452 page size set here
        /// is replaced by RefreshForm when the control loads.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserDesignControl));
            PageProperty pageProperty1 = new PageProperty();
            this.tsContainer = new System.Windows.Forms.ToolStripContainer();
            this.toolStripLayout = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_AlignLefts = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_AlignCenters = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_AlignRights = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator01 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_AlignTops = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_AlignMiddles = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_AlignBottoms = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator02 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_MakeSameWidth = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_MakeSameHeight = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_MakeSameSize = new System.Windows.Forms.ToolStripButton();
            this.toolStripControl = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_Pointer = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Label = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_TextBox = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Button = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_CheckBox = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_CheckedListBox = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_RadioButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_MaskedTextBox = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_ToolTip = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Splitter = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_LinkLabel = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_GroupBox = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_FlowLayoutPanel = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_ComboBox = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_DateTimePicker = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_MonthCalendar = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_ListBox = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_ListView = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_TreeView = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_NotifyIcon = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_NumericUpDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Pane = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_PictureBox = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_ProgressBar = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_RichTextBox = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_SplitContainer = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_SplitterPanel = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_TabControl = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_WebBrowser = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_TableLayoutPanel = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_VScrollBar = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_HScrollBar = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_ie = new System.Windows.Forms.ToolStripButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.designBoard = new DesignBoard();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.propertyGridControl = new System.Windows.Forms.PropertyGrid();
            this.tsContainer.BottomToolStripPanel.SuspendLayout();
            this.tsContainer.ContentPanel.SuspendLayout();
            this.tsContainer.SuspendLayout();
            this.toolStripLayout.SuspendLayout();
            this.toolStripControl.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsContainer
            // 
            this.tsContainer.BottomToolStripPanel.Controls.Add(this.toolStripControl);
            this.tsContainer.BottomToolStripPanel.Controls.Add(this.toolStripLayout);
            this.tsContainer.ContentPanel.Controls.Add(this.panel2);
            this.tsContainer.ContentPanel.Controls.Add(this.splitter1);
            this.tsContainer.ContentPanel.Controls.Add(this.panel1);
            resources.ApplyResources(this.tsContainer.ContentPanel, "tsContainer.ContentPanel");
            resources.ApplyResources(this.tsContainer, "tsContainer");
            this.tsContainer.Name = "tsContainer";
            // 
            // toolStripLayout
            // 
            this.toolStripLayout.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStripLayout, "toolStripLayout");
            this.toolStripLayout.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_AlignLefts,
            this.toolStripButton_AlignCenters,
            this.toolStripButton_AlignRights,
            this.toolStripSeparator01,
            this.toolStripButton_AlignTops,
            this.toolStripButton_AlignMiddles,
            this.toolStripButton_AlignBottoms,
            this.toolStripSeparator02,
            this.toolStripButton_MakeSameWidth,
            this.toolStripButton_MakeSameHeight,
            this.toolStripButton_MakeSameSize});
            this.toolStripLayout.Name = "toolStripLayout";
            this.toolStripLayout.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStripLayout.TabStop = true;
            this.toolStripLayout.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripLayout_ItemClicked);
            // 
            // toolStripButton_AlignLefts
            // 
            this.toolStripButton_AlignLefts.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_AlignLefts, "toolStripButton_AlignLefts");
            this.toolStripButton_AlignLefts.Name = "toolStripButton_AlignLefts";
            // 
            // toolStripButton_AlignCenters
            // 
            this.toolStripButton_AlignCenters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_AlignCenters, "toolStripButton_AlignCenters");
            this.toolStripButton_AlignCenters.Name = "toolStripButton_AlignCenters";
            // 
            // toolStripButton_AlignRights
            // 
            this.toolStripButton_AlignRights.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_AlignRights, "toolStripButton_AlignRights");
            this.toolStripButton_AlignRights.Name = "toolStripButton_AlignRights";
            // 
            // toolStripSeparator01
            // 
            this.toolStripSeparator01.Name = "toolStripSeparator01";
            resources.ApplyResources(this.toolStripSeparator01, "toolStripSeparator01");
            // 
            // toolStripButton_AlignTops
            // 
            this.toolStripButton_AlignTops.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_AlignTops, "toolStripButton_AlignTops");
            this.toolStripButton_AlignTops.Name = "toolStripButton_AlignTops";
            // 
            // toolStripButton_AlignMiddles
            // 
            this.toolStripButton_AlignMiddles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_AlignMiddles, "toolStripButton_AlignMiddles");
            this.toolStripButton_AlignMiddles.Name = "toolStripButton_AlignMiddles";
            // 
            // toolStripButton_AlignBottoms
            // 
            this.toolStripButton_AlignBottoms.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_AlignBottoms, "toolStripButton_AlignBottoms");
            this.toolStripButton_AlignBottoms.Name = "toolStripButton_AlignBottoms";
            // 
            // toolStripSeparator02
            // 
            this.toolStripSeparator02.Name = "toolStripSeparator02";
            resources.ApplyResources(this.toolStripSeparator02, "toolStripSeparator02");
            // 
            // toolStripButton_MakeSameWidth
            // 
            this.toolStripButton_MakeSameWidth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_MakeSameWidth, "toolStripButton_MakeSameWidth");
            this.toolStripButton_MakeSameWidth.Name = "toolStripButton_MakeSameWidth";
            // 
            // toolStripButton_MakeSameHeight
            // 
            this.toolStripButton_MakeSameHeight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_MakeSameHeight, "toolStripButton_MakeSameHeight");
            this.toolStripButton_MakeSameHeight.Name = "toolStripButton_MakeSameHeight";
            // 
            // toolStripButton_MakeSameSize
            // 
            this.toolStripButton_MakeSameSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_MakeSameSize, "toolStripButton_MakeSameSize");
            this.toolStripButton_MakeSameSize.Name = "toolStripButton_MakeSameSize";
            // 
            // toolStripControl
            // 
            this.toolStripControl.AllowItemReorder = true;
            this.toolStripControl.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toolStripControl, "toolStripControl");
            this.toolStripControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_Pointer,
            this.toolStripButton_Label,
            this.toolStripButton_TextBox,
            this.toolStripButton_Button,
            this.toolStripButton_CheckBox,
            this.toolStripButton_CheckedListBox,
            this.toolStripButton_RadioButton,
            this.toolStripButton_MaskedTextBox,
            this.toolStripButton_ToolTip,
            this.toolStripButton_Splitter,
            this.toolStripButton_LinkLabel,
            this.toolStripButton_GroupBox,
            this.toolStripButton_FlowLayoutPanel,
            this.toolStripButton_ComboBox,
            this.toolStripButton_DateTimePicker,
            this.toolStripButton_MonthCalendar,
            this.toolStripButton_ListBox,
            this.toolStripButton_ListView,
            this.toolStripButton_TreeView,
            this.toolStripButton_NotifyIcon,
            this.toolStripButton_NumericUpDown,
            this.toolStripButton_Pane,
            this.toolStripButton_PictureBox,
            this.toolStripButton_ProgressBar,
            this.toolStripButton_RichTextBox,
            this.toolStripButton_SplitContainer,
            this.toolStripButton_SplitterPanel,
            this.toolStripButton_TabControl,
            this.toolStripButton_WebBrowser,
            this.toolStripButton_TableLayoutPanel,
            this.toolStripButton_VScrollBar,
            this.toolStripButton_HScrollBar,
            this.toolStripButton_ie});
            this.toolStripControl.Name = "toolStripControl";
            this.toolStripControl.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStripControl.TabStop = true;
            this.toolStripControl.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripControl_ItemClicked);
            // 
            // toolStripButton_Pointer
            // 
            this.toolStripButton_Pointer.Checked = true;
            this.toolStripButton_Pointer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButton_Pointer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_Pointer, "toolStripButton_Pointer");
            this.toolStripButton_Pointer.Name = "toolStripButton_Pointer";
            // 
            // toolStripButton_Label
            // 
            this.toolStripButton_Label.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_Label, "toolStripButton_Label");
            this.toolStripButton_Label.Name = "toolStripButton_Label";
            // 
            // toolStripButton_TextBox
            // 
            this.toolStripButton_TextBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_TextBox, "toolStripButton_TextBox");
            this.toolStripButton_TextBox.Name = "toolStripButton_TextBox";
            // 
            // toolStripButton_Button
            // 
            this.toolStripButton_Button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_Button, "toolStripButton_Button");
            this.toolStripButton_Button.Name = "toolStripButton_Button";
            // 
            // toolStripButton_CheckBox
            // 
            this.toolStripButton_CheckBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_CheckBox, "toolStripButton_CheckBox");
            this.toolStripButton_CheckBox.Name = "toolStripButton_CheckBox";
            // 
            // toolStripButton_CheckedListBox
            // 
            this.toolStripButton_CheckedListBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_CheckedListBox, "toolStripButton_CheckedListBox");
            this.toolStripButton_CheckedListBox.Name = "toolStripButton_CheckedListBox";
            // 
            // toolStripButton_RadioButton
            // 
            this.toolStripButton_RadioButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_RadioButton, "toolStripButton_RadioButton");
            this.toolStripButton_RadioButton.Name = "toolStripButton_RadioButton";
            // 
            // toolStripButton_MaskedTextBox
            // 
            this.toolStripButton_MaskedTextBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_MaskedTextBox, "toolStripButton_MaskedTextBox");
            this.toolStripButton_MaskedTextBox.Name = "toolStripButton_MaskedTextBox";
            // 
            // toolStripButton_ToolTip
            // 
            this.toolStripButton_ToolTip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_ToolTip, "toolStripButton_ToolTip");
            this.toolStripButton_ToolTip.Name = "toolStripButton_ToolTip";
            // 
            // toolStripButton_Splitter
            // 
            this.toolStripButton_Splitter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_Splitter, "toolStripButton_Splitter");
            this.toolStripButton_Splitter.Name = "toolStripButton_Splitter";
            // 
            // toolStripButton_LinkLabel
            // 
            this.toolStripButton_LinkLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_LinkLabel, "toolStripButton_LinkLabel");
            this.toolStripButton_LinkLabel.Name = "toolStripButton_LinkLabel";
            // 
            // toolStripButton_GroupBox
            // 
            this.toolStripButton_GroupBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_GroupBox, "toolStripButton_GroupBox");
            this.toolStripButton_GroupBox.Name = "toolStripButton_GroupBox";
            // 
            // toolStripButton_FlowLayoutPanel
            // 
            this.toolStripButton_FlowLayoutPanel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_FlowLayoutPanel, "toolStripButton_FlowLayoutPanel");
            this.toolStripButton_FlowLayoutPanel.Name = "toolStripButton_FlowLayoutPanel";
            // 
            // toolStripButton_ComboBox
            // 
            this.toolStripButton_ComboBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_ComboBox, "toolStripButton_ComboBox");
            this.toolStripButton_ComboBox.Name = "toolStripButton_ComboBox";
            // 
            // toolStripButton_DateTimePicker
            // 
            this.toolStripButton_DateTimePicker.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_DateTimePicker, "toolStripButton_DateTimePicker");
            this.toolStripButton_DateTimePicker.Name = "toolStripButton_DateTimePicker";
            // 
            // toolStripButton_MonthCalendar
            // 
            this.toolStripButton_MonthCalendar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_MonthCalendar, "toolStripButton_MonthCalendar");
            this.toolStripButton_MonthCalendar.Name = "toolStripButton_MonthCalendar";
            // 
            // toolStripButton_ListBox
            // 
            this.toolStripButton_ListBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_ListBox, "toolStripButton_ListBox");
            this.toolStripButton_ListBox.Name = "toolStripButton_ListBox";
            // 
            // toolStripButton_ListView
            // 
            this.toolStripButton_ListView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_ListView, "toolStripButton_ListView");
            this.toolStripButton_ListView.Name = "toolStripButton_ListView";
            // 
            // toolStripButton_TreeView
            // 
            this.toolStripButton_TreeView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_TreeView, "toolStripButton_TreeView");
            this.toolStripButton_TreeView.Name = "toolStripButton_TreeView";
            // 
            // toolStripButton_NotifyIcon
            // 
            this.toolStripButton_NotifyIcon.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_NotifyIcon, "toolStripButton_NotifyIcon");
            this.toolStripButton_NotifyIcon.Name = "toolStripButton_NotifyIcon";
            // 
            // toolStripButton_NumericUpDown
            // 
            this.toolStripButton_NumericUpDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_NumericUpDown, "toolStripButton_NumericUpDown");
            this.toolStripButton_NumericUpDown.Name = "toolStripButton_NumericUpDown";
            // 
            // toolStripButton_Pane
            // 
            this.toolStripButton_Pane.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_Pane, "toolStripButton_Pane");
            this.toolStripButton_Pane.Name = "toolStripButton_Pane";
            // 
            // toolStripButton_PictureBox
            // 
            this.toolStripButton_PictureBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_PictureBox, "toolStripButton_PictureBox");
            this.toolStripButton_PictureBox.Name = "toolStripButton_PictureBox";
            // 
            // toolStripButton_ProgressBar
            // 
            this.toolStripButton_ProgressBar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_ProgressBar, "toolStripButton_ProgressBar");
            this.toolStripButton_ProgressBar.Name = "toolStripButton_ProgressBar";
            // 
            // toolStripButton_RichTextBox
            // 
            this.toolStripButton_RichTextBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_RichTextBox, "toolStripButton_RichTextBox");
            this.toolStripButton_RichTextBox.Name = "toolStripButton_RichTextBox";
            // 
            // toolStripButton_SplitContainer
            // 
            this.toolStripButton_SplitContainer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_SplitContainer, "toolStripButton_SplitContainer");
            this.toolStripButton_SplitContainer.Name = "toolStripButton_SplitContainer";
            // 
            // toolStripButton_SplitterPanel
            // 
            this.toolStripButton_SplitterPanel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_SplitterPanel, "toolStripButton_SplitterPanel");
            this.toolStripButton_SplitterPanel.Name = "toolStripButton_SplitterPanel";
            // 
            // toolStripButton_TabControl
            // 
            this.toolStripButton_TabControl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_TabControl, "toolStripButton_TabControl");
            this.toolStripButton_TabControl.Name = "toolStripButton_TabControl";
            // 
            // toolStripButton_WebBrowser
            // 
            this.toolStripButton_WebBrowser.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_WebBrowser, "toolStripButton_WebBrowser");
            this.toolStripButton_WebBrowser.Name = "toolStripButton_WebBrowser";
            // 
            // toolStripButton_TableLayoutPanel
            // 
            this.toolStripButton_TableLayoutPanel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_TableLayoutPanel, "toolStripButton_TableLayoutPanel");
            this.toolStripButton_TableLayoutPanel.Name = "toolStripButton_TableLayoutPanel";
            // 
            // toolStripButton_VScrollBar
            // 
            this.toolStripButton_VScrollBar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_VScrollBar, "toolStripButton_VScrollBar");
            this.toolStripButton_VScrollBar.Name = "toolStripButton_VScrollBar";
            // 
            // toolStripButton_HScrollBar
            // 
            this.toolStripButton_HScrollBar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_HScrollBar, "toolStripButton_HScrollBar");
            this.toolStripButton_HScrollBar.Name = "toolStripButton_HScrollBar";
            // 
            // toolStripButton_ie
            // 
            this.toolStripButton_ie.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_ie, "toolStripButton_ie");
            this.toolStripButton_ie.Name = "toolStripButton_ie";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.designBoard);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // designBoard
            // 
            this.designBoard.AllowDrop = true;
            resources.ApplyResources(this.designBoard, "designBoard");
            this.designBoard.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.designBoard.FocusedControl = null;
            this.designBoard.LdUriString = "aaa";
            this.designBoard.Name = "designBoard";
            this.designBoard.PageID = 0;
            pageProperty1.IsVisible = true;
            pageProperty1.Notes = "Note";
            pageProperty1.PageID = 0;
            pageProperty1.PageSize = new System.Drawing.Size(509, 452);
            pageProperty1.PageType = PageType.SystemPage;
            pageProperty1.TabOrder = 1;
            pageProperty1.TabText = "Tab";
            this.designBoard.PageProperty = pageProperty1;
            this.designBoard.ShowHidedControl = false;
            this.designBoard.LuaChanged += new System.EventHandler(this.designBoard_LuaChanged);
            this.designBoard.PropertyChanged += new DPropertyChangedEventHandler(this.PropertyChanged);
            this.designBoard.SizeChanged += new System.EventHandler(this.designBoard_SizeChanged);
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.propertyGridControl);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // propertyGridControl
            // 
            resources.ApplyResources(this.propertyGridControl, "propertyGridControl");
            this.propertyGridControl.Name = "propertyGridControl";
            this.propertyGridControl.SelectedObjectsChanged += new System.EventHandler(this.propertyGridControl_SelectedObjectsChanged);
            this.propertyGridControl.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGridControl_PropertyValueChanged);
            // 
            // UserDesignControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tsContainer);
            this.Name = "UserDesignControl";
            this.Load += new System.EventHandler(this.UserDesignControl_Load_1);
            this.tsContainer.BottomToolStripPanel.ResumeLayout(false);
            this.tsContainer.BottomToolStripPanel.PerformLayout();
            this.tsContainer.ContentPanel.ResumeLayout(false);
            this.tsContainer.ResumeLayout(false);
            this.tsContainer.PerformLayout();
            this.toolStripLayout.ResumeLayout(false);
            this.toolStripLayout.PerformLayout();
            this.toolStripControl.ResumeLayout(false);
            this.toolStripControl.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
