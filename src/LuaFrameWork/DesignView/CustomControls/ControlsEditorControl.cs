/*
 * Edits one custom event's dialog on a DesignBoard, with a left-docked toolbox of control types
 * and commands to align and size controls. LoadData takes either a Lay, whose receiver text is cut
 * to the name after its dot and looked up in the current workspace, or a CustomEvent directly;
 * initControls then turns the event's stored conditions, buttons, labels and link labels into
 * design controls on the board, with group boxes and panels first. The board's add, delete and
 * property-change events become commands on the inherited command handler, set the modified flag,
 * and refresh the undo, redo and go-to-XML buttons. OnSave empties the event's lists and rebuilds
 * them from the board, writing each control's XML node and attaching new ones under the event's
 * XML node and tree node. The panel type decides whether the OK and Cancel buttons and the dialog
 * size are used (type 0) and how the header fields are saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ZentaTix.Admin.Windows.Module.UserDesign.Commands;
using ZentaTix.Admin.Windows.Module.UserDesign.Controls;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.Factories;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects;
using log4net;
using StrategyStudio.Common;
using StrategyStudio.MainForms;
using UserDesign.SMGui.Common;

namespace DesignView.CustomControls
{
    /// <summary>
    /// Each instance edits one CustomEvent, held in controlEvent and set by LoadData; OnSave, the
    /// go-to-XML commands and the property grid all read that same field.
    /// </summary>
    public class ControlsEditorControl : BaseControl
    {
        /// <summary>
        /// Disposal first releases the designer container, then, on the first call only, disposes
        /// the child controls and drops the references this class holds, and finally lets the base
        /// class finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            // IsDisposed guards this block, so a repeated Dispose(true) does not walk the child
            // controls or unsubscribe a second time.
            if (disposing && !this.IsDisposed) 
            {
                foreach (Control control in Controls)
                {
                    control.Dispose();
                }

                controlDeletedCommandFactory = null;
                // The handler attached in initControls for type 0 panels is removed here; without
                // this the event's size object would keep a delegate to this control and keep
                // calling InEventDlgSize_SizeChanged after disposal.
                if (controlEvent != null && controlEvent.InEventDlgSize != null)
                    controlEvent.InEventDlgSize.SizeChanged -= InEventDlgSize_SizeChanged;
                controlEvent = null;
                addControlType = null;
                parentSub = null;
                okButton = null;
                cancelButton   = null;
            }

            // The base class is disposed after this class's cleanup; it is what sets IsDisposed,
            // which the guard above reads on any later call.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlsEditorControl));
            ZentaTix.Admin.Windows.Module.UserDesign.Design.PageProperty pageProperty1 = new ZentaTix.Admin.Windows.Module.UserDesign.Design.PageProperty();
            this.toolStripControl = new System.Windows.Forms.ToolStrip();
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
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonShowHide = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_Pointer = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Label = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_CustomLabel = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_LinkLabel = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_TextBox = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Button = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_OkButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_CancelButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_CheckBox = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_CheckedListBox = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_RadioButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_MaskedTextBox = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_ToolTip = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Splitter = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Panel = new System.Windows.Forms.ToolStripButton();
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
            this.toolStripButton_Temperature = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_HTMLEditor = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_MsgRemindWB = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Image = new System.Windows.Forms.ToolStripButton();
            this.gotoXMLToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.tsmiGotoXML = new System.Windows.Forms.ToolStripMenuItem();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.designBoard = new ZentaTix.Admin.Windows.Module.UserDesign.Design.DesignBoard();
            this.toolStripControl.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripControl
            // 
            this.toolStripControl.BackColor = System.Drawing.Color.Transparent;
            this.toolStripControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolStripControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
            this.toolStripButton_MakeSameSize,
            this.toolStripSeparator2,
            this.toolStripButtonShowHide,
            this.toolStripSeparator3,
            this.toolStripButton_Pointer,
            this.toolStripButton_Label,
            this.toolStripButton_CustomLabel,
            this.toolStripButton_LinkLabel,
            this.toolStripButton_TextBox,
            this.toolStripButton_Button,
            this.toolStripButton_OkButton,
            this.toolStripButton_CancelButton,
            this.toolStripButton_CheckBox,
            this.toolStripButton_CheckedListBox,
            this.toolStripButton_RadioButton,
            this.toolStripButton_MaskedTextBox,
            this.toolStripButton_ToolTip,
            this.toolStripButton_Splitter,
            this.toolStripButton_Panel,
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
            this.toolStripButton_Temperature,
            this.toolStripButton_HTMLEditor,
            this.toolStripButton_MsgRemindWB,
            this.toolStripButton_Image});
            this.toolStripControl.Location = new System.Drawing.Point(0, 0);
            this.toolStripControl.Name = "toolStripControl";
            this.toolStripControl.Size = new System.Drawing.Size(300, 25);
            this.toolStripControl.TabIndex = 4;
            this.toolStripControl.TabStop = true;
            this.toolStripControl.Tag = "Controls";
            this.toolStripControl.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripControl_ItemClicked);
            // 
            // toolStripButton_AlignLefts
            // 
            this.toolStripButton_AlignLefts.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_AlignLefts.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_AlignLefts.Image")));
            this.toolStripButton_AlignLefts.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_AlignLefts.Name = "toolStripButton_AlignLefts";
            this.toolStripButton_AlignLefts.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_AlignLefts.Text = "Align Lefts";
            // 
            // toolStripButton_AlignCenters
            // 
            this.toolStripButton_AlignCenters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_AlignCenters.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_AlignCenters.Image")));
            this.toolStripButton_AlignCenters.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_AlignCenters.Name = "toolStripButton_AlignCenters";
            this.toolStripButton_AlignCenters.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_AlignCenters.Text = "Align Centers";
            // 
            // toolStripButton_AlignRights
            // 
            this.toolStripButton_AlignRights.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_AlignRights.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_AlignRights.Image")));
            this.toolStripButton_AlignRights.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_AlignRights.Name = "toolStripButton_AlignRights";
            this.toolStripButton_AlignRights.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_AlignRights.Text = "Align Rights";
            // 
            // toolStripSeparator01
            // 
            this.toolStripSeparator01.Name = "toolStripSeparator01";
            this.toolStripSeparator01.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_AlignTops
            // 
            this.toolStripButton_AlignTops.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_AlignTops.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_AlignTops.Image")));
            this.toolStripButton_AlignTops.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_AlignTops.Name = "toolStripButton_AlignTops";
            this.toolStripButton_AlignTops.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_AlignTops.Text = "Align Tops";
            // 
            // toolStripButton_AlignMiddles
            // 
            this.toolStripButton_AlignMiddles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_AlignMiddles.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_AlignMiddles.Image")));
            this.toolStripButton_AlignMiddles.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_AlignMiddles.Name = "toolStripButton_AlignMiddles";
            this.toolStripButton_AlignMiddles.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_AlignMiddles.Text = "Align Middles";
            // 
            // toolStripButton_AlignBottoms
            // 
            this.toolStripButton_AlignBottoms.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_AlignBottoms.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_AlignBottoms.Image")));
            this.toolStripButton_AlignBottoms.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_AlignBottoms.Name = "toolStripButton_AlignBottoms";
            this.toolStripButton_AlignBottoms.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_AlignBottoms.Text = "Align Bottoms";
            // 
            // toolStripSeparator02
            // 
            this.toolStripSeparator02.Name = "toolStripSeparator02";
            this.toolStripSeparator02.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_MakeSameWidth
            // 
            this.toolStripButton_MakeSameWidth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_MakeSameWidth.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_MakeSameWidth.Image")));
            this.toolStripButton_MakeSameWidth.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_MakeSameWidth.Name = "toolStripButton_MakeSameWidth";
            this.toolStripButton_MakeSameWidth.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_MakeSameWidth.Text = "Make Same Width";
            // 
            // toolStripButton_MakeSameHeight
            // 
            this.toolStripButton_MakeSameHeight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_MakeSameHeight.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_MakeSameHeight.Image")));
            this.toolStripButton_MakeSameHeight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_MakeSameHeight.Name = "toolStripButton_MakeSameHeight";
            this.toolStripButton_MakeSameHeight.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_MakeSameHeight.Text = "Make Same Height";
            // 
            // toolStripButton_MakeSameSize
            // 
            this.toolStripButton_MakeSameSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_MakeSameSize.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_MakeSameSize.Image")));
            this.toolStripButton_MakeSameSize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_MakeSameSize.Name = "toolStripButton_MakeSameSize";
            this.toolStripButton_MakeSameSize.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_MakeSameSize.Text = "Make Same Size";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonShowHide
            // 
            this.toolStripButtonShowHide.CheckOnClick = true;
            this.toolStripButtonShowHide.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonShowHide.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonshowdisvisible.Image")));
            this.toolStripButtonShowHide.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonShowHide.Name = "toolStripButtonShowHide";
            this.toolStripButtonShowHide.Size = new System.Drawing.Size(93, 16);
            this.toolStripButtonShowHide.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonShowHide.Text = "显示不可见控件";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_Pointer
            // 
            this.toolStripButton_Pointer.Checked = true;
            this.toolStripButton_Pointer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButton_Pointer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Pointer.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Pointer.Image")));
            this.toolStripButton_Pointer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Pointer.Name = "toolStripButton_Pointer";
            this.toolStripButton_Pointer.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_Pointer.Text = "Pointer";
            // 
            // toolStripButton_Label
            // 
            this.toolStripButton_Label.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Label.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Label.Image")));
            this.toolStripButton_Label.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Label.Name = "toolStripButton_Label";
            this.toolStripButton_Label.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_Label.Tag = "DesignLabel";
            this.toolStripButton_Label.Text = "Label(DisplayType10)";
            // 
            // toolStripButton_CustomLabel
            // 
            this.toolStripButton_CustomLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_CustomLabel.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_CustomLabel.Image")));
            this.toolStripButton_CustomLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_CustomLabel.Name = "toolStripButton_CustomLabel";
            this.toolStripButton_CustomLabel.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_CustomLabel.Tag = "DesignCustomLabel";
            this.toolStripButton_CustomLabel.Text = "Label";
            // 
            // toolStripButton_LinkLabel
            // 
            this.toolStripButton_LinkLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_LinkLabel.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_LinkLabel.Image")));
            this.toolStripButton_LinkLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_LinkLabel.Name = "toolStripButton_LinkLabel";
            this.toolStripButton_LinkLabel.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_LinkLabel.Tag = "DesignLinkLabel";
            this.toolStripButton_LinkLabel.Text = "LinkLabel";
            // 
            // toolStripButton_TextBox
            // 
            this.toolStripButton_TextBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_TextBox.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_TextBox.Image")));
            this.toolStripButton_TextBox.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_TextBox.Name = "toolStripButton_TextBox";
            this.toolStripButton_TextBox.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_TextBox.Tag = "DesignTextBox";
            this.toolStripButton_TextBox.Text = "TextBox";
            // 
            // toolStripButton_Button
            // 
            this.toolStripButton_Button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Button.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Button.Image")));
            this.toolStripButton_Button.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Button.Name = "toolStripButton_Button";
            this.toolStripButton_Button.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_Button.Tag = "DesignButton";
            this.toolStripButton_Button.Text = "Button";
            // 
            // toolStripButton_OkButton
            // 
            this.toolStripButton_OkButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_OkButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_OkButton.Image")));
            this.toolStripButton_OkButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_OkButton.Name = "toolStripButton_OkButton";
            this.toolStripButton_OkButton.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_OkButton.Text = "OKButton";
            this.toolStripButton_OkButton.Visible = false;
            // 
            // toolStripButton_CancelButton
            // 
            this.toolStripButton_CancelButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_CancelButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_CancelButton.Image")));
            this.toolStripButton_CancelButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_CancelButton.Name = "toolStripButton_CancelButton";
            this.toolStripButton_CancelButton.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_CancelButton.Text = "CancelButton";
            this.toolStripButton_CancelButton.Visible = false;
            // 
            // toolStripButton_CheckBox
            // 
            this.toolStripButton_CheckBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_CheckBox.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_CheckBox.Image")));
            this.toolStripButton_CheckBox.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_CheckBox.Name = "toolStripButton_CheckBox";
            this.toolStripButton_CheckBox.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_CheckBox.Tag = "DesignCheckBox";
            this.toolStripButton_CheckBox.Text = "CheckBox";
            // 
            // toolStripButton_CheckedListBox
            // 
            this.toolStripButton_CheckedListBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_CheckedListBox.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_CheckedListBox.Image")));
            this.toolStripButton_CheckedListBox.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_CheckedListBox.Name = "toolStripButton_CheckedListBox";
            this.toolStripButton_CheckedListBox.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_CheckedListBox.Text = "CheckedListBox";
            this.toolStripButton_CheckedListBox.Visible = false;
            // 
            // toolStripButton_RadioButton
            // 
            this.toolStripButton_RadioButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_RadioButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_RadioButton.Image")));
            this.toolStripButton_RadioButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_RadioButton.Name = "toolStripButton_RadioButton";
            this.toolStripButton_RadioButton.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_RadioButton.Tag = "DesignRadioButton";
            this.toolStripButton_RadioButton.Text = "RadioButton";
            // 
            // toolStripButton_MaskedTextBox
            // 
            this.toolStripButton_MaskedTextBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_MaskedTextBox.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_MaskedTextBox.Image")));
            this.toolStripButton_MaskedTextBox.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_MaskedTextBox.Name = "toolStripButton_MaskedTextBox";
            this.toolStripButton_MaskedTextBox.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_MaskedTextBox.Text = "MaskedTextBox";
            this.toolStripButton_MaskedTextBox.Visible = false;
            // 
            // toolStripButton_ToolTip
            // 
            this.toolStripButton_ToolTip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_ToolTip.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_ToolTip.Image")));
            this.toolStripButton_ToolTip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_ToolTip.Name = "toolStripButton_ToolTip";
            this.toolStripButton_ToolTip.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_ToolTip.Text = "ToolTip";
            this.toolStripButton_ToolTip.Visible = false;
            // 
            // toolStripButton_Splitter
            // 
            this.toolStripButton_Splitter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Splitter.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Splitter.Image")));
            this.toolStripButton_Splitter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Splitter.Name = "toolStripButton_Splitter";
            this.toolStripButton_Splitter.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_Splitter.Text = "Splitter";
            this.toolStripButton_Splitter.Visible = false;
            // 
            // toolStripButton_Panel
            // 
            this.toolStripButton_Panel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Panel.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Panel.Image")));
            this.toolStripButton_Panel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Panel.Name = "toolStripButton_Panel";
            this.toolStripButton_Panel.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_Panel.Text = "面板";
            // 
            // toolStripButton_GroupBox
            // 
            this.toolStripButton_GroupBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_GroupBox.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_GroupBox.Image")));
            this.toolStripButton_GroupBox.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_GroupBox.Name = "toolStripButton_GroupBox";
            this.toolStripButton_GroupBox.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_GroupBox.Tag = "DesignGroupBox";
            this.toolStripButton_GroupBox.Text = "GroupBox";
            // 
            // toolStripButton_FlowLayoutPanel
            // 
            this.toolStripButton_FlowLayoutPanel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_FlowLayoutPanel.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_FlowLayoutPanel.Image")));
            this.toolStripButton_FlowLayoutPanel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_FlowLayoutPanel.Name = "toolStripButton_FlowLayoutPanel";
            this.toolStripButton_FlowLayoutPanel.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_FlowLayoutPanel.Text = "FlowLayoutPanel";
            this.toolStripButton_FlowLayoutPanel.Visible = false;
            // 
            // toolStripButton_ComboBox
            // 
            this.toolStripButton_ComboBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_ComboBox.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_ComboBox.Image")));
            this.toolStripButton_ComboBox.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_ComboBox.Name = "toolStripButton_ComboBox";
            this.toolStripButton_ComboBox.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_ComboBox.Tag = "DesignComboBox";
            this.toolStripButton_ComboBox.Text = "ComboBox";
            // 
            // toolStripButton_DateTimePicker
            // 
            this.toolStripButton_DateTimePicker.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_DateTimePicker.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_DateTimePicker.Image")));
            this.toolStripButton_DateTimePicker.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_DateTimePicker.Name = "toolStripButton_DateTimePicker";
            this.toolStripButton_DateTimePicker.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_DateTimePicker.Tag = "DesignDateTimePicker";
            this.toolStripButton_DateTimePicker.Text = "DateTimePicker";
            // 
            // toolStripButton_MonthCalendar
            // 
            this.toolStripButton_MonthCalendar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_MonthCalendar.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_MonthCalendar.Image")));
            this.toolStripButton_MonthCalendar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_MonthCalendar.Name = "toolStripButton_MonthCalendar";
            this.toolStripButton_MonthCalendar.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_MonthCalendar.Text = "MonthCalendar";
            this.toolStripButton_MonthCalendar.Visible = false;
            // 
            // toolStripButton_ListBox
            // 
            this.toolStripButton_ListBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_ListBox.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_ListBox.Image")));
            this.toolStripButton_ListBox.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_ListBox.Name = "toolStripButton_ListBox";
            this.toolStripButton_ListBox.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_ListBox.Text = "ListBox";
            this.toolStripButton_ListBox.Visible = false;
            // 
            // toolStripButton_ListView
            // 
            this.toolStripButton_ListView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_ListView.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_ListView.Image")));
            this.toolStripButton_ListView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_ListView.Name = "toolStripButton_ListView";
            this.toolStripButton_ListView.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_ListView.Text = "ListView";
            this.toolStripButton_ListView.Visible = false;
            // 
            // toolStripButton_TreeView
            // 
            this.toolStripButton_TreeView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_TreeView.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_TreeView.Image")));
            this.toolStripButton_TreeView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_TreeView.Name = "toolStripButton_TreeView";
            this.toolStripButton_TreeView.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_TreeView.Text = "TreeView";
            this.toolStripButton_TreeView.Visible = false;
            // 
            // toolStripButton_NotifyIcon
            // 
            this.toolStripButton_NotifyIcon.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_NotifyIcon.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_NotifyIcon.Image")));
            this.toolStripButton_NotifyIcon.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_NotifyIcon.Name = "toolStripButton_NotifyIcon";
            this.toolStripButton_NotifyIcon.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_NotifyIcon.Text = "NotifyIcon";
            this.toolStripButton_NotifyIcon.Visible = false;
            // 
            // toolStripButton_NumericUpDown
            // 
            this.toolStripButton_NumericUpDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_NumericUpDown.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_NumericUpDown.Image")));
            this.toolStripButton_NumericUpDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_NumericUpDown.Name = "toolStripButton_NumericUpDown";
            this.toolStripButton_NumericUpDown.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_NumericUpDown.Tag = "DesignNumericUpDown";
            this.toolStripButton_NumericUpDown.Text = "NumericUpDown";
            // 
            // toolStripButton_PictureBox
            // 
            this.toolStripButton_PictureBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_PictureBox.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_PictureBox.Image")));
            this.toolStripButton_PictureBox.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_PictureBox.Name = "toolStripButton_PictureBox";
            this.toolStripButton_PictureBox.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_PictureBox.Text = "PictureBox";
            this.toolStripButton_PictureBox.Visible = false;
            // 
            // toolStripButton_ProgressBar
            // 
            this.toolStripButton_ProgressBar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_ProgressBar.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_ProgressBar.Image")));
            this.toolStripButton_ProgressBar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_ProgressBar.Name = "toolStripButton_ProgressBar";
            this.toolStripButton_ProgressBar.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_ProgressBar.Text = "ProgressBar";
            this.toolStripButton_ProgressBar.Visible = false;
            // 
            // toolStripButton_RichTextBox
            // 
            this.toolStripButton_RichTextBox.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_RichTextBox.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_RichTextBox.Image")));
            this.toolStripButton_RichTextBox.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_RichTextBox.Name = "toolStripButton_RichTextBox";
            this.toolStripButton_RichTextBox.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_RichTextBox.Tag = "DesignRichTextBox";
            this.toolStripButton_RichTextBox.Text = "RichTextBox";
            // 
            // toolStripButton_SplitContainer
            // 
            this.toolStripButton_SplitContainer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_SplitContainer.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_SplitContainer.Image")));
            this.toolStripButton_SplitContainer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_SplitContainer.Name = "toolStripButton_SplitContainer";
            this.toolStripButton_SplitContainer.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_SplitContainer.Text = "SplitContainer";
            this.toolStripButton_SplitContainer.Visible = false;
            // 
            // toolStripButton_SplitterPanel
            // 
            this.toolStripButton_SplitterPanel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_SplitterPanel.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_SplitterPanel.Image")));
            this.toolStripButton_SplitterPanel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_SplitterPanel.Name = "toolStripButton_SplitterPanel";
            this.toolStripButton_SplitterPanel.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_SplitterPanel.Text = "SplitterPanel";
            this.toolStripButton_SplitterPanel.Visible = false;
            // 
            // toolStripButton_TabControl
            // 
            this.toolStripButton_TabControl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_TabControl.Enabled = false;
            this.toolStripButton_TabControl.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_TabControl.Image")));
            this.toolStripButton_TabControl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_TabControl.Name = "toolStripButton_TabControl";
            this.toolStripButton_TabControl.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_TabControl.Tag = "DesignTabControl";
            this.toolStripButton_TabControl.Text = "TabControl";
            // 
            // toolStripButton_WebBrowser
            // 
            this.toolStripButton_WebBrowser.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_WebBrowser.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_WebBrowser.Image")));
            this.toolStripButton_WebBrowser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_WebBrowser.Name = "toolStripButton_WebBrowser";
            this.toolStripButton_WebBrowser.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_WebBrowser.Text = "WebBrowser";
            this.toolStripButton_WebBrowser.Visible = false;
            // 
            // toolStripButton_TableLayoutPanel
            // 
            this.toolStripButton_TableLayoutPanel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_TableLayoutPanel.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_TableLayoutPanel.Image")));
            this.toolStripButton_TableLayoutPanel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_TableLayoutPanel.Name = "toolStripButton_TableLayoutPanel";
            this.toolStripButton_TableLayoutPanel.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_TableLayoutPanel.Text = "TableLayoutPanel";
            this.toolStripButton_TableLayoutPanel.Visible = false;
            // 
            // toolStripButton_VScrollBar
            // 
            this.toolStripButton_VScrollBar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_VScrollBar.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_VScrollBar.Image")));
            this.toolStripButton_VScrollBar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_VScrollBar.Name = "toolStripButton_VScrollBar";
            this.toolStripButton_VScrollBar.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_VScrollBar.Text = "VScrollBar";
            this.toolStripButton_VScrollBar.Visible = false;
            // 
            // toolStripButton_HScrollBar
            // 
            this.toolStripButton_HScrollBar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_HScrollBar.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_HScrollBar.Image")));
            this.toolStripButton_HScrollBar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_HScrollBar.Name = "toolStripButton_HScrollBar";
            this.toolStripButton_HScrollBar.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_HScrollBar.Text = "HScrollBar";
            this.toolStripButton_HScrollBar.Visible = false;
            // 
            // toolStripButton_Temperature
            // 
            this.toolStripButton_Temperature.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Temperature.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Temperature.Image")));
            this.toolStripButton_Temperature.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Temperature.Name = "toolStripButton_Temperature";
            this.toolStripButton_Temperature.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_Temperature.Tag = "DesignTemperature";
            this.toolStripButton_Temperature.Text = "温度计";
            // 
            // toolStripButton_HTMLEditor
            // 
            this.toolStripButton_HTMLEditor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_HTMLEditor.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_HTMLEditor.Image")));
            this.toolStripButton_HTMLEditor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_HTMLEditor.Name = "toolStripButton_HTMLEditor";
            this.toolStripButton_HTMLEditor.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_HTMLEditor.Tag = "DesignHTMLEditor";
            this.toolStripButton_HTMLEditor.Text = "toolStripButton1";
            this.toolStripButton_HTMLEditor.ToolTipText = "HTMLEditor";
            // 
            // toolStripButton_MsgRemindWB
            // 
            this.toolStripButton_MsgRemindWB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_MsgRemindWB.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_MsgRemindWB.Image")));
            this.toolStripButton_MsgRemindWB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_MsgRemindWB.Name = "toolStripButton_MsgRemindWB";
            this.toolStripButton_MsgRemindWB.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_MsgRemindWB.Tag = "DesignMsgRemindWB";
            this.toolStripButton_MsgRemindWB.Text = "HTML显示控件";
            // 
            // toolStripButton_Image
            // 
            this.toolStripButton_Image.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Image.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Image.Image")));
            this.toolStripButton_Image.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Image.Name = "toolStripButton_Image";
            this.toolStripButton_Image.Size = new System.Drawing.Size(23, 20);
            this.toolStripButton_Image.Tag = "DesignImage";
            this.toolStripButton_Image.Text = "Image";
            // 
            // gotoXMLToolStripButton
            // 
            this.gotoXMLToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.gotoXMLToolStripButton.Image = global::StrategyStudio.Properties.Resources.Goto;
            this.gotoXMLToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.gotoXMLToolStripButton.Name = "gotoXMLToolStripButton";
            this.gotoXMLToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.gotoXMLToolStripButton.Text = "定位到XML";
            this.gotoXMLToolStripButton.Click += new System.EventHandler(this.gotoXMLToolStripButton_Click);
            // 
            // tsmiGotoXML
            // 
            this.tsmiGotoXML.Image = global::StrategyStudio.Properties.Resources.Goto;
            this.tsmiGotoXML.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsmiGotoXML.Name = "tsmiGotoXML";
            this.tsmiGotoXML.Size = new System.Drawing.Size(147, 22);
            this.tsmiGotoXML.Text = "定位到Xml";
            this.tsmiGotoXML.Click += new System.EventHandler(this.gotoXMLToolStripButton_Click);
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.mainPanel.Controls.Add(this.designBoard);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Padding = new System.Windows.Forms.Padding(10);
            this.mainPanel.Size = new System.Drawing.Size(300, 300);
            this.mainPanel.TabIndex = 6;
            // 
            // designBoard
            // 
            this.designBoard.AllowDrop = true;
            this.designBoard.BackColor = System.Drawing.SystemColors.Window;
            this.designBoard.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.designBoard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.designBoard.FocusedControl = null;
            this.designBoard.Location = new System.Drawing.Point(10, 10);
            this.designBoard.Name = "designBoard";
            this.designBoard.PageID = 0;
            pageProperty1.IsVisible = false;
            pageProperty1.Notes = "";
            pageProperty1.PageID = 0;
            pageProperty1.PageSize = new System.Drawing.Size(0, 0);
            pageProperty1.PageType = ZentaTix.Admin.Windows.Module.UserDesign.Design.PageType.NoSystemPage;
            pageProperty1.TabOrder = 1;
            pageProperty1.TabText = "";
            this.designBoard.PageProperty = pageProperty1;
            this.designBoard.ShowHidedControl = false;
            this.designBoard.Size = new System.Drawing.Size(280, 280);
            this.designBoard.TabIndex = 0;
            // 
            // ControlsEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Name = "ControlsEditorControl";
            this.Size = new System.Drawing.Size(300, 300);
            this.TabText = "控件编辑面板";
            this.toolStripControl.ResumeLayout(false);
            this.toolStripControl.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region		Private Fields
        /// <summary>
        /// Created by InitializeComponent and disposed first in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Left-docked toolbox; its ItemClicked handler dispatches every click by item Name, and
        /// InitToolStrips adds it to the inherited toolStripList.
        /// </summary>
        private ToolStrip toolStripControl;
        private ToolStripButton toolStripButton_AlignLefts;
        private ToolStripButton toolStripButton_AlignCenters;
        private ToolStripButton toolStripButton_AlignRights;
        private ToolStripSeparator toolStripSeparator01;
        private ToolStripButton toolStripButton_AlignTops;
        private ToolStripButton toolStripButton_AlignMiddles;
        private ToolStripButton toolStripButton_AlignBottoms;
        private ToolStripSeparator toolStripSeparator02;
        private ToolStripButton toolStripButton_MakeSameWidth;
        private ToolStripButton toolStripButton_MakeSameHeight;
        private ToolStripButton toolStripButton_MakeSameSize;
        private ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// Check-on-click toggle whose caption text, not its Checked state, decides whether hidden
        /// controls are drawn; CheckToolStripControl and updateToolStrip leave its checked state
        /// alone.
        /// </summary>
        private ToolStripButton toolStripButtonShowHide;
        private ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// The only visible, enabled toolbox button with a null Tag, so a click on it clears the
        /// board's add mode; updateToolStrip checks it again after each add.
        /// </summary>
        private ToolStripButton toolStripButton_Pointer;
        private ToolStripButton toolStripButton_Label;
        private ToolStripButton toolStripButton_CustomLabel;
        private ToolStripButton toolStripButton_TextBox;
        private ToolStripButton toolStripButton_Button;
        /// <summary>
        /// Hidden by the designer and shown only for type 0 panels; enabled only while no OK button
        /// is tracked on the board.
        /// </summary>
        private ToolStripButton toolStripButton_OkButton;
        private ToolStripButton toolStripButton_CancelButton;
        private ToolStripButton toolStripButton_CheckBox;
        private ToolStripButton toolStripButton_CheckedListBox;
        private ToolStripButton toolStripButton_RadioButton;
        private ToolStripButton toolStripButton_MaskedTextBox;
        private ToolStripButton toolStripButton_ToolTip;
        private ToolStripButton toolStripButton_Splitter;
        private ToolStripButton toolStripButton_LinkLabel;
        private ToolStripButton toolStripButton_Panel;
        private ToolStripButton toolStripButton_GroupBox;
        private ToolStripButton toolStripButton_FlowLayoutPanel;
        private ToolStripButton toolStripButton_ComboBox;
        private ToolStripButton toolStripButton_DateTimePicker;
        private ToolStripButton toolStripButton_MonthCalendar;
        private ToolStripButton toolStripButton_ListBox;
        private ToolStripButton toolStripButton_ListView;
        private ToolStripButton toolStripButton_TreeView;
        private ToolStripButton toolStripButton_NotifyIcon;
        private ToolStripButton toolStripButton_NumericUpDown;
        private ToolStripButton toolStripButton_PictureBox;
        private ToolStripButton toolStripButton_ProgressBar;
        private ToolStripButton toolStripButton_RichTextBox;
        private ToolStripButton toolStripButton_SplitContainer;
        private ToolStripButton toolStripButton_SplitterPanel;
        /// <summary>
        /// Disabled by the designer and left with its designer string Tag, which
        /// initToolStripItemTag does not replace.
        /// </summary>
        private ToolStripButton toolStripButton_TabControl;
        private ToolStripButton toolStripButton_WebBrowser;
        private ToolStripButton toolStripButton_TableLayoutPanel;
        private ToolStripButton toolStripButton_VScrollBar;
        private ToolStripButton toolStripButton_HScrollBar;
        private ToolStripButton toolStripButton_HTMLEditor;

        /// <summary>
        /// The go-to-XML toolbar button and its context-menu twin share one Click handler and are
        /// enabled together by setGotoXmlEnabel; InitControlsEditor inserts them into the main
        /// toolstrip and the board's context menu.
        /// </summary>
        private ToolStripButton gotoXMLToolStripButton;
        private ToolStripMenuItem tsmiGotoXML;

        /// <summary>
        /// Created on the first deletion and reused for later ones; Dispose drops it.
        /// </summary>
        private DesignControlDeletedCommandFactory controlDeletedCommandFactory;
        /// <summary>
        /// Holds the raw receiver text from a Lay until getReceiverObject reduces it to the part
        /// after the dot, or to null.
        /// </summary>
        private string receiverObject;
        /// <summary>
        /// The event being edited; LoadData sets it before initControls reads it, and OnSave
        /// rebuilds its lists from the board.
        /// </summary>
        private CustomEvent controlEvent;
        /// <summary>
        /// The control instance created by the last toolbox click and handed to the board as its
        /// pending add type.
        /// </summary>
        private DesignControl addControlType;
        private Sub parentSub;
        /// <summary>
        /// Panel type from LoadData; 0 enables the OK and Cancel buttons and dialog sizing,
        /// ControlEventPanel changes how OnSave writes the header, and any other value leaves the
        /// property grid empty when nothing is selected.
        /// </summary>
        private ControlPanelType type;
        private SMMainFormControl smmainFormControl;
        /// <summary>
        /// Track the OK and Cancel design buttons on the board through OkButtonDesign and
        /// CancelButtonDesign, whose setters keep the toolbox buttons' Enabled state in step.
        /// </summary>
        private DesignOkCancelButton okButton;
        private DesignOkCancelButton cancelButton;
        /// <summary>
        /// Rebuilt by each align or size action to group one command per selected control.
        /// </summary>
        private BaseCompositeCommand compositePropertyChangedCommand;
        /// <summary>
        /// Starts empty; LdUriString keeps this field and the board's copy equal.
        /// </summary>
        private string ldUriString = string.Empty;
        #endregion

        #region		Public Properties

        /// <summary>
        /// Stores the value as given; LoadData(Lay, ...) overwrites it with the Lay's receiver text
        /// and then trims it.
        /// </summary>
        public string ReceiverObject
        {
            get { return receiverObject; }
            set { receiverObject = value; }
        }

        /// <summary>
        /// Plain access to the edited event; setting it here skips initControls and the board event
        /// wiring that LoadData performs.
        /// </summary>
        public CustomEvent ControlEvent
        {
            get { return controlEvent; }
            set { controlEvent = value; }
        }

        /// <summary>
        /// Stored here and cleared in Dispose and the finalizer; no other member of this class
        /// reads it.
        /// </summary>
        public Sub ParentSub
        {
            get { return parentSub; }
            set { parentSub = value; }
        }

        /// <summary>
        /// Setting Type alone does not reload the board; LoadData sets the same field and then
        /// builds controls according to it.
        /// </summary>
        public ControlPanelType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Only stored and returned by this class.
        /// </summary>
        public SMMainFormControl smMainFormControl
        {
            get { return smmainFormControl; }
            set { smmainFormControl = value; }
        }

        /// <summary>
        /// The comparison is by reference, so assigning the instance already held changes nothing,
        /// while any new instance re-runs the Enabled update.
        /// </summary>
        public DesignOkCancelButton OkButtonDesign
        {
            get { return okButton; }
            set
            {
                if (okButton != value)
                {
                    okButton = value;
                    // A null button means the OK button is not on the board, so it can be added
                    // from the toolbox again.
                    toolStripButton_OkButton.Enabled = okButton == null;
                }
            }
        }

        /// <summary>
        /// Works like OkButtonDesign for the Cancel button; initControls and
        /// designBoard_ControlAdded assign it, while a deletion re-enables the toolbox button
        /// directly without clearing this field.
        /// </summary>
        public DesignOkCancelButton CancelButtonDesign
        {
            get { return cancelButton; }
            set
            {
                if (cancelButton != value)
                {
                    cancelButton = value;
                    // A null button means the Cancel button is not on the board, so it can be
                    // added from the toolbox again.
                    toolStripButton_CancelButton.Enabled = cancelButton == null;
                }
            }
        }

        /// <summary>
        /// setGotoXmlEnabel reads the base field isModified, so it has to run after base.IsModified
        /// is assigned, as the setter does.
        /// </summary>
        public override bool IsModified
        {
            get { return base.IsModified; }
            set
            {
                base.IsModified = value;
                // Each change of the modified flag also updates whether the go-to-XML commands are
                // available.
                setGotoXmlEnabel();
            }
        }

        public string LdUriString
        {
            get { return ldUriString; }
            set
            {
                ldUriString = value;
                // The board keeps its own copy of this value, so the two are set together.
                designBoard.LdUriString = ldUriString;
            }
        }
        #endregion

        #region		Public Constructors & Destructors

        /// <summary>
        /// InitializeComponent must come first because InitControlsEditor moves
        /// gotoXMLToolStripButton and tsmiGotoXML and uses designBoard, all of which it creates.
        /// </summary>
        public ControlsEditorControl()
        {
            InitializeComponent();

            InitControlsEditor();

            InitToolStrips();
        }

        /// <summary>
        /// Runs on the finalizer thread and only drops field references; it does not touch any
        /// control or event subscription.
        /// </summary>
        ~ControlsEditorControl()
        {
            controlDeletedCommandFactory = null;
            receiverObject = null;
            controlEvent = null;
            parentSub = null;
            okButton = null;
            cancelButton = null;
        }
        #endregion

        #region		Unicommon Methods
        /// <summary>
        /// Created and laid out in InitializeComponent; designBoard fills mainPanel inside its
        /// padding until a type 0 load undocks it.
        /// </summary>
        private Panel mainPanel;
        private DesignBoard designBoard;
        private ToolStripButton toolStripButton_MsgRemindWB;
        private ToolStripButton toolStripButton_Temperature;
        private ToolStripButton toolStripButton_Image;

        /// <summary>
        /// Adds the control toolbox to the inherited toolStripList, next to whatever that list
        /// already holds.
        /// </summary>
        private void InitToolStrips()
        {
            toolStripList.Add(this.toolStripControl);
        }

        /// <summary>
        /// Moves the inherited undo, redo and save items and this class's go-to-XML items into the
        /// main toolstrip and the board's context menu, swaps the designer string tags for control
        /// types, and gives both menus a MenuRender renderer.
        /// </summary>
        private void InitControlsEditor()
        {			
            // Each item is inserted at index 0, so the final order is the reverse of the calls:
            // undo, redo, go to XML, save.
            mainToolStrip.Items.Insert(0,saveToolStripButton);
            mainToolStrip.Items.Insert(0,gotoXMLToolStripButton);
            mainToolStrip.Items.Insert(0,redoToolStripButton);
            mainToolStrip.Items.Insert(0,undoToolStripButton);
            // The main toolstrip gets the same "Controls" tag as the control toolbox.
            mainToolStrip.Tag="Controls";

            // The context menu items are inserted in reverse in the same way, so undo ends up
            // first and the separator comes after go to XML.
            designBoard.ContextMenuStrip.Items.Insert(0,toolStripMenuSeparator);
            designBoard.ContextMenuStrip.Items.Insert(0,tsmiGotoXML);
            designBoard.ContextMenuStrip.Items.Insert(0,tsmiSave);
            designBoard.ContextMenuStrip.Items.Insert(0,tsmiRedo);
            designBoard.ContextMenuStrip.Items.Insert(0,tsmiUndo);

            initToolStripItemTag();
            // This default board colour stays when a loaded event's BackColor has alpha 0.
            designBoard.BackColor = SystemColors.Control;

            mainContextMenuStrip.Renderer = new MenuRender();
            designBoard.ContextMenuStrip.Renderer = new MenuRender();
        }

        /// <summary>
        /// Replaces the designer's string tags with Type objects, which
        /// addControltoolStripButton_Click creates through Activator.CreateInstance, so each listed
        /// type needs a public parameterless constructor. Apart from Pointer, the toolbox buttons
        /// not listed are hidden, except the disabled TabControl button, which keeps its string.
        /// </summary>
        private void initToolStripItemTag()
        {
            toolStripButton_Button.Tag = typeof(DesignButton);
            // OK and Cancel share DesignOkCancelButton; the click handler sets OkOrCancel to tell
            // them apart.
            toolStripButton_OkButton.Tag = typeof(DesignOkCancelButton);
            toolStripButton_CancelButton.Tag = typeof(DesignOkCancelButton);
            toolStripButton_CheckBox.Tag = typeof(DesignCheckBox);
            toolStripButton_ComboBox.Tag = typeof(DesignComboBox);
            toolStripButton_DateTimePicker.Tag = typeof(DesignDateTimePicker);
            toolStripButton_Panel.Tag = typeof(DesignPanel);
            toolStripButton_GroupBox.Tag = typeof(DesignGroupBox);
            toolStripButton_Label.Tag = typeof(DesignLabel);
            toolStripButton_CustomLabel.Tag = typeof(DesignCustomLabel);
            toolStripButton_NumericUpDown.Tag = typeof(DesignNumericUpDown);
            toolStripButton_RadioButton.Tag = typeof(DesignRadioButton);
            toolStripButton_RichTextBox.Tag = typeof(DesignRichTextBox);
            toolStripButton_TextBox.Tag = typeof(DesignTextBox);
            toolStripButton_HTMLEditor.Tag = typeof(DesignHTMLEditor);
            toolStripButton_MsgRemindWB.Tag = typeof(DesignMsgRemindWB);
            toolStripButton_Temperature.Tag = typeof(DesignTemperature);
            toolStripButton_LinkLabel.Tag = typeof(DesignLinkLabel);
            toolStripButton_Image.Tag = typeof(DesignImage);
        }

        /// <summary>
        /// Called after controls are added to the board: it unchecks the visible toolbox buttons
        /// and checks Pointer, returning the toolbox to select mode.
        /// </summary>
        private void updateToolStrip()
        {
            foreach (ToolStripItem item in toolStripControl.Items)
            {
                // Hidden toolbox buttons and the show-hide toggle keep their state; after a
                // control is added the tool returns to the Pointer.
                if (item is ToolStripButton && item.Visible && !item.Equals(toolStripButtonShowHide))
                    ((ToolStripButton)item).Checked = false;
            }

            toolStripButton_Pointer.Checked = true;
        }

        /// <summary>
        /// Turns a Lay into a load: its ControlEventObject is cut by getReceiverObject to the name
        /// after the dot, that name is looked up in the current workspace's event list, and the
        /// found CustomEvent goes through the other overload.
        /// </summary>
        public void LoadData(Lay layInfo, ControlPanelType type)
        {
            // The panel type is stored even when the lookup below fails and nothing else is
            // loaded.
            this.type = type;

            this.receiverObject = layInfo.ControlEventObject;
            getReceiverObject();
            // The event is looked up by the trimmed receiver name in the current workspace only; a
            // missing name leaves the board as it was and skips the property grid refresh.
            if (this.receiverObject == null || !XmlHandler.GetInstance4XML().ControlEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID].ContainsKey(this.receiverObject))
            {
                return;
            }
            // The same two-level lookup as in the test above: workspace ID first, then event name.
            CustomEvent conEvent = XmlHandler.GetInstance4XML().ControlEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID][this.receiverObject];

            LoadData(conEvent, type);
            // A null control makes designBoard_PropertyChanged show the event itself in the
            // property grid when the panel type allows it.
            designBoard_PropertyChanged(null);
        }

        /// <summary>
        /// Binds the editor to customEvent: for type 0 it shows the OK and Cancel toolbox buttons,
        /// builds the board's controls through initControls, clears the modified flag and the board
        /// selection, and then wires the five board events.
        /// </summary>
        public void LoadData(CustomEvent customEvent, ControlPanelType type)
        {
            this.type = type;

            // Panel type 0 is the only type that shows the OK and Cancel toolbox buttons and sizes
            // the board from the event's dialog size.
            if (type == 0)
            {
                // Their Enabled state is set separately by the OkButtonDesign and
                // CancelButtonDesign setters while initControls runs.
                toolStripButton_OkButton.Visible = true;
                toolStripButton_CancelButton.Visible = true;
            }			

            this.controlEvent = customEvent;

            initControls();	
            // IsModified is reset after initControls because loading adds controls through the
            // board and its ControlAdded handler sets IsModified to true; here the handler is not
            // yet attached on the first load.
            IsModified = false;
            // The board is left idle: no pending mouse action, no selection and no focused
            // control.
            designBoard.MouseCurrentOperation = MouseOperation.None;
            designBoard.SelectedControls = null;
            designBoard.SetFocusedControl(null);

            // Repaints the board with the controls and colours that initControls set.
            designBoard.Invalidate();
            // Any earlier subscription is removed first, so loading data again into the same
            // instance keeps a single handler for each board event.
            designBoard.PropertyChanged -= designBoard_PropertyChanged;
            designBoard.ControlAdded -= designBoard_ControlAdded;
            designBoard.ControlDeleted -= designBoard_ControlDeleted;
            designBoard.ControlPropertyChanged -= designBoard_ControlPropertyChanged;
            designBoard.LuaChanged -= designBoard_luaChanged;
            // PropertyChanged drives the property grid; ControlAdded, ControlDeleted and
            // ControlPropertyChanged become undoable commands; LuaChanged is forwarded to the main
            // form.
            designBoard.PropertyChanged += designBoard_PropertyChanged;
            designBoard.ControlAdded += designBoard_ControlAdded;

            designBoard.ControlDeleted += designBoard_ControlDeleted;
            designBoard.ControlPropertyChanged += designBoard_ControlPropertyChanged;
            designBoard.LuaChanged += designBoard_luaChanged;
        }
        /// <summary>
        /// lua等文本数据改变后，触发的事件处理，作用是对比文本数据是否发生了改变，已经确定是否启用按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void designBoard_luaChanged(object sender, EventArgs e)
        {
            // The main form's singleton handles the change; this editor keeps no state about it.
            MainForm.Instance.luaEditorMdiForm_SaveChange(sender, e);
        }
        /// <summary>
        /// Builds the board from controlEvent in a set order: for type 0 the dialog size and the OK
        /// and Cancel buttons, then group boxes and panels, then buttons, custom labels and link
        /// labels, then the remaining conditions, and finally the background colours.
        /// </summary>
        private void initControls()
        {
            if (type == 0)
            {
                // The board stops filling the panel so that it can take the dialog's own size.
                this.designBoard.Dock = DockStyle.None;

                if (this.controlEvent.InEventDlgSize != null)
                {
                    // Example: a stored dialog size of 400 by 300 gives a 400 by 300 board here,
                    // while a later size edit to the same values gives 410 by 300 through the
                    // handler.
                    int Width = this.controlEvent.InEventDlgSize.Width;
                    int Height =this.controlEvent.InEventDlgSize.Height;
                    this.designBoard.Size = new System.Drawing.Size(Width, Height);
                    // Later size edits on the event resize the board through
                    // InEventDlgSize_SizeChanged, which adds 10 to the width.
                    this.controlEvent.InEventDlgSize.SizeChanged += InEventDlgSize_SizeChanged;
                }  
                else
                {
                    this.Size = new System.Drawing.Size(200, 200);
                }
               
                if (controlEvent.OkButton != null)
                {
                    //现有状态，不需要它增加 修改状态  “true” 
                    OkButtonDesign = new DesignOkCancelButton(controlEvent.OkButton, true);
                    // Every AddControl call in this file first sets AddControlType to the same
                    // control and passes false.
                    designBoard.AddControlType = okButton;
                    designBoard.AddControl(okButton, false);
                }

                if (controlEvent.CancelButton != null)
                {
                    //现有状态，不需要它增加 修改状态  “false”
                    CancelButtonDesign = new DesignOkCancelButton(controlEvent.CancelButton, false);
                    designBoard.AddControlType = cancelButton;
                    designBoard.AddControl(cancelButton, false);
                }
            }

            // The first pass adds only display types 16, 18 and 33, so group boxes and panels
            // exist before the controls that go inside them are added in the second pass. Type 18
            // is skipped in addEventControl itself.
            foreach (EventCondition condition in controlEvent.Condition)
            {
                // This local shadows the field type, the panel type, inside the loop; here it
                // holds the condition's display type.
                int type = condition.DisplayType;

                switch (type)
                {
                    case 16:
                    case 18:
                    case 33:
                        break;
                    // Type 17 is listed, but it is skipped like every type other than 16, 18 and
                    // 33.
                    case 17:
                        continue;
                    default:
                        continue;
                }

                addEventControl(condition);
            }
            
            if (controlEvent.ButtonList != null)
            {
                // Event buttons are not conditions; each wraps a ControlEventButton and is saved
                // back to ButtonList by saveDesignControl.
                foreach (ControlEventButton button in controlEvent.ButtonList)
                {
                    DesignButton dbutton = new DesignButton(button);
                    designBoard.AddControlType = dbutton;
                    designBoard.AddControl(dbutton, false);
                }
            }

            if (controlEvent.LabelList != null)
            {
                // Label list entries become DesignCustomLabel controls, which OnSave writes back
                // to LabelList; condition labels of display type 10 come through the condition
                // passes as DesignLabel instead.
                foreach (EventCondition eCondition in controlEvent.LabelList)
                {
                    DesignCustomLabel designlabel = new DesignCustomLabel(eCondition);
                    designBoard.AddControlType = designlabel;
                    designBoard.AddControl(designlabel, false);
                }
            }

            if (controlEvent.LinkLabelList != null)
            {
                // Link labels become DesignLinkLabel controls and are written back to
                // LinkLabelList on save.
                foreach (ControlEventLinkLabel linklabel in controlEvent.LinkLabelList)
                {
                    DesignLinkLabel designlinklabel = new DesignLinkLabel(linklabel);
                    designBoard.AddControlType = designlinklabel;
                    designBoard.AddControl(designlinklabel, false);
                }
            }

            // The second pass adds everything except type 16. Type 33 panels come through again,
            // and addEventControl skips a panel whose name is already on the board.
            foreach (EventCondition condition in controlEvent.Condition)
            {
                if (condition.DisplayType != 16)
                {
                    addEventControl(condition);                   
                }
            }

            // Clears the add mode and the selection left behind by the loading AddControl calls,
            // so the first click on the board selects instead of adding.
            designBoard.AddControlType = null;
            // The selection is cleared in place here; LoadData afterwards replaces it with null.
            designBoard.SelectedControls.Clear();
            designBoard.MouseCurrentOperation = MouseOperation.None;
            designBoard.FocusedControl = null;

            //背景颜色设置 2006-9-7
            if (controlEvent.BackColor.A != 0)
                designBoard.BackColor = controlEvent.BackColor;
            // The gradient ends are compared with Color.Empty rather than tested by alpha, so an
            // explicit colour with alpha 0 is still applied to them.
            if (controlEvent.BackBeginColor != Color.Empty)
                designBoard.backBeginColor = controlEvent.BackBeginColor;
            if (controlEvent.BackEndColor != Color.Empty)
                designBoard.backEndColor = controlEvent.BackEndColor;
            // The angle is copied in every case, including 0.
            designBoard.BackColorAngle = controlEvent.Angle;
        }

        /// <summary>
        /// Adds one condition's design control, and its related label if there is one, to the board
        /// and returns it, or returns null when the condition is skipped; the callers in
        /// initControls ignore the result.
        /// </summary>
        private DesignControl addEventControl(EventCondition eventCondition)
        {
            int type = eventCondition.DisplayType;

            // Display type 18 never gets a design control, not even through createControl.
            if (type == 18)
            {
                return null;
            }
            else if (type == 33)
            {
                // Example: a panel named "P1" added in the first pass is found here in the second
                // pass, so the same condition is not added twice.
                foreach (DesignControl control in designBoard.DesignControls)
                {
                    // This prevents a duplicate panel when the same type 33 condition is seen in
                    // both passes of initControls.
                    if ((control is DesignPanel) && control.Name == eventCondition.Name)
                    {
                        return null;
                    }
                }            	
            }

            // Panels reach this point only when no panel of the same name is on the board yet.
            DesignControl dControl = createControl(eventCondition);

            // createControl returns null for display types it does not map, such as 8, 9 or 12;
            // those conditions are not shown and are not written back by OnSave.
            if (dControl == null)
                return null;

            // The related label is linked to the control for all types, but it is placed on the
            // board only when the control is not a check box (or a radio button, which is one).
            if (eventCondition.Label != null && dControl.IsShowRelationControl)
            {
                DesignLabelRelation labelRelation = new DesignLabelRelation(eventCondition.Label);
                // A check box keeps the relation only as a link and does not draw the label
                // separately, as the board does when one is placed.
                if (!(dControl is DesignCheckBox))
                {
                    designBoard.AddControlType = labelRelation;
                    designBoard.AddControl(labelRelation, false);
                }
                // RelationControl is set after the label is placed, for check boxes as well.
                dControl.RelationControl = labelRelation;
            }

            designBoard.AddControlType = dControl;
            designBoard.AddControl(dControl, false);
            // AddControlType is cleared after each add so that loading leaves no pending add mode.
            designBoard.AddControlType = null;
            return dControl;
        }
        /// <summary>
        /// 在设计器面板上显示的控件大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InEventDlgSize_SizeChanged(object sender, EventArgs e)
        {
            // The extra 10 pixels of width match the padding around the board; the height is taken
            // as is.
            this.designBoard.Size = new System.Drawing.Size(this.controlEvent.InEventDlgSize.Width + 10, this.controlEvent.InEventDlgSize.Height);
        }

        /// <summary>
        /// Builds a design control from a condition's display type without placing it; the board is
        /// not touched here.
        /// </summary>
        private DesignControl createControl(EventCondition eventCondition)
        {
            DesignControl control=null;
            //新建
            int type = eventCondition.DisplayType;
            // Maps each stored display type to the design control that edits it; the numbers come
            // from the event XML. Types that are not listed return null.
            switch (type)
            {                
                // Ten display types share the text box editor.
                case 0:
                case 1:
                case 2:
                case 3:
                case 5:
                case 26:
                case 27:
                case 29:
                case 30:
                case 32:
                    control = new DesignTextBox(eventCondition);
                    break;
                case 4:
                    control = new DesignCheckBox(eventCondition);
                    break;
                case 6:
                case 11:
                case 21:
                case 24:
                case 31:
                    control = new DesignComboBox(eventCondition);
                    break;
                case 7:
                case 25:
                    control = new DesignNumericUpDown(eventCondition);
                    break;
                case 10:
                    control = new DesignLabel(eventCondition);
                    break;
                case 16:
                    control = new DesignGroupBox(eventCondition);
                    break;
                case 19:
                    control = new DesignRichTextBox(eventCondition);
                    break;
                case 20:
                    control = new DesignDateTimePicker(eventCondition);
                    break;
                case 23:
                    control = new DesignRadioButton(eventCondition);
                    break;
                case 28:
                    control = new DesignPopupOrderEntryMarket(eventCondition);
                    break;
                case 33:
                    control = new DesignPanel(eventCondition);
                    break;
                case 34:
                    control = new DesignTemperature(eventCondition);
                    break;
                case 35:
                    control = new DesignHTMLEditor(eventCondition);
                    break;
                case 36:
                    control = new DesignMsgRemindWB(eventCondition);
                    break;
                case 37:
                    control = new DesignImage(eventCondition);
                    break;
            }
            // Between 0 and 37, types 8, 9, 12, 13, 14, 15, 17, 18 and 22 reach this return with
            // null; type 18 never gets here from addEventControl.
            return control;
        }
        
        /// <summary>
        /// Reduces receiverObject to the text after its dot or to null; LoadData(Lay, ...) treats
        /// null as no event.
        /// </summary>
        private void getReceiverObject()
        {
            // The receiver must hold exactly one dot with text after it, because IndexOf and
            // LastIndexOf are compared; "a.b.c", "abc" and "abc." all set receiverObject to null
            // so LoadData stops early. The dot lookups run before the length test, so an empty
            // string also ends up null.
            int point1 = receiverObject.IndexOf(".");
            int point2 = receiverObject.LastIndexOf(".");
            if (receiverObject.Length == 0
                || point1 == -1
                || point2 == -1
                || point1 != point2
                || point2 == receiverObject.Length - 1)
            {
                receiverObject = null;
                return;
            }

			// Keeps only the text after the single dot: with "Main.Buy", point1 is 4 and the
			// result is "Buy" (length 8 - 4 - 1 = 3 characters).
			receiverObject = receiverObject.Substring(point1 + 1, receiverObject.Length - point1 - 1);
        }

        
        /// <summary>
        /// Unlike updateToolStrip, hidden buttons are unchecked too; the clicked item is then
        /// checked, so the toolbox acts as one exclusive choice. The item has to be a
        /// ToolStripButton for the final cast.
        /// </summary>
        private void CheckToolStripControl(ToolStripItem item)
        {
            foreach (ToolStripItem tsi in this.toolStripControl.Items)
            {
                // The show-hide toggle keeps its own checked state, so it is left out when the
                // other buttons are cleared.
                if ((tsi is ToolStripButton) && !tsi.Equals(toolStripButtonShowHide))
                {
                    (tsi as ToolStripButton).Checked = false;
                }
            }

            (item as ToolStripButton).Checked = true;
        }
        
        /// <summary>
        /// Handles a value edited in the shared property grid: records it as an undoable command,
        /// runs the base handling, re-parents controls when a container property changed, copies
        /// background edits to the board, and repaints.
        /// </summary>
        public override void OnPropertyChanged(object sender, PropertyValueChangedEventArgs e)
        {
            // The factory is created on the first edit and reused for later ones.
            if (commandFactory == null)
                commandFactory = new DesignPropertyChangedCommandFactory();

            // The property change is recorded as a command before the base handler runs, so the
            // edit can be undone.
            commandHandler.Command = commandFactory.Create(sender, e, designBoard);
            commandHandler.Execute();

            base.OnPropertyChanged(sender, e);

            // Renaming a group box or panel, or moving a control to another container, re-parents
            // controls and must happen before the board is redrawn.
            setParentOrChild(e.ChangedItem.PropertyDescriptor.Name);

            // Property names are compared in lower case, so "BackColor" and "backcolor" take the
            // same branch.
            switch (e.ChangedItem.PropertyDescriptor.Name.ToLower())
            {
                case "backcolor":
                    // Only edits made on the event object itself repaint the board background; the
                    // grid label is matched against the full type name as a string.
                    if (e.ChangedItem.Parent.Label == "UserDesign.SMGui.Common.CustomEvent")
                        this.designBoard.BackColor = (Color)e.ChangedItem.Value;
                    else
                        this.controlEvent.CustomerControlEvent.BackColor = designBoard.BackColor;
                    break;
                // The gradient and angle branches have no else, so edits of these names on other
                // objects do nothing extra here.
                case "backbegincolor":
                    if (e.ChangedItem.Parent.Label == "UserDesign.SMGui.Common.CustomEvent")
                        this.designBoard.BackBeginColor = (Color)e.ChangedItem.Value;
                    break;
                case "backendcolor":
                    if (e.ChangedItem.Parent.Label == "UserDesign.SMGui.Common.CustomEvent")
                        this.designBoard.BackEndColor = (Color)e.ChangedItem.Value;
                    break;
                // The grid value has to be a boxed float for the cast below; any other boxed
                // numeric type throws InvalidCastException.
                case "angle":
                    if (e.ChangedItem.Parent.Label == "UserDesign.SMGui.Common.CustomEvent")
                        this.designBoard.BackColorAngle = (float)e.ChangedItem.Value;
                    break;
            }

            // The board is repainted after every edit and the grid refreshed; the sender has to be
            // the PropertyGrid, since the as-cast otherwise yields null.
            this.designBoard.Invalidate();
            (sender as PropertyGrid).Refresh();

        }

        /// <summary>
        /// Keeps the board's container structure in step with the edited property name, acting on
        /// the focused control.
        /// </summary>
        private void setParentOrChild(string name)
        {
            // For a focused group box an edited Value, and for a focused panel an edited Name,
            // makes the board re-collect that container's children.
            if (designBoard.FocusedControl is DesignGroupBox && name == "Value")
            {
                designBoard.SetControlChild(designBoard.FocusedControl);				
            }


            if (designBoard.FocusedControl is DesignPanel && name == "Name")
            {
                designBoard.SetControlChild(designBoard.FocusedControl);				
            }

            // The focused control and its related label are detached from their old container
            // first, so AddControlToParent can place them under the new one without leaving them
            // in two places.
            if (name == "GroupBoxName" || name == "PanelName" || name == "TabPageIndex")
            {
                // The code takes FocusedControl as non-null for these three property names.
                DesignControl parent = designBoard.FocusedControl.Parent;
                if (parent != null)
                {
                    if (parent.Controls.Contains(designBoard.FocusedControl))
                    {
                        parent.Controls.Remove(designBoard.FocusedControl);
                    }
                }

                if (designBoard.FocusedControl.HasRelationControl && designBoard.FocusedControl.RelationControl != null)
                {
                    // The related label moves with its control, so it is pulled out of its old
                    // container and its Parent cleared as well.
                    DesignControl RelationControl = designBoard.FocusedControl.RelationControl;
                    if (RelationControl.Parent != null)
                    {
                        if (RelationControl.Parent.Controls.Contains(RelationControl))
                        {
                            RelationControl.Parent.Controls.Remove(RelationControl);
                            RelationControl.Parent = null;
                        }
                    }
                }

                // Parent is cleared before AddControlToParent so the control starts with no
                // container.
                designBoard.FocusedControl.Parent = null;
                designBoard.AddControlToParent(designBoard.FocusedControl);
            }
        }
        
        /// <summary>
        /// Writes the event back in three steps: the header fields or the whole event node,
        /// depending on the panel type; then the emptied lists, rebuilt from every board control;
        /// then the base save.
        /// </summary>
        public override void OnSave(object sender, EventArgs e)
        {
            XmlHandler xmlHandler = XmlHandler.GetInstance4XML();
            XmlNode parentNode = controlEvent.ObjectXmlNode;
            XmlNode xn = null;

            // Event panels write their own header fields into named child nodes; type 0 panels
            // write the whole event node instead.
            if (type == ControlPanelType.ControlEventPanel)
            {
                // InnerText is written on each result without a null test, so each named child is
                // expected to be returned.
                xn = xmlHandler.GetXmlNode(parentNode, "Name");
                xn.InnerText = controlEvent.Name;

                xn = xmlHandler.GetXmlNode(parentNode, "BackColor");
                xn.InnerText = ColorHandler.WriteColor(controlEvent.BackColor);

                //写入背景渐变色 2006-9-7
                xn = xmlHandler.GetXmlNode(parentNode, "BackBeginColor");
                xn.InnerText = ColorHandler.WriteColor(controlEvent.BackBeginColor);
                xn = xmlHandler.GetXmlNode(parentNode, "BackEndColor");
                xn.InnerText = ColorHandler.WriteColor(controlEvent.BackEndColor);
                xn = xmlHandler.GetXmlNode(parentNode, "Angle");
                // The angle is written with the current culture's number format, as
                // float.ToString() uses it.
                xn.InnerText = controlEvent.Angle.ToString();
            }
            else
                if (type == 0)
                {
                    // Any other panel type writes neither the header nor the event node, but still
                    // rebuilds the lists below.
                    controlEvent.WriteXmlNode();
                }

            // The event's control lists are rebuilt from the board, so everything is cleared
            // first; each surviving design control then adds itself back in saveDesignControl.
            controlEvent.CancelButton = null;
            controlEvent.OkButton = null;

            controlEvent.ButtonList.Clear();
            controlEvent.LabelList.Clear();
            controlEvent.LinkLabelList.Clear();
            controlEvent.Condition.Clear();

            // All board controls are passed, deleted ones included; saveDesignControl removes
            // those from the XML instead of listing them.
            foreach (DesignControl dc in designBoard.DesignControls)
            {
                saveDesignControl(dc);
            }                        
            // The editor itself is passed as sender to the base save.
            base.OnSave(this, e);
        }

        /// <summary>
        /// Writes one board control back: a deleted control is taken out of the XML and the tree, a
        /// related label is skipped, and any other control writes its node and is wrapped into the
        /// matching list of the event.
        /// </summary>
        private void saveDesignControl(DesignControl dc)
        {
            // Deleted controls are removed from the XML document and the tree, and are not added
            // to any list, so they vanish from the saved event.
            if (dc.ControlState == ControlStates.Delete)
            {
                if (dc.ObjectXmlNode != null && dc.ObjectXmlNode.ParentNode != null)
                {
                    dc.ObjectXmlNode.ParentNode.RemoveChild(dc.ObjectXmlNode);
                }
                if (dc.ObjectTreeNode != null)
                {
                    dc.ObjectTreeNode.Remove();
                }
                return;
            }

            // Related labels are written by the control they belong to, not by themselves.
            if (dc is DesignLabelRelation)
                return;

            // The node must be written before the wrapper objects are built, because they read
            // from the node.
            dc.WriteXmlNode();

            // The type tests run in this order and the first match wins, so a control whose class
            // derives from a type tested earlier lands in that earlier list.
            if (dc is DesignButton)
            {
                controlEvent.ButtonList.Add(new ControlEventButton(dc.ObjectXmlNode, dc.ObjectTreeNode));
            }
            // A DesignLabel is a label condition (display type 10) and goes with the conditions.
            else if (dc is DesignCustomLabel && !(dc is DesignLabel))
            {
                controlEvent.LabelList.Add(new EventCondition(dc.ObjectXmlNode, dc.ObjectTreeNode));
            }
            else if (dc is DesignLinkLabel)
            {
                controlEvent.LinkLabelList.Add(new ControlEventLinkLabel(dc.ObjectXmlNode, dc.ObjectTreeNode));
            }
            else if (dc is DesignOkCancelButton)
            {
                // OkOrCancel true means the OK slot; only one of each slot is kept, so with two OK
                // buttons on the board the one saved last wins.
                if ((dc as DesignOkCancelButton).OkOrCancel)
                {
                    controlEvent.OkButton = new CommonProperty(dc.ObjectXmlNode, dc.ObjectTreeNode);
                }
                else
                {
                    controlEvent.CancelButton = new CommonProperty(dc.ObjectXmlNode, dc.ObjectTreeNode);
                }
            }
            else
            {
                // Every other control becomes a condition, DesignLabel included.
                controlEvent.Condition.Add(new EventCondition(dc.ObjectXmlNode, dc.ObjectTreeNode));
            }
            // New controls, or controls moved from elsewhere, are attached under the event's XML
            // node and tree node so that both stay in step.
            if (dc.ObjectXmlNode.ParentNode == null || !dc.ObjectXmlNode.ParentNode.Equals(controlEvent.ObjectXmlNode))
            {
                // Example: a text box added from the toolbox has a node with no parent yet, so
                // that node is appended under the event's node and its tree node under the event's
                // tree node; a loaded control already under that node stays in place.
                controlEvent.ObjectXmlNode.AppendChild(dc.ObjectXmlNode);
                controlEvent.ObjectTreeNode.Nodes.Add(dc.ObjectTreeNode);
            }
        }
        /// <summary>
        /// 重新加载属性窗口
        /// </summary>
        public void ReLoadPropertyGrid()
        {
            // While a control is selected the grid keeps showing that control, not the event.
            if (this.designBoard.SelectedControls.Count > 0)
                return;
            // Only type 0 and ControlEventPanel show the event; other types leave the grid as it
            // is.
            if ((type == 0) || (type == ControlPanelType.ControlEventPanel))
            {
                MainForm.propertyGridControl.LoadObject(controlEvent, this);
            }
        }
        
        /// <summary>
        /// Board callback, also called directly by LoadData with null: a given control is shown in
        /// the grid, otherwise the event or nothing, by panel type.
        /// </summary>
        public void designBoard_PropertyChanged(DesignControl dc)
        {
            if ((dc != null))
            {
                dc.SetAttributeProperty();
                MainForm.propertyGridControl.LoadObject(dc,this);
            }
            else if (type == 0)
            {
                MainForm.propertyGridControl.LoadObject(controlEvent,this);
            }
            else if (type == ControlPanelType.ControlEventPanel)
            {
                MainForm.propertyGridControl.LoadObject(controlEvent,this);
            }
            else
            {
                // Other panel types clear the grid when no control is given.
                MainForm.propertyGridControl.LoadObject(null,this);
            }

            // The focused control may now be a related label, so the go-to-XML state is recomputed
            // after each call.
            setGotoXmlEnabel();
        }

        /// <summary>
        /// Turns one board add, possibly of several controls, into a single command whose targets
        /// are all the added controls.
        /// </summary>
        private void designBoard_ControlAdded(DesignControlCollection dcc)
        {
            // Adding is recorded as a ControlState change from Delete to Edit, so undoing it marks
            // the added controls as deleted again.
            DesignPropertyChangedCommand dpcc = new DesignPropertyChangedCommand();
            dpcc.NewValue = ControlStates.Edit;
            dpcc.OldValue = ControlStates.Delete;
            dpcc.PropertyName = "ControlState";

            foreach (DesignControl dc in dcc)
            {
                // Tracking newly added OK and Cancel buttons disables their toolbox buttons again.
                if (dc is DesignOkCancelButton)
                {
                    if ((dc as DesignOkCancelButton).OkOrCancel)
                    {
                        OkButtonDesign = (DesignOkCancelButton)dc;
                    }
                    else
                    {
                        CancelButtonDesign = (DesignOkCancelButton)dc;
                    }
                }

                dpcc.TargetObjects.Add(dc);
            }

            commandHandler.Command = dpcc;
            commandHandler.Execute();
            // Setting IsModified also disables go-to-XML through the overridden setter until the
            // modified flag is cleared again.
            updateToolStrip();
            IsModified = true;
            setUndoRedoEnadbe();
        }

        /// <summary>
        /// A deletion of several controls is grouped into one command from the shared factory.
        /// </summary>
        private void designBoard_ControlDeleted(DesignControlCollection dcc)
        {
            foreach (DesignControl dc in dcc)
            {
                if (dc is DesignOkCancelButton)
                {
                    // Deleting an OK or Cancel button makes its toolbox button available again so
                    // that it can be added anew.
                    if ((dc as DesignOkCancelButton).OkOrCancel)
                        toolStripButton_OkButton.Enabled = true;
                    else
                        toolStripButton_CancelButton.Enabled = true;
                }
            }

            if (controlDeletedCommandFactory == null)
            {
                controlDeletedCommandFactory = new DesignControlDeletedCommandFactory();
            }

            commandHandler.Command = controlDeletedCommandFactory.Create(dcc);
            commandHandler.Execute();
            IsModified = true;
            setUndoRedoEnadbe();
        }

        /// <summary>
        /// Shared by the board and by the align and size actions: the given composite command runs
        /// through commandHandler and marks the editor modified.
        /// </summary>
        private void designBoard_ControlPropertyChanged(BaseCompositeCommand command)
        {
            commandHandler.Command = command;
            commandHandler.Execute();
            IsModified = true;
            setUndoRedoEnadbe();
        }
        #endregion		Unicommon Methods
        #region		Event Handlers

        /// <summary>
        /// Puts the board into add mode for the clicked toolbox button's type, or into select mode
        /// for a button with no Tag, and then checks only that button.
        /// </summary>
        private void addControltoolStripButton_Click(object sender, EventArgs e)
        {
            // The sender has to be a ToolStripItem; toolStripControl_ItemClicked passes the
            // clicked item.
            ToolStripItem tsi = (ToolStripItem)sender;
            // The Pointer button has no Tag, which returns the board to select mode.
            if (tsi.Tag == null)
            {
                designBoard.AddControlType = null;
            }
            else
            {
                // Tag holds a Type set by initToolStripItemTag; a string Tag left from the
                // designer would fail this cast, so any new toolbox button needs its Type set
                // there.
                this.addControlType = (DesignControl)Activator.CreateInstance((Type)tsi.Tag);

                // The OK and Cancel buttons share one type, so the flag tells them apart before
                // their text is set.
                if (tsi.Equals(toolStripButton_OkButton))
                {
                    ((DesignOkCancelButton)addControlType).OkOrCancel = true;
                    ((DesignOkCancelButton)addControlType).SetOKCancelText();
                }
                else if (tsi.Equals(toolStripButton_CancelButton))
                {
                    ((DesignOkCancelButton)addControlType).OkOrCancel = false;
                    ((DesignOkCancelButton)addControlType).SetOKCancelText();
                }

                // A fresh instance is created on each click and marked New before the board gets
                // it as its pending add type.
                addControlType.ControlState = ControlStates.New;
                designBoard.AddControlType = addControlType;
            }	
            CheckToolStripControl(tsi);
        }

        /// <summary>
        /// Toggles whether the board draws hidden controls, using the caption to know the current
        /// state; it is reached through toolStripControl_ItemClicked.
        /// </summary>
        private void toolStripButtonShowHide_CheckStateChanged(object sender, EventArgs e)
        {
            // The button text is the state: it switches between the show and hide captions.
            if (toolStripButtonShowHide.Text == "显示不可见控件")
            {
                designBoard.ShowHidedControl = true;
                toolStripButtonShowHide.Text = "隐藏不可见控件";
            }
            else
            {
                designBoard.ShowHidedControl = false;
                toolStripButtonShowHide.Text = "显示不可见控件";
            }
            designBoard.Invalidate();
        }

        /// <summary>
        /// Align and size buttons run their action, the show-hide toggle flips hidden-control
        /// display, and any other item, Pointer included, goes to the add-control handler.
        /// </summary>
        private void toolStripControl_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name)
            {
                case "toolStripButton_AlignLefts":
                    this.MakeAlignLefts();
                    break;
                case "toolStripButton_AlignCenters":
                    this.MakeAlignCenters();
                    break;
                case "toolStripButton_AlignRights":
                    this.MakeAlignRights();
                    break;
                case "toolStripButton_AlignTops":
                    this.MakeAlignTops();
                    break;
                case "toolStripButton_AlignMiddles":
                    this.MakeAlignMiddles();
                    break;
                case "toolStripButton_AlignBottoms":
                    this.MakeAlignBottoms();
                    break;
                case "toolStripButton_MakeSameWidth":
                    this.MakeSameWidth();
                    break;
                case "toolStripButton_MakeSameHeight":
                    this.MakeSameHeight();
                    break;
                case "toolStripButton_MakeSameSize":
                    this.MakeSameSize();
                    break;
                case "toolStripButtonShowHide":
                    // Name strings must match the designer names of the toolbox buttons; every
                    // other item falls through to the add-control path.
                    this.toolStripButtonShowHide_CheckStateChanged(e.ClickedItem, null);
                    break;
                default:
                    this.addControltoolStripButton_Click(e.ClickedItem, null);
                    break;
            }
            // Every click repaints the board, whichever branch ran.
            designBoard.Invalidate();
        }

        /// <summary>
        /// With no focused control the action does nothing; otherwise each selected control takes
        /// the focused control's left edge. Example: focused left 40 moves a control at (90, 60) to
        /// (40, 60).
        /// </summary>
        private void MakeAlignLefts()
        {
            if (designBoard.FocusedControl != null)
            {
                compositePropertyChangedCommand = new BaseCompositeCommand();

                // Align and size commands use the focused control as the reference. Each control's
                // old and new values are recorded in one composite command, so a single undo
                // restores the whole selection.
                int x = designBoard.FocusedControl.Bounds.Left;
                // If the focused control is in the selection it keeps its place, since its own
                // left edge is the target.
                foreach (DesignControl dc in designBoard.SelectedControls)
                {
                    DesignPropertyChangedCommand command = new DesignPropertyChangedCommand();
                    command.TargetObjects.Add(dc);
                    command.PropertyName = "Location";
                    command.OldValue = dc.Location;
                    // The control is moved here directly; the command only carries the before and
                    // after values.
                    dc.Location = new Point(x, dc.Location.Y);
                    command.NewValue = dc.Location;
                    compositePropertyChangedCommand.CommandList.Add(command);
                }
                this.designBoard_ControlPropertyChanged(compositePropertyChangedCommand);
            }
        }

        /// <summary>
        /// Centres each selected control horizontally on the focused control's centre; integer
        /// division truncates, so a width of 51 counts as 25 for the half.
        /// </summary>
        private void MakeAlignCenters()
        {
            if (designBoard.FocusedControl != null)
            {
                compositePropertyChangedCommand = new BaseCompositeCommand();

                int x;
                // Example: focused left 100 and width 50 give a center of 125; a control 30 wide
                // is moved to x 110.
                x = designBoard.FocusedControl.Bounds.Left + designBoard.FocusedControl.Bounds.Width / 2;
                foreach (DesignControl dc in designBoard.SelectedControls)
                {
                    DesignPropertyChangedCommand command = new DesignPropertyChangedCommand();
                    command.TargetObjects.Add(dc);
                    command.PropertyName = "Location";
                    command.OldValue = dc.Location;
                    dc.Location = new Point(x - dc.Size.Width / 2, dc.Location.Y);
                    command.NewValue = dc.Location;
                    compositePropertyChangedCommand.CommandList.Add(command);
                }
                this.designBoard_ControlPropertyChanged(compositePropertyChangedCommand);
            }
        }

        /// <summary>
        /// Lines up each selected control's right edge with the focused control's right edge,
        /// keeping each width.
        /// </summary>
        private void MakeAlignRights()
        {
            if (designBoard.FocusedControl != null)
            {
                compositePropertyChangedCommand = new BaseCompositeCommand();

                int x;
                // Example: focused right 200 places a control 40 wide at x 160.
                x = designBoard.FocusedControl.Bounds.Right;
                foreach (DesignControl dc in designBoard.SelectedControls)
                {
                    DesignPropertyChangedCommand command = new DesignPropertyChangedCommand();
                    command.TargetObjects.Add(dc);
                    command.PropertyName = "Location";
                    command.OldValue = dc.Location;
                    dc.Location = new Point(x - dc.Size.Width, dc.Location.Y);
                    command.NewValue = dc.Location;
                    compositePropertyChangedCommand.CommandList.Add(command);
                }
                this.designBoard_ControlPropertyChanged(compositePropertyChangedCommand);
            }
        }

        /// <summary>
        /// Moves each selected control to the focused control's top. Example: focused top 40 puts a
        /// control at (90, 75) at (90, 40).
        /// </summary>
        private void MakeAlignTops()
        {
            if (designBoard.FocusedControl != null)
            {
                compositePropertyChangedCommand = new BaseCompositeCommand();

                int y;
                y = designBoard.FocusedControl.Bounds.Top;
                foreach (DesignControl dc in designBoard.SelectedControls)
                {
                    DesignPropertyChangedCommand command = new DesignPropertyChangedCommand();
                    command.TargetObjects.Add(dc);
                    command.PropertyName = "Location";
                    command.OldValue = dc.Location;
                    dc.Location = new Point(dc.Location.X, y);
                    command.NewValue = dc.Location;
                    compositePropertyChangedCommand.CommandList.Add(command);
                }
                this.designBoard_ControlPropertyChanged(compositePropertyChangedCommand);
            }
        }

        /// <summary>
        /// Centres each selected control vertically on the focused control's middle, with the same
        /// truncating halves as MakeAlignCenters.
        /// </summary>
        private void MakeAlignMiddles()
        {
            if (designBoard.FocusedControl != null)
            {
                compositePropertyChangedCommand = new BaseCompositeCommand();

                int y;
                // Example: focused top 20 and height 30 give a middle of 35; a control 10 high
                // moves to y 30.
                y = designBoard.FocusedControl.Bounds.Top + designBoard.FocusedControl.Size.Height / 2;
                foreach (DesignControl dc in designBoard.SelectedControls)
                {
                    DesignPropertyChangedCommand command = new DesignPropertyChangedCommand();
                    command.TargetObjects.Add(dc);
                    command.PropertyName = "Location";
                    command.OldValue = dc.Location;
                    dc.Location = new Point(dc.Location.X, y - dc.Size.Height / 2);
                    command.NewValue = dc.Location;
                    compositePropertyChangedCommand.CommandList.Add(command);
                }
                this.designBoard_ControlPropertyChanged(compositePropertyChangedCommand);
            }
        }

        /// <summary>
        /// Lines up bottom edges with the focused control's, keeping each height.
        /// </summary>
        private void MakeAlignBottoms()
        {
            if (designBoard.FocusedControl != null)
            {
                compositePropertyChangedCommand = new BaseCompositeCommand();

                int y;
                // Example: focused bottom 120 places a control 20 high at y 100.
                y = designBoard.FocusedControl.Bounds.Bottom;
                foreach (DesignControl dc in designBoard.SelectedControls)
                {
                    DesignPropertyChangedCommand command = new DesignPropertyChangedCommand();
                    command.TargetObjects.Add(dc);
                    command.PropertyName = "Location";
                    command.OldValue = dc.Location;
                    dc.Location = new Point(dc.Location.X, y - dc.Size.Height);
                    command.NewValue = dc.Location;
                    compositePropertyChangedCommand.CommandList.Add(command);
                }
                this.designBoard_ControlPropertyChanged(compositePropertyChangedCommand);
            }
        }

        /// <summary>
        /// Gives each selected control the focused control's width and keeps its own height.
        /// Example: focused width 120 turns an 80 by 20 control into 120 by 20.
        /// </summary>
        private void MakeSameWidth()
        {
            if (designBoard.FocusedControl != null)
            {
                compositePropertyChangedCommand = new BaseCompositeCommand();

                int width;
                width = designBoard.FocusedControl.Bounds.Width;
                foreach (DesignControl dc in designBoard.SelectedControls)
                {
                    DesignPropertyChangedCommand command = new DesignPropertyChangedCommand();
                    command.TargetObjects.Add(dc);
                    command.PropertyName = "Size";
                    command.OldValue = dc.Size;
                    dc.Size = new Size(width, dc.Size.Height);
                    command.NewValue = dc.Size;
                    compositePropertyChangedCommand.CommandList.Add(command);
                }
                this.designBoard_ControlPropertyChanged(compositePropertyChangedCommand);
            }
        }

        /// <summary>
        /// Works like MakeSameWidth for heights: focused height 30 turns an 80 by 20 control into
        /// 80 by 30.
        /// </summary>
        private void MakeSameHeight()
        {
            if (designBoard.FocusedControl != null)
            {
                compositePropertyChangedCommand = new BaseCompositeCommand();

                int height;
                height = designBoard.FocusedControl.Bounds.Height;
                foreach (DesignControl dc in designBoard.SelectedControls)
                {
                    DesignPropertyChangedCommand command = new DesignPropertyChangedCommand();
                    command.TargetObjects.Add(dc);
                    command.PropertyName = "Size";
                    command.OldValue = dc.Size;
                    dc.Size = new Size(dc.Size.Width, height);
                    command.NewValue = dc.Size;
                    compositePropertyChangedCommand.CommandList.Add(command);
                }
                this.designBoard_ControlPropertyChanged(compositePropertyChangedCommand);
            }
        }

        /// <summary>
        /// Copies the focused control's whole size to each selected control; Size is a struct, so
        /// each control gets its own value.
        /// </summary>
        private void MakeSameSize()
        {
            if (designBoard.FocusedControl != null)
            {
                compositePropertyChangedCommand = new BaseCompositeCommand();

                Size size = designBoard.FocusedControl.Size;
                foreach (DesignControl dc in designBoard.SelectedControls)
                {
                    DesignPropertyChangedCommand command = new DesignPropertyChangedCommand();
                    command.TargetObjects.Add(dc);
                    command.PropertyName = "Size";
                    command.OldValue = dc.Size;
                    dc.Size = size;
                    command.NewValue = dc.Size;
                    compositePropertyChangedCommand.CommandList.Add(command);
                }
                this.designBoard_ControlPropertyChanged(compositePropertyChangedCommand);
            }
        }

        private void ControlsEditorMdiForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Keyboard shortcuts for the editor: Ctrl+Z, Ctrl+Y and Ctrl+S call the same handlers as
        /// the menu items, and Delete asks the board to delete its selection.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // The shortcuts run their action and still pass the key to the base class.
            if (keyData == (Keys.Z | Keys.Control))
            {
                // These handlers are called with a null sender and null arguments, so they must
                // not depend on either.
                tsmiUndo_Click(null, null);
            }
            else if (keyData == (Keys.Y | Keys.Control))
            {
                tsmiRedo_Click(null, null);
            }
            else if (keyData == (Keys.S | Keys.Control))
            {
                tsmiSave_Click(null, null);
            }
            else if (keyData == Keys.Delete)
            {
                designBoard.DeleteControl();
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// After the inherited undo, the board refreshes its selected controls and repaints, so
        /// selection and drawing follow the restored state.
        /// </summary>
        protected override void tsmiUndo_Click(object sender, EventArgs e)
        {
            base.tsmiUndo_Click(sender, e);
            designBoard.FlushSelectedControls();
            designBoard.Invalidate();
        }

        /// <summary>
        /// Works like undo: the board's selection is refreshed and the board repainted after the
        /// inherited redo.
        /// </summary>
        protected override void tsmiRedo_Click(object sender, EventArgs e)
        {
            base.tsmiRedo_Click(sender, e);
            designBoard.FlushSelectedControls();
            designBoard.Invalidate();
        }

        /// <summary>
        /// 从编辑面板中定位到资源管理器中的相应节点。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gotoXMLToolStripButton_Click(object sender, EventArgs e)
        {
            // Goes to the focused control's tree node, or to the event's node when nothing is
            // focused.
            if (designBoard.FocusedControl != null)
            {
                MainForm.xmlTreeViewControl.SearchXmlNode(designBoard.FocusedControl.ObjectTreeNode);
                return;
            }
            MainForm.xmlTreeViewControl.SearchXmlNode(controlEvent.ObjectTreeNode);
        }

        /// <summary>
        /// 设置【定位到 XML 节点】按钮的可用状态
        /// </summary>
        private void setGotoXmlEnabel()
        {
            // Going to the XML is turned off while there are unsaved changes, since the tree may
            // not yet hold the board's controls, and for related labels, which have no node of
            // their own.
            if (isModified || (designBoard.FocusedControl != null && designBoard.FocusedControl is DesignLabelRelation))
            {
                this.gotoXMLToolStripButton.Enabled = false;
                this.tsmiGotoXML.Enabled = false;
            }
            else
            {
                this.gotoXMLToolStripButton.Enabled = true;
                this.tsmiGotoXML.Enabled = true;
            }
        }

        /// <summary>
        /// Runs when this editor becomes active: after the base activation it re-selects the
        /// board's selected control, then reloads the grid with the event if nothing is selected.
        /// </summary>
        public override void OnActive()
        {
            base.OnActive();
            // Re-selecting the control on activation brings the shared property grid back to this
            // panel's selection.
            DesignControl dc = designBoard.GetSelectedControl();

            if (dc != null)
            {
                designBoard.SetSelectedControl(dc);
            }

            ReLoadPropertyGrid();
        }

        /// <summary>
        /// Returns whatever the base class returns; this override adds nothing.
        /// </summary>
        public override List<ToolStrip> GetToolStrips()
        {
            return base.GetToolStrips();
        }

        private void selectToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// GetCurrentMethod inside this static initializer is the type initializer, so
        /// DeclaringType gives ControlsEditorControl as the logger's name.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion
    }

}
