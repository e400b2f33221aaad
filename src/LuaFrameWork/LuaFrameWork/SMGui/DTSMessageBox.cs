using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Xml;
using System.IO;
using AxWMPLib;


namespace LuaFrameWork.SMGui
{
    /// <summary>
    /// Within this class, instances are made only by BuildMessageBox; callers go through the static
    /// Show overloads rather than constructing the form.
    /// </summary>
    public class DTSMessageBox : BaseParentForm 
    {
        #region 变量声明
        /// <summary>
        /// Win32 MessageBeep sound types used by IconStatements; several names share one value, so
        /// Error, Hand and Stop all request the same sound.
        /// </summary>
        const uint MB_ICONASTERISK = 0x00000040;
        const uint MB_ICONEXCLAMATION = 0x00000030;
        const uint MB_ICONERROR = 0x00000010;
        const uint MB_ICONHAND = 0x00000010;
        const uint MB_ICONINFORMATION = 0x00000040;
        const uint MB_ICONQUESTION = 0x00000020;
        const uint MB_ICONSTOP = 0x00000010;
        const uint MB_ICONWARNING = 0x00000030;
        const uint MB_OK = 0x00000000;
       
        /// <summary>
        /// Icon handles filled by ExtractIconEx. They stay alive across calls and are destroyed at
        /// the start of the next BuildMessageBox, so a handle taken from them is valid only until
        /// the next dialog is built.
        /// </summary>
        private static IntPtr[] largeIcon = null;
        private static IntPtr[] smallIcon = null;
        /// <summary>
        /// The dialog currently being built or shown; the click handlers, the Paint handler and
        /// PlaySound all reach the form through this field rather than through sender.
        /// </summary>
        private static DTSMessageBox newMessageBox = null;
        private static Label frmMessage;
        private static PictureBox pIcon = null;
        private static FlowLayoutPanel flpButtons;
        private static Icon frmIcon = null;
        private static Button btnOK;
        private static Button btnAbort;
        private static Button btnRetry;
        private static Button btnIgnore;
        private static Button btnCancel;
        private static Button btnYes;
        private static Button btnNo;
        /// <summary>
        /// Value returned by every Show overload. It is reset to None in BuildMessageBox and set
        /// only by the button handlers, so closing the dialog with the title-bar close box returns
        /// None.
        /// </summary>
        private static DialogResult DTSReturnButton=DialogResult.None;
        /// <summary>
        /// Hidden media player hosted on the current dialog; PlaySound creates it on demand, and it
        /// is released and nulled when the dialog closes.
        /// </summary>
        static AxWindowsMediaPlayer axWindowsMediaPlayer1 = null;
        
        private System.ComponentModel.IContainer components;
        #endregion

        #region API声明
        [DllImport("user32.dll", EntryPoint = "MessageBeep", CharSet = CharSet.Auto)]
        static extern bool MessageBeep(uint type);

        /// <summary>
        /// Fills both arrays with up to nIcons icon handles starting at iconIndex; each returned
        /// handle has to be freed later with DestroyIcon.
        /// </summary>
        [DllImport("Shell32.dll")]
        public static extern int ExtractIconEx(string libName, int iconIndex,
        IntPtr[] largeIcon, IntPtr[] smallIcon, int nIcons);

        [DllImport("user32.dll")]
        static extern bool DestroyIcon(IntPtr hIcon);
        #endregion

        public DTSMessageBox() { }
         
