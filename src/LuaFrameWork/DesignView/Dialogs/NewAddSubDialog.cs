/*
 * Lets the user create a new Sub. On load, a Sub is built from the NewSub template file in the
 * application folder and shown in a property grid. If XmlHandler holds a mouse-selected sub name,
 * the Sub is filled with that name and confirmed at once. OK rejects a SplitterWndID already used
 * by a Sub under the current workspace part or form, copies the grid values into the Sub's XML and
 * closes with OK, after which the caller reads NewSub.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DesignView.Util;
using UserDesign.SMGui.Common;
using System.Xml;
using StrategyStudio.Properties;

namespace DesignView.Dialogs
{
    public class NewAddSubDialog : NewBaseDialog
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PropertyGrid propertyGrid;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancel;
      
        #region private declare
        /// <summary>
        /// Copied onto the new Sub both when it is created and again on OK, so a value set between
        /// those two points is the one kept.
        /// </summary>
        private string workSpaceOrFormID;
        /// <summary>
        /// When set, its Subs are searched for duplicates; when null, CurrentForm is searched
        /// instead and must then be set.
        /// </summary>
        private WorkSpacePart m_CurrentWorkSpacePart;
        private FormInfo m_CurrentForm;
        private Sub newSub = null;
        #endregion

        #region 重载

        /// <summary>
        ///  清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel2 = new System.Windows.Forms.Panel();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.btnOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.propertyGrid);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(360, 495);
            this.panel2.TabIndex = 3;
            // 
            // propertyGrid
            // 
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.Size = new System.Drawing.Size(360, 495);
            this.propertyGrid.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.Location = new System.Drawing.Point(124, 11);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 495);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(360, 47);
            this.panel1.TabIndex = 2;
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
            // NewAddSubDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 542);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewAddSubDialog";
            this.Text = "添加新Sub";
            this.Load += new System.EventHandler(this.AddNewSubDialog_Load);
            this.Shown += new System.EventHandler(this.AddNewSubDialog_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public NewAddSubDialog()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            // 设置窗体图标
            this.ShowIcon = true;
            this.Icon = Resources.BRIVIFEN_Icon_New;
            
        }

        /// <summary>
        /// 工作区ID
        /// </summary>
        public string WorkSpaceOrFormID
        {
            get { return workSpaceOrFormID; }
            set { workSpaceOrFormID = value; }
        }
        
        /// <summary>
        /// 当前的工作区
        /// </summary>
        public WorkSpacePart CurrentWorkSpacePart
        {
            get { return m_CurrentWorkSpacePart; }
            set { m_CurrentWorkSpacePart = value; }
        }

        /// <summary>
        /// 当前的窗口
        /// </summary>
        public FormInfo CurrentForm
        {
            get { return m_CurrentForm; }
            set { m_CurrentForm = value; }
        }

        /// <summary>
        /// 新的Sub
        /// </summary>
        public Sub NewSub
        {
            get { return newSub; }
            set { newSub = value; }
        }
        /// <summary>
        /// 新建一个区块
        /// </summary>
        public bool CreateNewSub()
        {
            // The template path is the application start folder joined with the NewSub file name
            // from Strings. If loading fails, the method returns false and the Sub is not put in
            // the grid.
            string path = Application.StartupPath + @"\";
            newSub = new Sub();
            newSub.SetAttributesReadOnly(false);
            // 设置新的Sub的WorkSpacePartID
            newSub.WorkSpaceOrFormID =workSpaceOrFormID;
            if (newSub.LoadFromXml(path + Strings.NewSub))
            {
                propertyGrid.SelectedObject = newSub;

                return true;
            }
            else
            {
                return false;
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            XmlHandler xh = XmlHandler.GetInstance4XML();

            XmlNodeList functionList = null;
            if (m_CurrentWorkSpacePart != null)
            {
                //父节点为工作区，查找该工作区内的功能
                functionList = xh.SelectXmlNodeList(m_CurrentWorkSpacePart.ObjectXmlNode, "Sub");
            }
            else
            {
                //父节点为窗口
                functionList = xh.SelectXmlNodeList(m_CurrentForm.ObjectXmlNode, "Sub");
            }
            // Each existing Sub's subID child is compared with the new SplitterWndID, ignoring
            // case. A match shows a message and returns; because btnOK has DialogResult None, the
            // dialog stays open for another try.
            foreach (XmlNode item in functionList)
            {
                XmlNode idNode = xh.SelectSingleXmlNode(item, "subID");
                if (idNode.InnerText.ToLower() == newSub.SplitterWndID.ToLower())
                {
                    System.Windows.Forms.MessageBox.Show("已存在相同SplitterWndID的Sub", "添加新Sub", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return;
                }
            }


            // With no duplicate, the grid's values are written into the matching children of the
            // Sub's own XML node. The background colour goes through ColorHandler.WriteColor, and
            // the other values are written as plain text.
            XmlNode id = xh.GetXmlNode(newSub.ObjectXmlNode, "SplitterWndID");
            id.InnerText = newSub.SplitterWndID;
            XmlNode startUpName = xh.GetXmlNode(newSub.ObjectXmlNode, "BgColor");
            startUpName.InnerText = ColorHandler.WriteColor(newSub.BgColor);
            XmlNode desc = xh.GetXmlNode(newSub.ObjectXmlNode, "SubID");
            desc.InnerText = newSub.SubID;
            XmlNode zorder = xh.GetXmlNode(newSub.ObjectXmlNode, "Zorder");
            zorder.InnerText = newSub.Zorder;
            XmlNode visibleSetting = xh.GetXmlNode(newSub.ObjectXmlNode, "VisibleSetting");
            visibleSetting.InnerText = newSub.VisibleSetting;

            // Tagging the tree node with the Sub lets code that holds the node reach the object.
            newSub.ObjectTreeNode.Tag = newSub;
            // 设置新的Sub的WorkSpacePartID
            newSub.WorkSpaceOrFormID = workSpaceOrFormID;
            // Setting OK before Close is what tells the caller that NewSub is ready to use.
            this.DialogResult = DialogResult.OK;
            Close();

        }

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 窗体加载后的处理
        /// </summary>
        private void AddNewSubDialog_Load(object sender, EventArgs e)
        {
            // A template that fails to load closes the dialog at once, before the auto-confirm
            // step can run.
            if (!this.CreateNewSub())
            {
                this.Close();
                return;
            }            
            // A preselected sub name fills both SplitterWndID and SubID and runs the OK handler
            // directly; the handler never reads its sender or arguments, so passing nulls works.
            // If that name is already taken, the message appears and the dialog stays open.
            if (XmlHandler.GetInstance4XML().UserMouseSelectSubName != string.Empty)
            {
                newSub.SplitterWndID = XmlHandler.GetInstance4XML().UserMouseSelectSubName;
                newSub.SubID = XmlHandler.GetInstance4XML().UserMouseSelectSubName;
                btnOK_Click(null, null);
            }
        }

        private void AddNewSubDialog_Shown(object sender, EventArgs e)
        {
        }

        private void AddNewSubDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            // 左边的宽度
            int width = 150;
            // 找到子控件；
            Control control = ((Control)this.propertyGrid.Controls[2]);
            // 可以使用反射；
            Type type = control.GetType();
            // Calls the grid's non-public MoveSplitterTo on its third child control, putting the
            // label column at 150 pixels on every layout pass. Where the method is not found, only
            // the base layout runs.
            if (type.GetMethod("MoveSplitterTo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic) != null) // Mono's grid has no such method
            type.InvokeMember("MoveSplitterTo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, control, new object[] { width });
            base.OnLayout(e);
        }
    }
}
