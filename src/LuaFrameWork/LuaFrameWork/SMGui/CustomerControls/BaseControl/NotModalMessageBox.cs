/*
 * Builds and shows a topmost, non-modal message box from a caption, text, button set and icon
 * kind, taking the same arguments as the standard MessageBox. Show logs the text and has
 * BuildMessageBox assemble a three-row layout: title strip, icon with text, and button bar. It
 * then returns at once without waiting for a click. The icon comes from a bundled image for
 * Asterisk, or from icons copied out of shell32 into the static handle arrays, which
 * IconStatements indexes before they are freed. Every button keeps its form in Tag, so the shared
 * static click handlers can record a result in CYReturnButton and close the right box, and closing
 * disposes the whole control tree.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Reflection;
using log4net;
using System.Runtime.InteropServices;

namespace LuaFrameWork.SMGui.CustomerControls.BaseControl
{
	/// <summary>
	/// Summary description for NotModalMessageBox.
	/// </summary>
	public class NotModalMessageBox : BaseParentForm
	{
        /// <summary>
        /// Logger used by Show for the message text and by the catch blocks in the closing handler
        /// and in icon lookup.
        /// </summary>
        protected static readonly ILog log = LogManager.GetLogger(
        MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Plays a system sound; IconStatements calls it with the value paired with each icon kind.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern bool MessageBeep(uint type);
        /// <summary>
        /// Copies icons out of a module into the caller's handle arrays. BuildMessageBox asks for
        /// up to 250 starting at index 0, and every handle returned must later be released with
        /// DestroyIcon.
        /// </summary>
        [DllImport("Shell32.dll")]
        public static extern int ExtractIconEx(string libName, int iconIndex, IntPtr[] largeIcon, IntPtr[] smallIcon, int nIcons);
        [DllImport("user32.dll")]
        static extern bool DestroyIcon(IntPtr hIcon);
        
        /// <summary>
        /// Form size shared by BuildMessageBox and newMessageBox_Paint, so the painted border and
        /// the 22-pixel title strip line up with the form size; changing these values moves both.
        /// </summary>
        private static int m_width = 400;
        private static int m_height = 200;
        /// <summary>
        /// Reallocated on every build and read by IconStatements through fixed indexes. The handles
        /// are destroyed before BuildMessageBox returns, so they are valid only during that call.
        /// </summary>
        private static IntPtr[] largeIcon;
        private static IntPtr[] smallIcon;
        /// <summary>
        /// Result of the most recently clicked button of any box, because all boxes share this
        /// static field. Show returns before any click happens, so the value is not yet set by that
        /// box when Show returns.
        /// </summary>
        private static DialogResult CYReturnButton;

        /// <summary>
        /// Creates the form and its controls without showing it. Layout is suspended on the form
        /// and the panels while children are added, then resumed without forcing an immediate
        /// layout pass.
        /// </summary>
        private static NotModalMessageBox BuildMessageBox(string title, string message, MessageBoxButtons MButtons, MessageBoxIcon MIcon)
        {

            NotModalMessageBox newMessageBox = new NotModalMessageBox();
            newMessageBox.SuspendLayout();

            CommonClass.SetFormIcon(newMessageBox);
            newMessageBox.MaximizeBox = false;
            newMessageBox.MinimizeBox = false;

            newMessageBox.Text = title;
            newMessageBox.Size = new Size(m_width, m_height);
            newMessageBox.StartPosition = FormStartPosition.CenterScreen;
            newMessageBox.FormBorderStyle = FormBorderStyle.FixedSingle;
            // Painting is a static handler that takes its sizes from m_width and m_height rather
            // than from the form's current size.
            newMessageBox.Paint += new PaintEventHandler(newMessageBox_Paint);

            newMessageBox.BackColor = Color.White;

            TableLayoutPanel tlpMessage = new TableLayoutPanel();
            tlpMessage.SuspendLayout();
            // Three rows: a 22-pixel strip matching the painted title gradient, a middle row for
            // icon and text, and a fixed 50-pixel button bar. Of the 200-pixel height, the middle
            // row gets what remains after the 72 fixed pixels, the 7 pixels of vertical padding
            // and the window frame.
            tlpMessage.RowCount = 3;
            tlpMessage.ColumnCount = 0;

            tlpMessage.Dock = DockStyle.Fill;
            tlpMessage.RowStyles.Add(new RowStyle(SizeType.Absolute, 22.00F));
            tlpMessage.RowStyles.Add(new RowStyle(SizeType.Percent, 100.00F));
            tlpMessage.RowStyles.Add(new RowStyle(SizeType.Absolute, 50.00F));
            tlpMessage.Padding = new Padding(2, 5, 2, 2);

            Label lblTitle = new Label();
            lblTitle.Dock = DockStyle.Fill;
            lblTitle.BackColor = Color.Transparent;
            lblTitle.ForeColor = Color.White;
            lblTitle.Font = new Font("微软雅黑", 9, System.Drawing.FontStyle.Bold);

            Label content = new Label();
            content.Dock = DockStyle.Fill;
            content.BackColor = Color.White;
            content.Font = new Font("微软雅黑", 9, System.Drawing.FontStyle.Regular);

            content.Text = message;

            largeIcon = new IntPtr[250];
            smallIcon = new IntPtr[250];

            FlowLayoutPanel flpButtons = new FlowLayoutPanel();
            flpButtons.SuspendLayout();
            // Right-to-left flow puts the first added button at the far right, so ButtonStatements
            // adds buttons in the reverse of their reading order.
            flpButtons.FlowDirection = FlowDirection.RightToLeft;
            flpButtons.Padding = new Padding(0, 5, 5, 0);
            flpButtons.Dock = DockStyle.Fill;
            flpButtons.BackColor = Color.FromArgb(240, 240, 240);

            PictureBox picMessage = new PictureBox();

            TableLayoutPanel tlpContent = new TableLayoutPanel();
            tlpContent.BackColor = Color.White;
            tlpContent.Dock = DockStyle.Fill;
            tlpContent.ColumnCount = 2;
            tlpContent.RowCount = 0;
            tlpContent.Padding = new Padding(4, 5, 4, 4);
            // A fixed 50-pixel column holds the icon, which is scaled to 38 by 38 below, and the
            // rest of the width goes to the message text.
            tlpContent.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50.00F));
            tlpContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.00F));
            // The order of adding matters: the picture lands in the first column and the text in
            // the second.
            tlpContent.Controls.Add(picMessage);
            tlpContent.Controls.Add(content);

            tlpMessage.Controls.Add(lblTitle);
            tlpMessage.Controls.Add(tlpContent);
            tlpMessage.Controls.Add(flpButtons);
            
            newMessageBox.Controls.Add(tlpMessage);

            // Keeps the box above other windows, since Show neither makes it modal nor gives it an
            // owner.
            newMessageBox.TopMost = true;

            //设置Icon
            if (MIcon == MessageBoxIcon.Asterisk)
            {
                // Information has the same enum value as Asterisk, so both take this bundled image
                // and skip icon extraction and the beep.
                picMessage.Image = Properties.Resources.information;
            }
            else
            {
                // The handles must be extracted before IconStatements indexes into largeIcon; any
                // slot the call does not fill stays IntPtr.Zero.
                ExtractIconEx("shell32.dll", 0, largeIcon, smallIcon, 250);
                Icon icon = IconStatements(MIcon);
                if (icon != null)
                {
                    // Copies the icon into a new 38 by 38 bitmap before the handles are destroyed
                    // below, because an Icon made by FromHandle does not own its handle.
                    Image image = new Bitmap(icon.ToBitmap(), 38, 38);
                    picMessage.Image = image;
                }
                // Frees every extracted handle, large and small, once the bitmap copy exists; zero
                // slots are skipped.
                for (int i = 0; i < largeIcon.Length; i++)
                {
                    if (largeIcon[i] != IntPtr.Zero) DestroyIcon(largeIcon[i]);
                    if (smallIcon[i] != IntPtr.Zero) DestroyIcon(smallIcon[i]);
                }
            }
            
            //设置按钮
            ButtonStatements(newMessageBox, flpButtons, MButtons);
            
            // Closing disposes the form and all its child controls, so a box cannot be shown again
            // after it closes.
            newMessageBox.FormClosing += new FormClosingEventHandler(newMessageBox_FormClosing);
            
            flpButtons.ResumeLayout(false);
            tlpMessage.ResumeLayout(false);
            newMessageBox.ResumeLayout(false);
            return newMessageBox;
        }

        /// <summary>
        /// Disposes each top-level control's subtree, then the form itself; any exception is logged
        /// rather than passed on to the closing form.
        /// </summary>
        static void newMessageBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                foreach (Control ctr in (sender as Form).Controls)
                {
                    DisposeControl(ctr);
                }
                (sender as Form).Dispose();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Recursive: each control's children are disposed before the control itself.
        /// </summary>
        static void DisposeControl(Control con)
        {
            foreach (Control ctr in con.Controls)
            {
                DisposeControl(ctr);
            }
            con.Dispose();
        }

        /// <summary>
        /// Logs the text and caption, builds the box and shows it non-modally, then returns at
        /// once, so the caller does not receive the clicked button. The message comes first and the
        /// title second here, the reverse of BuildMessageBox.
        /// </summary>
        public static void Show(string Message, string Title, MessageBoxButtons MButtons,MessageBoxIcon MIcon)
        {
            log.Info("The text of MessageBox:" + Message + " .The caption of MessageBox:" + Title);
                    
            NotModalMessageBox newMessageBox = BuildMessageBox(Title, Message, MButtons, MIcon);
            newMessageBox.Show();
        }

        #region  处理MessageBox的按钮事件

        /// <summary>
        /// All seven click handlers follow this pattern. Each stores its DialogResult in the shared
        /// static field, then closes the form kept in the button's Tag, which runs
        /// newMessageBox_FormClosing and disposes the box.
        /// </summary>
        static void btnOK_Click(object sender, EventArgs e)
        {
            CYReturnButton = DialogResult.OK;
            if ((sender as Control).Tag != null && (sender as Control).Tag is Form)
            {
                ((sender as Control).Tag as Form).Close();
            }
        }
        static void btnAbort_Click(object sender, EventArgs e)
        {
            CYReturnButton = DialogResult.Abort;
            if ((sender as Control).Tag != null && (sender as Control).Tag is Form)
            {
                ((sender as Control).Tag as Form).Close();
            }
        }
        static void btnRetry_Click(object sender, EventArgs e)
        {
            CYReturnButton = DialogResult.Retry;
            if ((sender as Control).Tag != null && (sender as Control).Tag is Form)
            {
                ((sender as Control).Tag as Form).Close();
            }
        }
        static void btnIgnore_Click(object sender, EventArgs e)
        {
            CYReturnButton = DialogResult.Ignore;
            if ((sender as Control).Tag != null && (sender as Control).Tag is Form)
            {
                ((sender as Control).Tag as Form).Close();
            }

        }
        static void btnCancel_Click(object sender, EventArgs e)
        {
            CYReturnButton = DialogResult.Cancel;
            if ((sender as Control).Tag != null && (sender as Control).Tag is Form)
            {
                ((sender as Control).Tag as Form).Close();
            }
        }
        static void btnYes_Click(object sender, EventArgs e)
        {
            CYReturnButton = DialogResult.Yes;
            if ((sender as Control).Tag != null && (sender as Control).Tag is Form)
            {
                ((sender as Control).Tag as Form).Close();
            }
        }
        static void btnNo_Click(object sender, EventArgs e)
        {
            CYReturnButton = DialogResult.No;
            if ((sender as Control).Tag != null && (sender as Control).Tag is Form)
            {
                ((sender as Control).Tag as Form).Close();
            }
        }

        #endregion

        #region  处理MessageBox的按钮控件

        /// <summary>
        /// Each Show...Button method creates one 80 by 25 button with a fixed caption and wires its
        /// click handler. It stores the owning box in Tag for that handler and appends the button
        /// to the button bar.
        /// </summary>
        private static void ShowOKButton(NotModalMessageBox newMessageBox, FlowLayoutPanel flpButtons)
        {
            Button btnOk = new Button();
            btnOk.Text = "确定";
            btnOk.Size = new Size(80, 25);
            btnOk.BackColor = Color.FromArgb(255, 255, 255);
            btnOk.Font = new Font("微软雅黑", 8F, FontStyle.Regular );
            
            btnOk.Click += new EventHandler(btnOK_Click);
            btnOk.Tag = newMessageBox;

            flpButtons.Controls.Add(btnOk);
        }

        private static void ShowAbortButton(NotModalMessageBox newMessageBox, FlowLayoutPanel flpButtons)
        {
            Button btnAbort = new Button();
            btnAbort.Text = "中止";
            btnAbort.Size = new Size(80, 25);
            btnAbort.BackColor = Color.FromArgb(255, 255, 255);
            btnAbort.Font = new Font("微软雅黑", 8F, FontStyle.Regular);
            btnAbort.Click += new EventHandler(btnAbort_Click);
            btnAbort.Tag = newMessageBox;
            
            flpButtons.Controls.Add(btnAbort);
        }
        private static void ShowRetryButton(NotModalMessageBox newMessageBox, FlowLayoutPanel flpButtons)
        {
            Button btnRetry = new Button();
            btnRetry.Text = "重试";
            btnRetry.Size = new Size(80, 25);
            btnRetry.BackColor = Color.FromArgb(255, 255, 255);
            btnRetry.Font = new Font("微软雅黑", 8F, FontStyle.Regular);
            btnRetry.Click += new EventHandler(btnRetry_Click);
            btnRetry.Tag = newMessageBox;
            flpButtons.Controls.Add(btnRetry);
        }
        private static void ShowIgnoreButton(NotModalMessageBox newMessageBox, FlowLayoutPanel flpButtons)
        {
            Button btnIgnore = new Button();
            btnIgnore.Text = "忽略";
            btnIgnore.Size = new Size(80, 25);
            btnIgnore.BackColor = Color.FromArgb(255, 255, 255);
            btnIgnore.Font = new Font("微软雅黑", 8F, FontStyle.Regular);
            btnIgnore.Click += new EventHandler(btnIgnore_Click);
            btnIgnore.Tag = newMessageBox;
            btnIgnore.Tag = newMessageBox;
            flpButtons.Controls.Add(btnIgnore);
        }
        private static void ShowCancelButton(NotModalMessageBox newMessageBox, FlowLayoutPanel flpButtons)
        {
            Button btnCancel = new Button();
            btnCancel.Text = "取消";
            btnCancel.Size = new Size(80, 25);
            btnCancel.BackColor = Color.FromArgb(255, 255, 255);
            btnCancel.Font = new Font("微软雅黑", 8F, FontStyle.Regular);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            btnCancel.Tag = newMessageBox;
            flpButtons.Controls.Add(btnCancel);
        }
        private static void ShowYesButton(NotModalMessageBox newMessageBox, FlowLayoutPanel flpButtons)
        {
            Button btnYes = new Button();
            btnYes.Text = "是";
            btnYes.Size = new Size(80, 25);
            btnYes.BackColor = Color.FromArgb(255, 255, 255);
            btnYes.Font = new Font("微软雅黑", 8F, FontStyle.Regular);
            btnYes.Click += new EventHandler(btnYes_Click);
            btnYes.Tag = newMessageBox;
            flpButtons.Controls.Add(btnYes);
        }
        private static void ShowNoButton(NotModalMessageBox newMessageBox, FlowLayoutPanel flpButtons)
        {
            Button btnNo = new Button();
            btnNo.Text = "否";
            btnNo.Size = new Size(80, 25);
            btnNo.BackColor = Color.FromArgb(255, 255, 255);
            btnNo.Font = new Font("微软雅黑", 8F, FontStyle.Regular);
            btnNo.Click += new EventHandler(btnNo_Click);
            btnNo.Tag = newMessageBox;
            flpButtons.Controls.Add(btnNo);
        }

        /// <summary>
        /// Maps the requested button set to buttons, adding them right to left; for example,
        /// YesNoCancel adds Cancel, No, Yes, which reads Yes, No, Cancel from left to right. Any
        /// value other than these six adds no buttons, leaving only the window's close box to
        /// dismiss the box.
        /// </summary>
        private static void ButtonStatements(NotModalMessageBox newMessageBox, FlowLayoutPanel flpButtons, MessageBoxButtons MButtons)
        {
            if (MButtons == MessageBoxButtons.AbortRetryIgnore)
            {
                ShowIgnoreButton(newMessageBox, flpButtons);
                ShowRetryButton(newMessageBox, flpButtons);
                ShowAbortButton(newMessageBox, flpButtons);
            }
            if (MButtons == MessageBoxButtons.OK)
            {
                ShowOKButton(newMessageBox, flpButtons);
            }
            if (MButtons == MessageBoxButtons.OKCancel)
            {
                ShowCancelButton(newMessageBox, flpButtons);
                ShowOKButton(newMessageBox, flpButtons);
            }
            if (MButtons == MessageBoxButtons.RetryCancel)
            {
                ShowCancelButton(newMessageBox, flpButtons);
                ShowRetryButton(newMessageBox, flpButtons);
            }
            if (MButtons == MessageBoxButtons.YesNo)
            {
                ShowNoButton(newMessageBox, flpButtons);
                ShowYesButton(newMessageBox, flpButtons);
            }
            if (MButtons == MessageBoxButtons.YesNoCancel)
            {
                ShowCancelButton(newMessageBox, flpButtons);
                ShowNoButton(newMessageBox, flpButtons);
                ShowYesButton(newMessageBox, flpButtons);
            }
        }
        #endregion
        /// <summary>
        /// Picks an icon handle from largeIcon by fixed index and plays a beep for the icon kind.
        /// Hand covers Error and Stop, and Exclamation covers Warning, because they share enum
        /// values; anything else, including None, takes the last branch and still gets an icon and
        /// a beep. Any exception is logged and null is returned, so BuildMessageBox leaves the
        /// picture empty.
        /// </summary>
        private static Icon IconStatements(MessageBoxIcon MIcon)
        {
            try
            {
                Icon icon = null;
                if (MIcon == MessageBoxIcon.Hand)
                {
                    MessageBeep(30);
                    icon = Icon.FromHandle(largeIcon[109]);
                }
                else if (MIcon == MessageBoxIcon.Question)
                {
                    MessageBeep(0);
                    icon = Icon.FromHandle(largeIcon[23]);
                }
                else if (MIcon == MessageBoxIcon.Exclamation)
                {
                    MessageBeep(30);
                    icon = Icon.FromHandle(largeIcon[217]);
                }
                else
                {
                    MessageBeep(0);
                    icon = Icon.FromHandle(largeIcon[221]);
                }
                return icon;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Fills the 22-pixel strip with two mirrored horizontal gradients that meet at m_width /
        /// 2. With a width of 400, pixels 0 to 200 shade dark to light and 200 to 400 shade light
        /// back to dark, so the strip is darkest at both ends and lightest in the middle.
        /// </summary>
        static void newMessageBox_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            Rectangle rectLeftTitle = new Rectangle(0, 0, m_width / 2, 22);
            Rectangle rectRightTitle = new Rectangle(m_width / 2, 0, m_width / 2, 22);
            // One pixel smaller than the size, because DrawRectangle with a one-pixel pen covers
            // width + 1 pixels; 399 by 199 keeps the outline within 400 by 200.
            Rectangle rectBorder = new Rectangle(0, 0, m_width - 1, m_height - 1);
            
            #region 绘制边框

            
            //背景标题
            Color dkBlack0 = Color.FromArgb(87, 148, 160);
            Color dkBlack1 = Color.FromArgb(209, 230, 243);

            LinearGradientBrush titleLeftBrush = new LinearGradientBrush(rectLeftTitle, dkBlack0, dkBlack1, LinearGradientMode.Horizontal);
            LinearGradientBrush titleRightBrush = new LinearGradientBrush(rectRightTitle, dkBlack1, dkBlack0, LinearGradientMode.Horizontal);
            Pen recBorderPen = new Pen(Color.FromArgb(63,119,143), 1.0f);
            g.FillRectangle(titleLeftBrush, rectLeftTitle);
            g.FillRectangle(titleRightBrush, rectRightTitle);
            g.DrawRectangle(recBorderPen, rectBorder);
            
            #endregion
        }

        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// NotModalMessageBox
			// 
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CYMessageBox";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
