/*
 * A dialog for creating a new in-event by editing a CustomEvent in a property grid and adding it
 * to the current workspace. CreateNewControlEvent must run before the dialog is shown. It reads
 * the selections in the main form's toolbox and tree views to choose an XML file, loads a fresh
 * CustomEvent from it and binds it to the grid. The OK button rejects a name already in the
 * current workspace's in-event list. Otherwise it writes the event's XML node and points the
 * event's tree node back at the event. OnLayout widens the grid's name column on every layout
 * pass.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using UserDesign.SMGui.Common;
using StrategyStudio.MainForms;
using System.Security.Permissions;

namespace DesignView.Dialogs
{
    /// <summary>
    /// 添加InEvent对话框
    /// </summary>
	public class NewAddInEventDialog : NewBaseDialog
	{
        /// <summary>
        /// Used only to log when the dialog is shown and when it is closed.
        /// </summary>
        static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #region 字段和属性

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PropertyGrid propertyGrid;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;

        /// <summary>
        /// The event being edited; it stays null until CreateNewControlEvent assigns it, and the OK
        /// handler dereferences it, so that call must come first.
        /// </summary>
        private CustomEvent controlEvent;

        #endregion

        #region 释放内存
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Drops the reference to the edited event, so the dialog no longer holds it after
            // disposal.
            if (disposing && !this.IsDisposed)
            {
                controlEvent = null;
            }

            base.Dispose(disposing);
        }
        #endregion

        #region ClearRegion
        #endregion
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel2 = new System.Windows.Forms.Panel();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.propertyGrid);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(360, 542);
            this.panel2.TabIndex = 5;
            // 
            // propertyGrid
            // 
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.Size = new System.Drawing.Size(360, 495);
            this.propertyGrid.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 495);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(360, 47);
            this.panel1.TabIndex = 5;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(205, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.Location = new System.Drawing.Point(124, 11);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // NewAddInEventDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 542);
            this.Controls.Add(this.panel2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewAddInEventDialog";
            this.Text = "添加新InEvent";
            this.Shown += new System.EventHandler(this.AddNewInEventDialog_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AddNewInEventDialog_FormClosed);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
             
        }
        #endregion

        public CustomEvent ControlEvent
        {
            get { return controlEvent; }
            set { controlEvent = value; }
        }

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
		public NewAddInEventDialog()
		{			
            InitializeComponent();
            ShowIcon = true;            
            this.Icon = StrategyStudio.Properties.Resources.DZH_Icon_New;
        }
        #endregion

        #region 方法
        /// <summary>
        /// Picks the file to load from the toolbox tag. A tag naming an "InEventTemp" .xml file,
        /// while either tree has "InEventList" selected, makes the method ask the user. Yes takes
        /// the XmlHandler's selected tag and No falls back to the default tag, which produces a
        /// blank event. Any exception in this lookup, such as an empty selection, is swallowed,
        /// leaving StrXmlSubNode at its last value. Returns true only when the event loads.
        /// </summary>
        public bool CreateNewControlEvent()
        {
            string path = System.Windows.Forms.Application.StartupPath + "\\";
            string StrXmlSubNode = "XmlSubNode:Event:InEventList";

            #region 判断从工具箱获取的InEventtag是否为模板inevent，如果是提示是否添加相应模板inevent
            try
            {
                //判断从工具箱获取的inEventtag是否为模板inEvent,如果是提示是否添加模板inEvent

                TreeNode structureNode = MainForm.xmlStuctureTreeControl.xmlStructureTreeView.SelectedNode;
                TreeNode treeViewNode = MainForm.xmlTreeViewControl.xmlTreeView.SelectedNode;
                // The tag is colon-separated text; when it contains ".xml", its fourth field is
                // later used as the file name.
                StrXmlSubNode = MainForm.toolBoxControl.ControlTree.SelectedNode.Tag.ToString();

                string StrSelectedTreenode = MainForm.toolBoxControl.ControlTree.SelectedNode.Text.ToString();
                if (StrXmlSubNode.Contains(".xml") && StrXmlSubNode.Contains("InEventTemp"))
                {
                    if (structureNode.Text.ToString() == "InEventList" || treeViewNode.Text.ToString() == "InEventList")
                    {
                        string msg = "确定要添加 “" + StrSelectedTreenode + "”InEvent吗 ？";
                        msg = msg + "\n选择“是”添加  “" + StrSelectedTreenode + "”InEvent！\n选择“否”新建空的InEvent！";
                        if (MessageBox.Show(msg, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            StrXmlSubNode = XmlHandler.GetInstance4XML().ToolBoxControlSelectedTag.Trim();
                        }
                        else
                        {
                            StrXmlSubNode = "XmlSubNode:Event:InEventList";
                        }
                    }
                    else
                    {
                        StrXmlSubNode = XmlHandler.GetInstance4XML().ToolBoxControlSelectedTag.Trim();
                    }
                }
                else if (structureNode.Text.ToString() != "InEventList" && treeViewNode.Text.ToString() != "InEventList")
                {
                    StrXmlSubNode = XmlHandler.GetInstance4XML().ToolBoxControlSelectedTag.Trim();
                }

            }
            catch
            {
            }
            #endregion

            #region 添加新InEvent对话框初始化


            controlEvent = new CustomEvent();
            controlEvent.SetAttributesReadOnly(false);
            // For example, a tag "a:b:c:x.xml" gives the path StartupPath plus "\x.xml". A tag
            // with ".xml" but fewer than four fields throws here, outside the try block.
            if (StrXmlSubNode.Contains(".xml"))
            {
                path += StrXmlSubNode.Split(':')[3];
            }
            else
            {
                path += DesignView.Util.Strings.NewInEvent;
            }


            // The grid is bound only after a successful load, so a false return leaves the grid
            // showing nothing new.
            if (controlEvent.LoadFromXml(path))
            {
                this.propertyGrid.SelectedObject = this.controlEvent;
                return true;
            }
            return false;
            #endregion
        }

        #endregion

        #region 事件
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult to None keeps the dialog open so the user can change the
            // duplicate name. The lookup is keyed by the current workspace ID.
            if (XmlHandler.GetInstance4XML().InEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID].ContainsKey(controlEvent.Name))
            {
                MessageBox.Show("Name已经存在", "添加新InEvent", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.DialogResult = DialogResult.None;
                return;
            }

            // The XML node is written first. Then both Tag and XmlObject of the event's tree node
            // are set to the event itself.
            controlEvent.WriteXmlNode();
            controlEvent.ObjectTreeNode.Tag = controlEvent;
            controlEvent.ObjectTreeNode.XmlObject = controlEvent;

            this.DialogResult = DialogResult.OK;

            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void AddNewInEventDialog_Shown(object sender, EventArgs e)
        {
            log.Info("Form Shown!");
        }
        private void AddNewInEventDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            log.Info("Form Closed!");
        }
        #endregion

        /// <summary>
        /// Pushes the grid's splitter to 150 pixels by calling the non-public MoveSplitterTo method
        /// on the PropertyGrid's third child control through reflection. This runs on every layout,
        /// so the width is reapplied after resizes.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            int parameterNameWidth = 150;
            Control shadowControl = propertyGrid.Controls[2];
            Type CType = shadowControl.GetType();
            if (CType.GetMethod("MoveSplitterTo", BindingFlags.Instance | BindingFlags.NonPublic) != null) // Mono's grid has no such method
            CType.InvokeMember("MoveSplitterTo", BindingFlags.Instance | BindingFlags.InvokeMethod | BindingFlags.NonPublic, null, shadowControl, new object[] { parameterNameWidth });
            base.OnLayout(e);
        }


        #region ClearRegion
        #endregion

    }
}
