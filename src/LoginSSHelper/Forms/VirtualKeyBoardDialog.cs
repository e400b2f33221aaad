using log4net;
using LuaFrameWork;
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LoginSSHelper.Forms
{
    public partial class VirtualKeyBoardDialog : BaseParentForm
    {
        protected readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private IntPtr m_KeyBoardMainFormHander = IntPtr.Zero;

        /// <summary>
        /// 软键盘窗口句柄
        /// </summary>
        public IntPtr KeyBoardMainFormHander
        {
            get { return m_KeyBoardMainFormHander; }
            set { m_KeyBoardMainFormHander = value; }
        }


        public VirtualKeyBoardDialog()
        {
            InitializeComponent();
        }

        private void VirtualKeyBoardDialog_Load(object sender, EventArgs e)
        {
            log.Info("form load");

            // The handle is copied only at load, so setting KeyBoardMainFormHander afterwards does
            // not reach the keyboard control.
            virtualKeyBoardMain1.KeyBoardMainFormHander = m_KeyBoardMainFormHander;
            virtualKeyBoardMain1.CloseMe += virtualKeyBoardMain1_CloseMe;

            this.Width = virtualKeyBoardMain1.Width;
            this.Height = virtualKeyBoardMain1.Height;
            this.SetLocation();

            // paratForm must be set before the form loads; this handler is removed only in
            // CloseMe, so closing the dialog any other way leaves it attached to the parent.
            paratForm.Move += paratForm_Move;
        }

        private void paratForm_Move(object sender, EventArgs e)
        {
            SetLocation();
        }

        private void SetLocation()
        {
            Point pt = paratForm.Location;

            // Places the dialog 6 pixels right of the parent's right edge, level with its vertical
            // middle: a parent at (100, 50), 400 by 300, puts the dialog at (506, 200).
            int x = pt.X + paratForm.Width + 6;
            int y = paratForm.Location.Y + paratForm.Height / 2;

            this.Location = new Point(x, y);
        }

        /// <summary>
        /// 控制执行了关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void virtualKeyBoardMain1_CloseMe(object sender, EventArgs e)
        {
            // Detach first so a later parent move cannot reposition a closed dialog.
            paratForm.Move -= paratForm_Move;
            this.Close();
        }

        private void VirtualKeyBoardDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");
        }

        public Form paratForm;
    }
}