        #region 创建MessageBox
        /// <summary>
        /// Must run before every other step of a Show overload, because it assigns frmMessage,
        /// flpButtons, pIcon and newMessageBox, which ButtonStatements, IconStatements and
        /// PlaySound then use.
        /// </summary>
        private static void BuildMessageBox(string title, bool showPIcon)
        {
            DTSReturnButton = DialogResult.None;
            newMessageBox = new DTSMessageBox();
            newMessageBox.Text = title;
            newMessageBox.Size = new Size(300, 200);
            newMessageBox.StartPosition = FormStartPosition.CenterParent;
            // The handlers are static, so they act on whatever newMessageBox holds when they fire.
            newMessageBox.Paint += new PaintEventHandler(newMessageBox_Paint);
            // Releases the media player with each dialog, so the next PlaySound call creates a
            // player hosted on the new form.
            newMessageBox.FormClosing += new FormClosingEventHandler(newMessageBox_FormClosing);
            //最底层
            newMessageBox.BackColor = Color.White;
            newMessageBox.ShowInTaskbar = false;
            newMessageBox.MaximizeBox = false;
            newMessageBox.MinimizeBox = false;

            CommonClass.SetFormIcon(newMessageBox);
            TableLayoutPanel tlpMain = new TableLayoutPanel();
            tlpMain.RowCount = 2;
            tlpMain.ColumnCount = 0;
            tlpMain.Dock = DockStyle.Fill;
            // Row 0 takes all remaining height for the icon and message, and row 1 is a fixed
            // 50-pixel strip for the buttons. Controls fill the cells in the order they are added,
            // so tlpLabel lands in row 0 and flpButtons in row 1.
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 50));
            tlpMain.BackColor = Color.Transparent;
            tlpMain.Padding = new Padding(2, 10, 2, 2);
            tlpMain.Font = newMessageBox.Font;

            //最底层
            frmMessage = new Label();
            frmMessage.Dock = DockStyle.Fill;
            frmMessage.BackColor = Color.White;
            // Every Show overload replaces this text right after BuildMessageBox returns.
            frmMessage.Text = "hiii";
            frmMessage.Padding = new Padding(0, 12, 0, 0);
            frmMessage.Font = newMessageBox.Font;

            // Frees the handles extracted by the previous call before the arrays are replaced;
            // this is skipped on the first call, while the arrays are still null.
            if (largeIcon != null)
            {
                foreach (IntPtr h in largeIcon) if (h != IntPtr.Zero) DestroyIcon(h);
                foreach (IntPtr h in smallIcon) if (h != IntPtr.Zero) DestroyIcon(h);
            }
            largeIcon = new IntPtr[250];
            smallIcon = new IntPtr[250];
            // Extracts up to 250 icons from index 0 into the fresh arrays. Slots with no icon stay
            // IntPtr.Zero, which the cleanup loop above skips. IconStatements later reads the Stop
            // icon from largeIcon.
            ExtractIconEx("shell32.dll", 0, largeIcon, smallIcon, 250);

            flpButtons = new FlowLayoutPanel();
            // With right-to-left flow, the first button added sits at the right edge, so
            // ButtonStatements adds buttons in the reverse of their left-to-right order.
            flpButtons.FlowDirection = FlowDirection.RightToLeft;
            flpButtons.Padding = new Padding(0, 5, 5, 0);
            flpButtons.Dock = DockStyle.Fill;
            flpButtons.BackColor = Color.FromArgb((byte)240, (byte)240, (byte)240);
            flpButtons.Font = newMessageBox.Font;


            TableLayoutPanel tlpLabel = new TableLayoutPanel();
            tlpLabel.BackColor = Color.White;
            tlpLabel.Dock = DockStyle.Fill;
            tlpLabel.RowCount = 0;
            tlpLabel.Padding = new Padding(4, 5, 4, 4);

