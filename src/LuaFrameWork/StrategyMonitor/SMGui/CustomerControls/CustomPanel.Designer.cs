using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace StrategyMonitor.SMGui.CustomerControls
{
    [Serializable]
    [System.ComponentModel.ToolboxItem(false)]
    public class CustomPanel : Panel
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                try
                {
                    if (timer != null)
                    {
                        timer.Stop();
                        timer.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
                this.RemoveSubControlEvent();

                if (this.SplitterInfo != null)
                {
                    this.SplitterInfo.SubPanel = null;
                }

                if (lblPopup != null)
                {
                    lblPopup.Dispose();
                }

                if (lblMove != null)
                {
                    lblMove.Dispose();
                }

                if (ttPopup != null)
                {
                    ttPopup.Dispose();
                }
                if (ttMove != null)
                {
                    ttMove.Dispose();
                }

                if (tsddPopup != null)
                {
                    tsddPopup.Dispose();
                }

                if (popupPanel != null)
                {
                    popupPanel.Dispose();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cornerMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addLeftSubMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addTopSubMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addRightSubMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addBottomSubMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.floatSubMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cornerMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // cornerMenu
            // 
            this.cornerMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addLeftSubMenuItem,
            this.addTopSubMenuItem,
            this.addRightSubMenuItem,
            this.addBottomSubMenuItem,
            this.floatSubMenuItem});
            this.cornerMenu.Name = "cornerMenu";
            this.cornerMenu.ShowImageMargin = false;
            this.cornerMenu.Size = new System.Drawing.Size(112, 114);
            // 
            // addLeftSubMenuItem
            // 
            this.addLeftSubMenuItem.Name = "addLeftSubMenuItem";
            this.addLeftSubMenuItem.Size = new System.Drawing.Size(111, 22);
            this.addLeftSubMenuItem.Text = "左边新增Sub";
            // 
            // addTopSubMenuItem
            // 
            this.addTopSubMenuItem.Name = "addTopSubMenuItem";
            this.addTopSubMenuItem.Size = new System.Drawing.Size(111, 22);
            this.addTopSubMenuItem.Text = "上边新增Sub";
            // 
            // addRightSubMenuItem
            // 
            this.addRightSubMenuItem.Name = "addRightSubMenuItem";
            this.addRightSubMenuItem.Size = new System.Drawing.Size(111, 22);
            this.addRightSubMenuItem.Text = "右边新增Sub";
            // 
            // addBottomSubMenuItem
            // 
            this.addBottomSubMenuItem.Name = "addBottomSubMenuItem";
            this.addBottomSubMenuItem.Size = new System.Drawing.Size(111, 22);
            this.addBottomSubMenuItem.Text = "下边新增Sub";
            // 
            // floatSubMenuItem
            // 
            this.floatSubMenuItem.Name = "floatSubMenuItem";
            this.floatSubMenuItem.Size = new System.Drawing.Size(111, 22);
            this.floatSubMenuItem.Text = "弹出对话框";
            // 
            // CustomPanel
            // 
            this.MinimumSize = new System.Drawing.Size(20, 20);
            this.cornerMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// 当前节点序号
        /// </summary>
        private int panelIndex;
        public int PanelIndex
        {
            get { return panelIndex; }
            set { panelIndex = value; }
        }

        /// <summary>
        /// 当前图形绘制间隔计数器
        /// </summary>
        private int graphInterval;
        protected int GraphInterval
        {
            get { return graphInterval; }
            set { graphInterval = value; }
        }



        /// <summary>
        /// 是否已经弹出对话框
        /// </summary>
        private bool hasPopup;
        public bool HasPopup
        {
            get { return hasPopup; }
            set { hasPopup = value; }
        }
        /// <summary>
        /// 本窗体的父窗体CustomPanel
        /// </summary>
        private CustomPanel parentCP;
        public CustomPanel ParentCP
        {
            get { return parentCP; }
            set { parentCP = value; }
        }



        /// <summary>
        /// logger
        /// </summary>
        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 当前subNode节点信息
        /// </summary>
        private Common.Sub subNodeInfo;
        public Common.Sub SubNodeInfo
        {
            get { return subNodeInfo; }
            set { subNodeInfo = value; }
        }

        private string guid = string.Empty;

        /// <summary>
        /// 工作区唯一guid
        /// </summary>
        public string Guid
        {
            get { return this.guid; }
            set
            {
                this.guid = value;
                Utils.IniFileTools tools = new StrategyMonitor.SMGui.Utils.IniFileTools(guid);
                string v = string.Empty;
                tools.GetSingleValue("FLOATFLAG", out v);
                if (v == "1")
                {
                    this.DoNotPopup = false;
                }
                else
                {
                    this.DoNotPopup = true;
                }

            }
        }



        /// <summary>
        /// 是否在添加子对象
        /// </summary>
        private bool appendVirtualFlag = true;

        /// <summary>
        /// 弹出窗序号标签
        /// </summary>
        private Label lblPopup = new Label();
        /// <summary>
        /// 移动指示标签
        /// </summary>
        private Label lblMove = new Label();

        /// <summary>
        /// 弹出窗口
        /// </summary>
        private LuaFrameWork.SMGui.SMForm popupForm;

        public LuaFrameWork.SMGui.SMForm PopupForm
        {
            get { return popupForm; }
            set { popupForm = value; }
        }

        /// <summary>
        /// 组件对象容器
        /// </summary>
        private List<CustomPanel> cpList = new List<CustomPanel>();

        public List<CustomPanel> CpList
        {
            get { return cpList; }
            set { cpList = value; }
        }

        /// <summary>
        /// 是否为顶层控件
        /// </summary>
        private bool isTopCP;

        public bool IsTopCP
        {
            get { return isTopCP; }
            set { isTopCP = value; }
        }

        /// <summary>
        /// 脚本工具
        /// </summary>
        private SMLibrary.SMGui.Utils.LuaTools luaTools;

        public SMLibrary.SMGui.Utils.LuaTools LuaTools
        {
            get { return luaTools; }
            set { luaTools = value; }
        }

        /// <summary>
        /// 本节点是否选中
        /// </summary>
        private bool selected = true;
        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }


        private Splitter spBar;

        public Splitter SpBar
        {
            get { return spBar; }
            set { spBar = value; }
        }

        private TreeNode treeNode;

        public TreeNode TreeNode
        {
            get { return treeNode; }
            set { treeNode = value; }
        }

        private StrategyMonitor.SMGui.Common.SplitterInfo splitterInfo;

        public StrategyMonitor.SMGui.Common.SplitterInfo SplitterInfo
        {
            get { return splitterInfo; }
            set { splitterInfo = value; }
        }

        private CustomPanel fNPanel;
        private CustomPanel SNPanel;

        private Size orginalSize = new Size();

        private List<Control> controlList;
        private Splitter splitter;


        public Size OrginalSize
        {
            get { return orginalSize; }
            set { orginalSize = value; }
        }

        private Orientation orientType;
        public Orientation OrientType
        {
            get { return orientType; }
            set { orientType = value; }
        }




        ToolStripDropDown tsddPopup = new ToolStripDropDown();
        SMLibrary.SMGui.CustomerControls.PopupPanel popupPanel = new SMLibrary.SMGui.CustomerControls.PopupPanel();


        private System.Drawing.Point parentFormLocation;

        public System.Drawing.Point ParentFormLocation
        {
            get { return parentFormLocation; }
            set { parentFormLocation = value; }
        }
        private System.Drawing.Size parentFormSize;

        public System.Drawing.Size ParentFormSize
        {
            get { return parentFormSize; }
            set { parentFormSize = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public CustomPanel()
        {
            InitializeComponent();
            this.tsddPopup.Items.Add(popupPanel);
            this.tsddPopup.AutoSize = true;
            this.popupPanel.Instance.AutoSize = true;
            this.tsddPopup.RenderMode = ToolStripRenderMode.System;
            lblPopup.Size = new Size(22, 22);

            lblPopup.Location = new Point(4, 2);
            lblPopup.AutoSize = false;
            ttPopup = new ToolTip();
            ttPopup.SetToolTip(lblPopup, "弹出窗体");


            lblMove.Size = new Size(22, 22);
            lblMove.Location = new Point(28, 2);
            lblMove.AutoSize = false; ;

            lblMove.Visible = false;
            ttMove = new ToolTip();
            ttMove.SetToolTip(lblMove, "移动窗体");



            this.popupPanel.Instance.Controls.Add(lblMove);
            this.popupPanel.Instance.Controls.Add(lblPopup);

            timer = new System.Timers.Timer(100);
            timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
            timer.AutoReset = true;
            timer.Enabled = true;

            AddSubControlEvent();

        }

        private void AddSubControlEvent()
        {
            m_lblPopup_MouseMove = new MouseEventHandler(lblPopup_MouseMove);
            this.lblPopup.MouseMove += m_lblPopup_MouseMove;
            m_lblPopup_MouseLeave = new EventHandler(lblPopup_MouseLeave);
            this.lblPopup.MouseLeave += m_lblPopup_MouseLeave;
            m_lblPopup_MouseDown = new MouseEventHandler(lblPopup_MouseDown);
            lblPopup.MouseDown += m_lblPopup_MouseDown;


            m_lblPopup_MouseMove1 = new MouseEventHandler(lblPopup_MouseMove);
            this.lblMove.MouseMove += m_lblPopup_MouseMove1;
            m_lblPopup_MouseLeave1 = new EventHandler(lblPopup_MouseLeave);
            this.lblMove.MouseLeave += m_lblPopup_MouseLeave1;
            m_lblMove_MouseDown = new MouseEventHandler(lblMove_MouseDown);
            lblMove.MouseDown += m_lblMove_MouseDown;



            m_lblPopup_Paint = new PaintEventHandler(lblPopup_Paint);
            lblPopup.Paint += m_lblPopup_Paint;
            m_lblMove_Paint += new PaintEventHandler(lblMove_Paint);
            lblMove.Paint += m_lblMove_Paint;
            m_CustomPanel_MouseMove = new MouseEventHandler(CustomPanel_MouseMove);


            this.MouseMove += m_CustomPanel_MouseMove;
            m_popupPanel_Paint = new PaintEventHandler(popupPanel_Paint);
            popupPanel.Paint += m_popupPanel_Paint;
        }

        #region Event

        private MouseEventHandler m_lblPopup_MouseMove;
        private EventHandler m_lblPopup_MouseLeave;
        private MouseEventHandler m_lblPopup_MouseDown;

        private MouseEventHandler m_lblPopup_MouseMove1;
        private EventHandler m_lblPopup_MouseLeave1;
        private MouseEventHandler m_lblMove_MouseDown;
        private PaintEventHandler m_lblPopup_Paint;
        private PaintEventHandler m_lblMove_Paint;
        private MouseEventHandler m_CustomPanel_MouseMove;
        private PaintEventHandler m_popupPanel_Paint;
        #endregion
        private void RemoveSubControlEvent()
        {
            this.lblPopup.MouseMove -= m_lblPopup_MouseMove;

            this.lblPopup.MouseLeave -= m_lblPopup_MouseLeave;

            this.lblPopup.MouseDown -= m_lblPopup_MouseDown;

            this.lblMove.MouseMove -= m_lblPopup_MouseMove1;

            this.lblMove.MouseLeave -= m_lblPopup_MouseLeave1;
            this.lblMove.MouseDown -= m_lblMove_MouseDown;

            this.lblPopup.Paint -= m_lblPopup_Paint;

            this.lblMove.Paint -= m_lblMove_Paint;

            this.MouseMove -= m_CustomPanel_MouseMove;

            this.popupPanel.Paint -= m_popupPanel_Paint;
        }

        void popupPanel_Paint(object sender, PaintEventArgs e)
        {
            if (e.ClipRectangle.Width != 0)
            {
                if (e.ClipRectangle.Height != 0)
                {
                    Graphics g = e.Graphics;
                    LinearGradientBrush myLinearGradientBrush = new LinearGradientBrush(
                      e.ClipRectangle,
                      Color.SkyBlue,
                      Color.White,
                      50);

                    g.FillRectangle(myLinearGradientBrush, e.ClipRectangle);
                    myLinearGradientBrush.Dispose();
                }
            }
        }
        void lblMove_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks == 1)
            {
                if (this.appendVirtualFlag)
                {

                    this.appendVirtualFlag = !appendVirtualFlag;
                    AddVirtualData(this);

                }
                else
                {
                    StopVirtualData(this);
                }

            }
        }

        /// <summary>
        /// 添加虚拟数据
        /// </summary>
        /// <param name="parentControl"></param>
        public void AddVirtualData(Control parentControl)
        {
            foreach (Control control in parentControl.Controls)
            {
                if (control is CDGVLayPanel)
                {
                    CDGVLayPanel cdgvLay = control as CDGVLayPanel;
                    cdgvLay.Cdgv.SetVirtualData();
                }
                else
                {
                    this.AddVirtualData(control);
                }
            }
        }

        /// <summary>
        /// 停止虚拟数据
        /// </summary>
        /// <param name="parentControl"></param>
        public void StopVirtualData(Control parentControl)
        {
            foreach (Control control in parentControl.Controls)
            {
                if (control is CDGVLayPanel)
                {
                    CDGVLayPanel cdgvLay = control as CDGVLayPanel;
                    cdgvLay.Cdgv.StopAppendData();
                }
                else
                {
                    this.StopVirtualData(control);
                }
            }
        }

        void lblMove_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            ControlPaint.DrawBorder3D(g, new Rectangle(0, 0, lblMove.Width, lblMove.Height));
            Color colorHeader = System.Drawing.Color.Black;

            g.DrawRectangle(Pens.Black, new Rectangle(2, 12, 6, 6));

            g.DrawRectangle(Pens.Black, new Rectangle(12, 2, 6, 6));

            if (this.graphInterval < 3)
            {
                g.FillRectangle(Brushes.Black, new Rectangle(2, 12 - this.graphInterval * 5, 6, 6));
            }
            else if (this.graphInterval >= 3 && this.graphInterval < 6)
            {
                g.FillRectangle(Brushes.Black, new Rectangle(2 + (this.graphInterval - 3) * 5, 2, 6, 6));
            }
            else if (this.graphInterval < 9)
            {
                g.FillRectangle(Brushes.Black, new Rectangle(12 - (this.graphInterval - 6) * 5, 2 + (this.graphInterval - 6) * 5, 6, 6));
            }

        }



        /// <summary>
        /// 获得未弹出的子对象集合
        /// </summary>
        public List<CustomPanel> GetUnPopPanelList(CustomPanel parentPanel, ref int unPopupCount)
        {
            List<CustomPanel> result = new List<CustomPanel>();
            if (parentPanel != null)
            {
                foreach (CustomPanel subPanel in parentPanel.cpList)
                {
                    result.Add(subPanel);
                    if (!subPanel.hasPopup)
                    {
                        unPopupCount++;
                    }
                }
                result.Sort(new CustomPanelCompare());
            }
            return result;
        }


        public void setDockStyle(int currentIndex, List<CustomPanel> pList)
        {
            bool flag = true;
            foreach (CustomPanel subPanel in pList)
            {
                if (!subPanel.hasPopup)
                {
                    if (flag)
                    {
                        flag = !flag;
                        subPanel.Dock = DockStyle.Fill;
                    }
                    else
                    {

                        switch (subPanel.OrientType)
                        {
                            case Orientation.Horizontal:
                                {

                                    subPanel.Dock = DockStyle.Left;
                                    break;
                                }

                            case Orientation.Vertical:
                                {

                                    subPanel.Dock = DockStyle.Top;
                                    break;
                                }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 隐藏本窗体的父板块CustomPanel
        /// </summary>
        public void HideParentCP()
        {
            parentCP.Visible = false;
            if (parentCP.SpBar != null)
            {
                parentCP.SpBar.Visible = false;
            }
            parentCP.hasPopup = true;
            int unPopCount = 0;
            List<CustomPanel> subPanels = GetUnPopPanelList(parentCP.parentCP, ref unPopCount);
            this.setDockStyle(parentCP.panelIndex, subPanels);
        }
        /// <summary>
        /// 显示本窗体的父板块CustomPanel
        /// </summary>
        public void ShowParentCP()
        {
            parentCP.Visible = true;
            if (parentCP.SpBar != null)
            {
                parentCP.SpBar.Visible = true;
            }
            parentCP.hasPopup = false;
            int unPopCount = 0;
            List<CustomPanel> subPanels = GetUnPopPanelList(parentCP.parentCP, ref unPopCount);
            this.setDockStyle(parentCP.panelIndex, subPanels);
        }



        /// <summary>
        /// 弹出窗体
        /// </summary>
        public LuaFrameWork.SMGui.SMForm Popup()
        {
            LuaFrameWork.SMGui.SMForm form = new LuaFrameWork.SMGui.SMForm();

            form.FormGuid = this.guid;
            popupForm = form;
            form.Tag = this;

            LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(this.guid).PopupSubFormList.Add(form);


            form.Size = new Size(this.Size.Width, this.Size.Height + SystemInformation.CaptionHeight);
            form.StartPosition = FormStartPosition.CenterScreen;

            form.BackColor = this.BackColor;

            form.ShowIcon = false;
            if (this.SpBar != null)
            {
                this.SpBar.Visible = false;
            }

            this.Visible = false;


            CustomStockChart chart = null;
            Control[] popControls = new Control[this.Controls.Count];
            this.Controls.CopyTo(popControls, 0);
            foreach (Control control in popControls)
            {
                form.Controls.Add(control);
                // A graph's tool bar stays docked at the top, above its graph.
                if (!(control is ToolStrip))
                {
                    control.Dock = DockStyle.Fill;
                }
                if (control is CustomStockChart && (control as CustomStockChart).GetTimerEnabled())
                {
                    chart = control as CustomStockChart;
                }
            }
            if (chart != null)
            {
                chart.BringToFront();
            }


            form.Show(LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(this.guid).MainFormInstance);

            form.FormClosing += new FormClosingEventHandler(form_FormClosing);
            this.hasPopup = true;


            int unPopCount = 0;
            CustomPanel parentPanel = this.parentCP;
            List<CustomPanel> subPanels = GetUnPopPanelList(parentPanel, ref unPopCount);
            if (unPopCount == 0)
            {
                this.HideParentCP();
            }
            this.setDockStyle(this.panelIndex, subPanels);



            return form;



        }

        void lblPopup_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (e.Clicks == 1)
                {

                    this.Popup();
                }
            }
        }

        /// <summary>
        /// 弹出窗体恢复
        /// </summary>
        public void PopDown(Form popupForm)
        {
            int unPopCount = 0;
            CustomPanel parentCP = this.parentCP;
            if (this.SpBar != null)
            {
                this.SpBar.Visible = true;
            }
            this.Visible = true;

            CustomStockChart chart = null;
            Control[] formControls = new Control[popupForm.Controls.Count];
            popupForm.Controls.CopyTo(formControls, 0);
            foreach (Control control in formControls)
            {
                this.Controls.Add(control);
                if (control is CustomStockChart && (control as CustomStockChart).GetTimerEnabled())
                {
                    chart = control as CustomStockChart;
                }
            }
            if (chart != null)
            {
                chart.BringToFront();
            }

            this.hasPopup = false;


            List<CustomPanel> subPanels = this.GetUnPopPanelList(parentCP, ref unPopCount);

            if (this.parentCP != null)
            {
                if (unPopCount == 1)
                {
                    this.ShowParentCP();
                }
                this.setDockStyle(this.panelIndex, subPanels);
            }


            this.timer.Stop();

            if (popupForm != null && !popupForm.IsDisposed)
            {
                popupForm.Dispose();
            }
            popupForm = null;
        }

        private void form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(this.guid) != null)
                {
                    LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(this.guid).PopupSubFormList.Remove(sender as LuaFrameWork.SMGui.SMForm);
                }
                this.PopDown((Form)sender);
            }
        }

        void lblPopup_MouseLeave(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = System.Drawing.SystemColors.Control;

        }

        void lblPopup_MouseMove(object sender, MouseEventArgs e)
        {
            ((Control)sender).BackColor = System.Drawing.SystemColors.ControlLightLight;
        }





        /// <summary>
        /// 定时器
        /// </summary>
        private System.Timers.Timer timer;

        void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            this.graphInterval++;
            if (this.graphInterval == 10)
            {
                this.graphInterval = 0;
            }
            this.lblPopup.Invalidate();
            this.lblMove.Invalidate();
        }



        void lblPopup_Paint(object sender, PaintEventArgs e)
        {

            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            LinearGradientBrush myLinearGradientBrush = new LinearGradientBrush(
              e.ClipRectangle,
              Color.SkyBlue,
              Color.White,
              50);

            g.FillRectangle(myLinearGradientBrush, e.ClipRectangle);

            ControlPaint.DrawBorder3D(g, new Rectangle(0, 0, lblPopup.Width, lblPopup.Height));


            Color colorHeader = System.Drawing.Color.FromArgb(56, 89, 136);
            Pen pen = new Pen(colorHeader, 1);
            Brush brush = new SolidBrush(colorHeader);
            Point p1 = new Point(lblPopup.Width / 2 - 1, (20 - 2 * this.graphInterval));
            Point p2 = new Point((lblPopup.Width - 7), (20 - 2 * this.graphInterval + 10));
            Point p3 = new Point((lblPopup.Width - 11), (20 - 2 * this.graphInterval + 8));
            Point p4 = new Point((lblPopup.Width - 11), (20 - 2 * this.graphInterval + 14));

            Point p5 = new Point(9, (20 - 2 * this.graphInterval + 14));
            Point p6 = new Point(9, (20 - 2 * this.graphInterval + 8));
            Point p7 = new Point(5, (20 - 2 * this.graphInterval + 10));


            g.FillPolygon(brush, new Point[] { p1, p2, p3, p4, p5, p6, p7 });

            pen.Dispose();
            brush.Dispose();

        }
        private bool doNotPopup;
        public bool DoNotPopup
        {
            get { return this.doNotPopup; }
            set
            {
                this.doNotPopup = value;
            }
        }

        void CustomPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (!doNotPopup)
            {
                if (e.X > this.ClientRectangle.Width - 20)
                {
                    if (e.Y < 20)
                    {
                        if (!this.IsTopCP)
                        {
                            if (LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(this.guid) != null && LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(this.guid).FormHandler != IntPtr.Zero)
                                this.tsddPopup.Show(this.PointToScreen(new Point(this.ClientRectangle.Width -
                                    this.tsddPopup.Width, 0)));
                        }
                    }
                }
            }
        }
        #region 控件重载


        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
                if (this.spBar != null)
                {
                    this.spBar.Visible = value;
                }
                if (this.Parent != null && this.Parent is CustomPanel)
                {
                    CustomPanel cpParent = this.Parent as CustomPanel;
                    int currentIndex = cpParent.Controls.GetChildIndex(this);
                    bool b = true;
                    for (int i = 0; i < currentIndex; i++)
                    {
                        if (cpParent.Controls[i] is CustomPanel)
                        {
                            b = b && ((cpParent.Controls[i] as CustomPanel).Visible == false);
                        }
                    }
                    if (!value)
                    {
                        if (b)
                        {
                            for (int i = currentIndex + 1; i < cpParent.Controls.Count; i++)
                            {
                                if (cpParent.Controls[i] is CustomPanel)
                                {
                                    CustomPanel subPanel = cpParent.Controls[i] as CustomPanel;
                                    if (subPanel.Visible)
                                    {
                                        subPanel.Dock = DockStyle.Fill;
                                        break;
                                    }
                                }


                            }

                        }
                        bool parentFlag = false;
                        foreach (Control control in cpParent.Controls)
                        {
                            if (control is CustomPanel)
                            {
                                CustomPanel cp = control as CustomPanel;
                                parentFlag = parentFlag || cp.Visible;
                            }
                        }
                        cpParent.Visible = parentFlag;
                    }
                    else
                    {
                        if (b)
                        {
                            this.Dock = DockStyle.Fill;
                            for (int i = currentIndex + 1; i < cpParent.Controls.Count; i++)
                            {
                                if (cpParent.Controls[i] is CustomPanel)
                                {
                                    CustomPanel subPanel = cpParent.Controls[i] as CustomPanel;


                                    subPanel.Dock = GetDockStyle(this.OrientType);

                                }

                            }

                        }
                        cpParent.Visible = true;
                    }

                }
            }
        }
        #endregion

        private DockStyle GetDockStyle(Orientation orientation)
        {

            switch (orientation)
            {
                case Orientation.Horizontal:
                    return DockStyle.Left;
                case Orientation.Vertical:
                    return DockStyle.Top;
            }
            return DockStyle.None;
        }

        private System.Windows.Forms.ToolTip ttPopup;
        private System.Windows.Forms.ToolTip ttMove;
        private System.Windows.Forms.ContextMenuStrip cornerMenu;
        private System.Windows.Forms.ToolStripMenuItem addLeftSubMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addTopSubMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addRightSubMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addBottomSubMenuItem;
        private System.Windows.Forms.ToolStripMenuItem floatSubMenuItem;

    }
    /// <summary>
    /// 比较器类，用于为板块排序
    /// </summary>
    public class CustomPanelCompare : IComparer<CustomPanel>
    {

        #region IComparer<CustomPanel> 成员

        int IComparer<CustomPanel>.Compare(CustomPanel x, CustomPanel y)
        {
            return x.PanelIndex.CompareTo(y.PanelIndex);
        }

        #endregion
    }

}