            // With an icon there are two columns: a fixed 50-pixel icon column, then the message
            // filling the rest. Only the four- and five-argument Show overloads pass true and set
            // pIcon.Image.
            if (showPIcon)
            {
                pIcon = new PictureBox();
                tlpLabel.ColumnCount = 2;
                tlpLabel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50));
                tlpLabel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                tlpLabel.Controls.Add(pIcon);
            }
            else
            {
                tlpLabel.ColumnCount = 1;
                // Cleared so that a picture box from an earlier dialog is not kept; the message
                // then takes the single full-width column.
                pIcon = null;
                tlpLabel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                tlpLabel.Controls.Add(pIcon);
            }
            tlpLabel.Controls.Add(frmMessage);
                               

            tlpLabel.Font = newMessageBox.Font;
            tlpMain.Controls.Add(tlpLabel);
            tlpMain.Controls.Add(flpButtons);

            newMessageBox.Controls.Add(tlpMain);


        }
        #endregion
        private static void newMessageBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            axWindowsMediaPlayer1Dispose();
        }
        #region 创建MessageBox相应方法供外部调用

        /// <summary>
        /// Empty title, no icon, no sound and a single OK button; it returns OK when that button is
        /// clicked.
        /// </summary>
        public static DialogResult Show(string message)
        {
            BuildMessageBox("", false);
            frmMessage.Text = message;
            ShowOKButton();
            newMessageBox.ShowDialog();
            return DTSReturnButton;
        }

        public static DialogResult Show(string Message, string Title)
        {
            BuildMessageBox(Title, false);
            frmMessage.Text = Message;
            ShowOKButton();
            newMessageBox.ShowDialog();
            return DTSReturnButton;
        }

        public static DialogResult Show(string Message, string Title, MessageBoxButtons mButtons)
        {
            BuildMessageBox(Title, false);

            frmMessage.Text = Message;

            ButtonStatements(mButtons);

            newMessageBox.ShowDialog();
            return DTSReturnButton;
        }

        /// <summary>
        /// Builds with the icon column and runs IconStatements with Default, so only the system
        /// beep can play. The chosen icon is scaled to 38 by 38 pixels to sit inside the 50-pixel
        /// column. An icon value that IconStatements does not map, such as None, leaves frmIcon
        /// null and the picture box empty.
        /// </summary>
        public static DialogResult Show(string Message, string Title, MessageBoxButtons mButtons, MessageBoxIcon mIcon)
        {
            BuildMessageBox(Title, true);

            frmMessage.Text = Message;

            ButtonStatements(mButtons);

            IconStatements(mIcon, MessageBoxEvent.Default);

            if (frmIcon != null)
            {
                Image img = new Bitmap(frmIcon.ToBitmap(), 38, 38);
                pIcon.Image = img;
            }
            newMessageBox.ShowDialog();
            return DTSReturnButton;
        }

        /// <summary>
        /// Here the event selects a configured sound; when that sound is handed to the player, or
        /// sound is switched off in the configuration, the system beep is suppressed.
        /// </summary>
        public static DialogResult Show(string Message, string Title, MessageBoxButtons mButtons, MessageBoxIcon mIcon, MessageBoxEvent messageBoxEvent)
        {
            BuildMessageBox(Title, true);

            frmMessage.Text = Message;

            ButtonStatements(mButtons);

            IconStatements(mIcon, messageBoxEvent);

            if (frmIcon != null)
            {
                Image img = new Bitmap(frmIcon.ToBitmap(), 38, 38);
                pIcon.Image = img;
            }
            newMessageBox.ShowDialog();
            return DTSReturnButton;
        }

        #endregion
         
        #region 响应Button单击事件
        /// <summary>
        /// Each handler records its result before closing, so the value is already set when
        /// ShowDialog returns in the Show overload. Close also raises FormClosing, which releases
        /// the media player.
        /// </summary>
        private static void btnOK_Click(object sender, EventArgs e)
        {
            DTSReturnButton = DialogResult.OK;
            newMessageBox.Close();
            newMessageBox.Dispose();
        }

        private static void btnAbort_Click(object sender, EventArgs e)
        {
            DTSReturnButton = DialogResult.Abort;
            newMessageBox.Close();
            newMessageBox.Dispose();
        }

        private static void btnRetry_Click(object sender, EventArgs e)
        {
            DTSReturnButton = DialogResult.Retry;
            newMessageBox.Close();
            newMessageBox.Dispose();
        }

        private static void btnIgnore_Click(object sender, EventArgs e)
        {
            DTSReturnButton = DialogResult.Ignore;
            newMessageBox.Close();
            newMessageBox.Dispose();
        }

        private static void btnCancel_Click(object sender, EventArgs e)
        {
            DTSReturnButton = DialogResult.Cancel;
            newMessageBox.Close();
            newMessageBox.Dispose();
        }

        private static void btnYes_Click(object sender, EventArgs e)
        {
            DTSReturnButton = DialogResult.Yes;
            newMessageBox.Close();
            newMessageBox.Dispose();
        }

        private static void btnNo_Click(object sender, EventArgs e)
        {
            DTSReturnButton = DialogResult.No;
            newMessageBox.Close();
            newMessageBox.Dispose();
        }
        #endregion
        #region 显示Button代码
        /// <summary>
        /// Each Show*Button method creates an 88 by 30 button wired to its matching click handler
        /// and appends it to the current flpButtons; calling one twice adds a second button.
        /// </summary>
        private static void ShowOKButton()
        {
            btnOK = new Button();
            btnOK.Text = "确定";
            btnOK.Size = new Size(88, 30);
            btnOK.Click += new EventHandler(btnOK_Click);
            btnOK.UseVisualStyleBackColor = true;
            flpButtons.Controls.Add(btnOK);
        }

        private static void ShowAbortButton()
        {
            btnAbort = new Button();
            btnAbort.Text = "中止";
            btnAbort.Size = new Size(88, 30);
            btnAbort.Click += new EventHandler(btnAbort_Click);
            btnAbort.UseVisualStyleBackColor = true;
            flpButtons.Controls.Add(btnAbort);
        }

        private static void ShowRetryButton()
        {
            btnRetry = new Button();
            btnRetry.Text = "重试";
            btnRetry.Size = new Size(88, 30);
            btnRetry.Click += new EventHandler(btnRetry_Click);
            btnRetry.UseVisualStyleBackColor = true;
            flpButtons.Controls.Add(btnRetry);
        }

        private static void ShowIgnoreButton()
        {
            btnIgnore = new Button();
            btnIgnore.Text = "忽略";
            btnIgnore.Size = new Size(88, 30);
            btnIgnore.Click += new EventHandler(btnIgnore_Click);
            btnIgnore.UseVisualStyleBackColor = true;
            flpButtons.Controls.Add(btnIgnore);
        }

        private static void ShowCancelButton()
        {
            btnCancel = new Button();
            btnCancel.Text = "取消";
            btnCancel.Size = new Size(88, 30);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            btnCancel.UseVisualStyleBackColor = true;
            flpButtons.Controls.Add(btnCancel);
        }

        private static void ShowYesButton()
        {
            btnYes = new Button();
            btnYes.Text = "是";
            btnYes.Size = new Size(88, 30);
            btnYes.Click += new EventHandler(btnYes_Click);
            btnYes.UseVisualStyleBackColor = true;
            flpButtons.Controls.Add(btnYes);
        }

        private static void ShowNoButton()
        {
            btnNo = new Button();
            btnNo.Text = "否";
            btnNo.Size = new Size(88, 30);
            btnNo.Click += new EventHandler(btnNo_Click);
            btnNo.UseVisualStyleBackColor = true;
            flpButtons.Controls.Add(btnNo);
        }
        #endregion
        /// <summary>
        /// 根据参数显示相应按钮
        /// </summary>
        /// <param name="mButtons"></param>
        private static void ButtonStatements(MessageBoxButtons mButtons)
        {
            // Buttons are added right to left. For example, YesNoCancel adds Cancel, No, Yes in
            // that order, which shows Yes, No, Cancel from left to right.
            if (mButtons == MessageBoxButtons.AbortRetryIgnore)
            {
                ShowIgnoreButton();
                ShowRetryButton();
                ShowAbortButton();
            }
            if (mButtons == MessageBoxButtons.OK)
            {
                ShowOKButton();
            }
            if (mButtons == MessageBoxButtons.OKCancel)
            {
                ShowCancelButton();
                ShowOKButton();
            }
            if (mButtons == MessageBoxButtons.RetryCancel)
            {
                ShowCancelButton();
                ShowRetryButton();
            }
            if (mButtons == MessageBoxButtons.YesNo)
            {
                ShowNoButton();
                ShowYesButton();
            }
            if (mButtons == MessageBoxButtons.YesNoCancel)
            {
                ShowCancelButton();
                ShowNoButton();
                ShowYesButton();
            }
        }

        /// <summary>
        /// 根据参数选择图标
        /// </summary>
        /// <param name="mIcon"></param>
        private static void IconStatements(MessageBoxIcon mIcon, MessageBoxEvent messageBoxEvent)
        {
            // This call has to come after BuildMessageBox because PlaySound hosts the player on
            // newMessageBox; its result decides whether the system beep is still needed.
            bool playMsg = PlaySound(messageBoxEvent);
            // Cleared so that an icon from a previous dialog is not reused when mIcon matches no
            // branch below.
            frmIcon = null;

            if (mIcon == MessageBoxIcon.Error)
            {
                if (messageBoxEvent == MessageBoxEvent.Default || !playMsg) //如果配置文件有值播放此消息默认 否则直接系统提示
                {
                    MessageBeep(MB_ICONERROR);
                }
                frmIcon = SystemIcons.Error;
            }
            if (mIcon == MessageBoxIcon.Information)
            {
                if (messageBoxEvent == MessageBoxEvent.Default || !playMsg)
                {
                    MessageBeep(MB_ICONINFORMATION);
                }
                frmIcon = SystemIcons.Information;
            }
            if (mIcon == MessageBoxIcon.Question)
            {
                if (messageBoxEvent == MessageBoxEvent.Default || !playMsg)
                {
                    MessageBeep(MB_ICONQUESTION);
                }
                frmIcon = SystemIcons.Question;
            }
            // MessageBoxIcon.Error, Hand and Stop share one value, so both the Error branch and
            // this branch run for any of them, and the icon taken from shell32 here is the one
            // kept. Likewise, Asterisk maps to Information and Exclamation maps to Warning.
            if (mIcon == MessageBoxIcon.Stop)
            {
                if (messageBoxEvent == MessageBoxEvent.Default || !playMsg)
                {
                    MessageBeep(MB_ICONHAND);
                }
                // Wraps a handle from the array extracted in BuildMessageBox; that handle is
                // destroyed by the next BuildMessageBox call.
                frmIcon = System.Drawing.Icon.FromHandle(largeIcon[27]);
            }
            if (mIcon == MessageBoxIcon.Warning)
            {
                if (messageBoxEvent == MessageBoxEvent.Default || !playMsg)
                {
                    MessageBeep(MB_ICONEXCLAMATION);
                }
                frmIcon = SystemIcons.Warning;
            }

        }

        #region 绘制MessageBox边框
        /// <summary>
        /// On every repaint, draws a one-pixel border in a fixed colour over a rectangle the size
        /// of the form's outer dimensions.
        /// </summary>
        private static void newMessageBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, newMessageBox.Width, newMessageBox.Height);
            Pen pen = new System.Drawing.Pen(Color.FromArgb(63, 119, 143), 1);
            g.DrawRectangle(pen, rect);
        }
        #endregion

        #region WMPlay调用
         
        /// <summary>
        /// Returns true when the caller should not beep: either the configuration switches sound
        /// off, or a configured file was handed to the player. It returns false, which leads to a
        /// system beep, for the Default event, a missing config file, no Event entry for the
        /// event's ID, a missing sound file, or any exception while reading.
        /// </summary>
        private static bool PlaySound(MessageBoxEvent messageBoxEvent)
        {
            if (messageBoxEvent != MessageBoxEvent.Default) //Default 不是去找配置文件
            {
                // The configuration file is sound\SoundConfig.xml under the application's start-up
                // folder.
                string xmlPath = Application.StartupPath + "\\sound\\SoundConfig.xml";
                XmlDocument configXml = new XmlDocument();
                if (File.Exists(xmlPath))
                {
                    try
                    {
                        CommonClass.GetDataFromXML(configXml, xmlPath);

                        XmlNode node1 = configXml.SelectSingleNode(@"Sound/SoundManager");
                        if (null != node1 && node1.InnerText.Trim() == "0")
                        {
                            return true; //配置文件设置为关闭声音
                        }

                        // Selects the Event element whose EventID child equals the enum's integer
                        // value; for example, CommitStrategyFailed selects EventID 53, and aliases
                        // such as ServerDisconnected match ConnectionClosed's ID 1.
                        XmlNode node = configXml.SelectSingleNode(string.Format(@"Sound/SoundConfig/Event[EventID='{0}']", (int)messageBoxEvent));
                        if (null == node)//没有找到对应配置 退出
                        {
                            return false;
                        }

                        // The indexer returns the first FilePath child element. If an entry has
                        // none, reading InnerText throws, and the catch below turns that into a
                        // false result.
                        if (!File.Exists(node["FilePath"].InnerText.Trim())) //找不到播放文件
                        {
                            return false;
                        }
                        if (null == axWindowsMediaPlayer1)
                        {
                            // Created hidden and added to the current dialog's controls between
                            // BeginInit and EndInit, before its URL is set.
                            axWindowsMediaPlayer1 = new AxWindowsMediaPlayer();
                            axWindowsMediaPlayer1.Visible = false;
                            ((System.ComponentModel.ISupportInitialize)(axWindowsMediaPlayer1)).BeginInit();
                            newMessageBox.Controls.Add(axWindowsMediaPlayer1);
                            ((System.ComponentModel.ISupportInitialize)(axWindowsMediaPlayer1)).EndInit();
                        }
                        // Assigning URL loads the file, and playback follows the player's default
                        // autoStart setting, which is left unchanged.
                        axWindowsMediaPlayer1.URL = node["FilePath"].InnerText.Trim();
                        return true; ;

                    }
                    catch (Exception)
                    { }
                }
            }
            return false;
        }

        /// <summary>
        /// Acts only on a live player, then nulls the field so PlaySound creates a new one next
        /// time; when no sound was played it does nothing.
        /// </summary>
        private static void axWindowsMediaPlayer1Dispose()
        {
            if (null != axWindowsMediaPlayer1 && !axWindowsMediaPlayer1.IsDisposed)
            {
                axWindowsMediaPlayer1.Dispose();
                axWindowsMediaPlayer1 = null;
            }
        }
        #endregion

        /// <summary>
        /// 系统事件
        /// </summary>
        public enum MessageBoxEvent
        {
            Default = 0,            //系统默认音效
            ConnectionClosed = 1,   //连接断开
            ConnectionNormal = 2,    //连接正常

            /// <summary>
            /// These numbers are looked up directly as EventID values in SoundConfig.xml, so
            /// renumbering an entry changes which configured sound it plays.
            /// </summary>
            CheckStrategySuccess = 50 ,//策略检查成功
            CheckStrategyFailed = 51,//策略检查失败
            CommitStrategySuccess = 52,//策略提交成功
            CommitStrategyFailed = 53,//策略提交失败
            PublishStrategySuccess = 54,//策略发布成功
            PublicStrategyFailed = 55,//策略发布失败
            CancelPublishStrategySuccess = 56,//策略取消发布成功
            CancelPublishStrategyFailed = 57,//策略取消发布失败

            CheckFunctionSuccess = 58,//条件单检查成功
            CheckFunctionFailed = 59,//条件单检查失败
            CommitFunctionSuccess = 60,//条件单提交成功
            CommitFunctionFailed = 61,//条件单提交失败
            PublishFunctionSuccess = 62,//条件单发布成功
            PublishFunctionFailed = 63,//条件单发布失败

            // The log-in dialogs' names for the connection-lost sound.
            ServerDisconnected = ConnectionClosed,
            CloseApplication = ConnectionClosed,
            delegate1 = ConnectionClosed,
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when disposing is true; the base form then
            // releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DTSMessageBox
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ClientSize = new System.Drawing.Size(309, 126);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DTSMessageBox";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "DTSMessageBox";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
