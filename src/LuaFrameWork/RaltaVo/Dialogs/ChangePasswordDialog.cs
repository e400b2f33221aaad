/*
 * Changes a user's password on the server and, when token certification applies, re-keys the
 * attached hardware token to match. buttonOK_Click validates the trimmed inputs and changes the
 * server password through m_webService. For token users it then checks that the token is present,
 * reads a 3-byte user ID from it, derives a key from the new password with MD5_HMAC and writes it
 * with et_SetKey; a token failure after the server change sends the reverse change to restore the
 * old password. When the token is missing, FindET99Token polls for it on a background thread and
 * stores the reopened handle in m_ET99Handle for the next attempt. Typing a new password rescores
 * its strength for a label and a coloured square, and the KeyDown handlers block typing past 32
 * characters.
 */
using System;
using StrategyMonitor.Server;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using LuaFrameWork;
using log4net;
using VELRITOR;

namespace RaltaVo.Dialogs
{
    /// <summary>
    /// 修改密码对话框
    /// </summary>
    public class ChangePasswordDialog : BaseParentForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox textBoxUserID;
        private TextBox textBoxOldPwd;
        private TextBox textBoxNewPwd1;
        private TextBox textBoxNewPwd2;
        private Button buttonOK;
        private Label labelpwdState;
        private Label label5;
        /// <summary>
        /// Service used for every server password change, including the reverse calls that restore
        /// the old password; the two-argument constructor replaces the shared instance.
        /// </summary>
        private LuaFrameWork.WebServicesInterface4SM.WebServices4SLSM m_webService;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed on an explicit Dispose, not when the finalizer runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxUserID = new System.Windows.Forms.TextBox();
            this.textBoxOldPwd = new System.Windows.Forms.TextBox();
            this.textBoxNewPwd1 = new System.Windows.Forms.TextBox();
            this.textBoxNewPwd2 = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelpwdState = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "用户号";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(28, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "新密码";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 101);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "确认新密码";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(28, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "旧密码";
            // 
            // textBoxUserID
            // 
            this.textBoxUserID.Enabled = false;
            this.textBoxUserID.Location = new System.Drawing.Point(88, 15);
            this.textBoxUserID.Name = "textBoxUserID";
            this.textBoxUserID.Size = new System.Drawing.Size(153, 21);
            this.textBoxUserID.TabIndex = 4;
            // 
            // textBoxOldPwd
            // 
            this.textBoxOldPwd.Location = new System.Drawing.Point(88, 43);
            this.textBoxOldPwd.Name = "textBoxOldPwd";
            this.textBoxOldPwd.PasswordChar = '*';
            this.textBoxOldPwd.Size = new System.Drawing.Size(153, 21);
            this.textBoxOldPwd.TabIndex = 5;
            this.textBoxOldPwd.UseSystemPasswordChar = true;
            this.textBoxOldPwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxOldPwd_KeyDown);
            // 
            // textBoxNewPwd1
            // 
            this.textBoxNewPwd1.Location = new System.Drawing.Point(88, 71);
            this.textBoxNewPwd1.Name = "textBoxNewPwd1";
            this.textBoxNewPwd1.PasswordChar = '*';
            this.textBoxNewPwd1.Size = new System.Drawing.Size(153, 21);
            this.textBoxNewPwd1.TabIndex = 6;
            this.textBoxNewPwd1.UseSystemPasswordChar = true;
            this.textBoxNewPwd1.TextChanged += new System.EventHandler(this.textBoxNewPwd1_TextChanged);
            this.textBoxNewPwd1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxNewPwd1_KeyDown);
            // 
            // textBoxNewPwd2
            // 
            this.textBoxNewPwd2.Location = new System.Drawing.Point(88, 98);
            this.textBoxNewPwd2.Name = "textBoxNewPwd2";
            this.textBoxNewPwd2.PasswordChar = '*';
            this.textBoxNewPwd2.ShortcutsEnabled = false;
            this.textBoxNewPwd2.Size = new System.Drawing.Size(153, 21);
            this.textBoxNewPwd2.TabIndex = 7;
            this.textBoxNewPwd2.UseSystemPasswordChar = true;
            this.textBoxNewPwd2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxNewPwd2_KeyDown);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(99, 157);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 22);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelpwdState
            // 
            this.labelpwdState.AutoSize = true;
            this.labelpwdState.Location = new System.Drawing.Point(113, 134);
            this.labelpwdState.Name = "labelpwdState";
            this.labelpwdState.Size = new System.Drawing.Size(0, 12);
            this.labelpwdState.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 131);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "密码强度";
            // 
            // ChangePwdDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(265, 191);
            this.ControlBox = false;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxNewPwd2);
            this.Controls.Add(this.textBoxNewPwd1);
            this.Controls.Add(this.textBoxOldPwd);
            this.Controls.Add(this.textBoxUserID);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.labelpwdState);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePwdDialog";
            this.Text = "修改密码";
            this.Load += new System.EventHandler(this.ChangePwdDialog_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChangePwdDialog_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Logger named after this class; records failed changes, failed restores and the closing
        /// of the form.
        /// </summary>
        readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Account whose password is changed; it is also the value the 3 bytes read from the token
        /// must decode to.
        /// </summary>
        private string m_userID = "";

        /// <summary>
        /// Token handle used by et_Read and et_SetKey; it stays Zero unless the three-argument
        /// constructor sets it or FindET99Token reopens the token.
        /// </summary>
        private IntPtr m_ET99Handle = IntPtr.Zero;
        /// <summary>
        /// ASCII-encoded and passed to et_FindToken and et_OpenToken to select the token.
        /// </summary>
        private string m_ET99PID = "ffc5eb78";
        /// <summary>
        /// Sent to et_Verify after FindET99Token reopens the token.
        /// </summary>
        private string m_ET99UserPIN = "<ET99_USER_PIN>";
        /// <summary>
        /// Key slot on the token; it selects both the 3-byte read address and the slot written by
        /// et_SetKey.
        /// </summary>
        private int m_ET99KeyID = 1;

        public ChangePasswordDialog(string dtsUserID)
        {
            // Controls must exist before textBoxUserID is filled in.
            InitializeComponent();
            m_webService = WebServiceHelper.GetInstance();
            m_userID = dtsUserID;
            textBoxUserID.Text = dtsUserID;
        }

        /// <summary>
        /// Changes the password through the given web service instead of the shared one.
        /// </summary>
        public ChangePasswordDialog(string dtsUserID, LuaFrameWork.WebServicesInterface4SM.WebServices4SLSM webService)
            : this(dtsUserID)
        {
            // Runs after the chained constructor, so it overwrites the shared instance that
            // constructor assigned.
            m_webService = webService;
        }

        /// <summary>
        /// For token users: supplies an already opened handle and the key slot; it repeats the
        /// basic setup rather than chaining.
        /// </summary>
        public ChangePasswordDialog(string dtsUserID, IntPtr et99Handle, int keyID)
        {
            InitializeComponent();
            m_webService = WebServiceHelper.GetInstance();
            m_userID = dtsUserID;
            textBoxUserID.Text = dtsUserID;
            m_ET99Handle = et99Handle;
            m_ET99KeyID = keyID;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Stays true from a successful server change until the final commit, so the catch
            // block knows it must send the reverse change.
            bool serverChanged = false;
            string oldPWD = "";
            string newPWD = "";
            try
            {
                // Checks run in order on trimmed text, and each one returns before any server
                // call; only the new-password failures clear both new boxes.
                if (textBoxOldPwd.Text.Trim() == "")
                {
                    MessageBox.Show("密码输入框不可为空!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (textBoxNewPwd1.Text.Trim() == "" || textBoxNewPwd2.Text.Trim() == "")
                {
                    MessageBox.Show("密码不可为空!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    textBoxNewPwd1.Text = "";
                    textBoxNewPwd2.Text = "";
                    textBoxNewPwd1.Focus();
                    return;
                }

                if (textBoxNewPwd1.Text.Trim() != textBoxNewPwd2.Text.Trim())
                {
                    MessageBox.Show("请确保密码一致!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    textBoxNewPwd1.Text = "";
                    textBoxNewPwd2.Text = "";
                    textBoxNewPwd1.Focus();
                    return;
                }

                // Comparison uses trimmed text, so "abc" and " abc " count as the same password.
                if (textBoxOldPwd.Text.Trim() == textBoxNewPwd1.Text.Trim())
                {
                    MessageBox.Show("新密码和旧密码一致，请重新设置新密码！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    textBoxNewPwd1.Text = "";
                    textBoxNewPwd2.Text = "";
                    textBoxNewPwd1.Focus();
                    return;
                }

                oldPWD = textBoxOldPwd.Text.Trim();
                newPWD = textBoxNewPwd1.Text.Trim();

                // Token steps apply only when token certification is on and OwnerType is neither
                // "4" nor "5"; everyone else gets the server change alone.
                if (CallBackClass.USBKeyCertify && CallBackClass.OwnerType != "4" && CallBackClass.OwnerType != "5")
                {
                    //检查密码修改过程期间U盾是否被拔出
                    byte[] ET99ID = System.Text.Encoding.ASCII.GetBytes(m_ET99PID);
                    int count = 0;
                    UInt32 ret = ET99API.et_FindToken(ET99ID, out count);
                    if (ret == 0)//查看U盾是否还存在
                    {
                        // A found token only produces this reminder, after which the code carries
                        // on to the server change.
                        MessageBox.Show("修改密码期间不能拔出U盾！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("U盾已被拔出，不能修改密码，请插入U盾！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Token absent: polling starts in the background and this attempt ends
                        // before the server is touched.
                        Thread th = new Thread(FindET99Token);
                        th.IsBackground = true;
                        th.Start();
                        return;
                    }
                }

                //修改服务器端密码
                bool isOK = m_webService.ChangePassword(m_userID, oldPWD, newPWD);
                // A false result leaves both passwords unchanged, so nothing needs restoring.
                if (isOK == true)
                {
                    serverChanged = true;
                    if (CallBackClass.USBKeyCertify && CallBackClass.OwnerType != "4" && CallBackClass.OwnerType != "5")
                    {
                        //盾密码重置期间，检测U盾是否被拔出
                        byte[] ET99ID = System.Text.Encoding.ASCII.GetBytes(m_ET99PID);
                        int count = 0;
                        // The token is checked again because it may have been removed while the
                        // server call was running.
                        UInt32 ret = ET99API.et_FindToken(ET99ID, out count);
                        if (ret != 0)//U盾被拔出
                        {
                            //回退服务器端密码
                            m_webService.ChangePassword(m_userID, newPWD, oldPWD);
                            MessageBox.Show("修改密码期间U盾被拔出，密码修改失败，请插入U盾重新修改密码！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Thread th = new Thread(FindET99Token);
                            th.IsBackground = true;
                            th.Start();
                            return;
                        }

                        //更改U盾密码
                        byte[] bset = new Byte[3];
                        // Each key slot owns 3 bytes: KeyID 1 reads address 1, KeyID 2 reads
                        // address 4, KeyID 3 reads address 7.
                        byte addr = (byte)(1 + (m_ET99KeyID - 1) * 3);// 1地址直接存
                        ret = ET99API.et_Read(m_ET99Handle, addr, 3, bset);
                        if (ret != 0)
                        {
                            //回退服务器端密码
                            m_webService.ChangePassword(m_userID, newPWD, oldPWD);
                            MessageBox.Show(this, "请检查是否插好U盾！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        string UserID = System.Text.Encoding.ASCII.GetString(bset);
                        // The 3 bytes are decoded as ASCII and must equal m_userID exactly, so a
                        // token issued for another account is refused after the server change is
                        // undone.
                        if (UserID != m_userID)
                        {
                            //回退服务器端密码
                            m_webService.ChangePassword(m_userID, newPWD, oldPWD);
                            MessageBox.Show(this, string.Format("当前插入的U盾不是账号：{0}的，请插入{1}的U盾！", m_userID, m_userID), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }              

                        string NewasciiStr = newPWD;
                        byte[] Newmbyte = new byte[NewasciiStr.Length];
                        Newmbyte = System.Text.Encoding.ASCII.GetBytes(NewasciiStr);
                        // 51-byte HMAC key buffer passed together with its length NewKeylen; the
                        // 32-byte result in NewoutKey is what gets written to the token.
                        byte[] Newkey = new byte[51];

                        // This throws OverflowException for a password longer than 255 characters.
                        // The typing limit of 32 does not stop pasted text, and the exception is
                        // caught below, which restores the old server password and reports the failure.
                        byte Newplen = byte.Parse(NewasciiStr.Length.ToString());//变成16进制
                        byte NewKeylen = 51;

                        byte[] NewoutKey = new byte[32];
                        byte[] NewmacKey = new byte[16];
                        ET99API.MD5_HMAC(Newkey, NewKeylen, Newmbyte, Newplen, NewoutKey, NewmacKey);
                        // Writes the derived key into slot m_ET99KeyID on the handle that was read
                        // above.
                        ret = ET99API.et_SetKey(m_ET99Handle, m_ET99KeyID, NewoutKey);
                        if (ret != 0)
                        {
                            //回退服务器端密码
                            m_webService.ChangePassword(m_userID, newPWD, oldPWD);
                            MessageBox.Show("密码修改失败，请重新插入U盾再修改密码！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Thread th = new Thread(FindET99Token);
                            th.IsBackground = true;
                            th.Start();
                            return;
                        }
                    } 
                    // Cleared before the success message, so an exception from here on no longer
                    // sends the reverse change.
                    serverChanged = false;
                    MessageBox.Show("密码修改成功！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    MessageBox.Show("密码修改失败！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                log.Error("change password failed", ex);
                // Only an exception raised after the server accepted the change needs the reverse
                // change; a failed restore is logged but not shown.
                if (serverChanged)
                {
                    //回退服务器端密码
                    try
                    {
                        m_webService.ChangePassword(m_userID, newPWD, oldPWD);
                    }
                    catch (Exception rollbackEx)
                    {
                        log.Error("restore server password failed", rollbackEx);
                    }
                }
                MessageBox.Show("密码修改失败！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Set while a search is running, so the failure paths in buttonOK_Click can start threads
        /// repeatedly without two searches polling at once; volatile because it is read and written
        /// from background threads.
        /// </summary>
        private volatile bool m_IsFindingET99 = false;
        /// <summary>
        /// Runs on a background thread. If the first lookup already finds the token, the loop is
        /// skipped and nothing is reopened. Otherwise it polls every 2 seconds until the token is
        /// found, opened and verified with the PIN, then stores the new handle in m_ET99Handle for
        /// the next click on OK.
        /// </summary>
        private void FindET99Token()
        {
            if (m_IsFindingET99)
            {
                return;
            }
            try
            {
                m_IsFindingET99 = true;

                //加密锁初始化
                byte[] ET99ID = System.Text.Encoding.ASCII.GetBytes(m_ET99PID);

                int count = 0;
                UInt32 ret = ET99API.et_FindToken(ET99ID, out count);
                while (ret != 0)//未找到
                {
                    ret = ET99API.et_FindToken(ET99ID, out count);
                    if (ret == 0)
                    {
                        IntPtr handle = IntPtr.Zero;
                        ret = ET99API.et_OpenToken(ref handle, ET99ID, 1);
                        if (ret == 0)
                        {
                            // The handle is stored before the PIN check, so a failed verify still
                            // leaves it in m_ET99Handle while polling goes on.
                            m_ET99Handle = handle;
                            byte[] ET99Pwd = System.Text.Encoding.ASCII.GetBytes(m_ET99UserPIN);
                            ret = ET99API.et_Verify(handle, 0, ET99Pwd);
                            if (ret == 0)
                            {
                                //加密锁初始化成功
                                return;
                            }
                        }
                    }
                    Thread.Sleep(2000);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Reset on every exit, including swallowed exceptions, so a later failure can
                // start a new search.
                m_IsFindingET99 = false;
            }
        }

        private void ChangePwdDialog_Load(object sender, EventArgs e)
        {
            textBoxUserID.Text = m_userID;

            //界面居中
            Rectangle rect = SystemInformation.VirtualScreen;
            // The form is placed from fixed offsets rather than its own size; on a 1920x1080
            // virtual screen it lands at (760, 390).
            int iVirtualX = rect.Width / 2 - 200;
            int iVirtualY = rect.Height / 2 - 150;
            this.Location = new Point(iVirtualX, iVirtualY);
        }

        /// <summary>
        /// Returns 5 for fewer than 5 characters; otherwise it adds 5 for each class present:
        /// lowercase, uppercase, digit and listed symbol. "abc12XY" scores 15, "aB3!x" scores 20,
        /// and 5 or more spaces score 0.
        /// </summary>
        private int GetScore(string passwd)
        {
            int score = 0;
            if (passwd.Length < 5)
            {
                score = 5;
                return score;
            }
            System.Text.RegularExpressions.Regex re;
            re = new System.Text.RegularExpressions.Regex("[a-z]");
            if (re.IsMatch(passwd))
                score += 5;

            re = new System.Text.RegularExpressions.Regex("[A-Z]");
            if (re.IsMatch(passwd))
                score += 5;

            re = new System.Text.RegularExpressions.Regex(@"\d+");
            if (re.IsMatch(passwd))
                score += 5;

            re = new System.Text.RegularExpressions.Regex(@"[!,@#$%^&*?_~]");
            if (re.IsMatch(passwd))
                score += 5;
            return score;
        }
        int pwdscore;
        private void textBoxNewPwd1_TextChanged(object sender, EventArgs e)
        {
            // GetScore("") returns 5, so the empty case is forced to 0 to show no rating.
            pwdscore = GetScore(textBoxNewPwd1.Text);
            if (textBoxNewPwd1.Text == "")
            {
                pwdscore = 0;
            }
            // Scores map to labels as 0 none, 5 弱, 10 中等, 15 强, and 20 最好, which matches the
            // colours chosen in DrowPwdState.
            if (pwdscore == 0)
            {
                pwdscore = 0;
                this.labelpwdState.Text = "";
            }
            else if (pwdscore == 5)
            {
                this.labelpwdState.Text = "弱";
            }
            else if (pwdscore == 10)
            {
                this.labelpwdState.Text = "中等";
            }
            else if (pwdscore == 15)
            {
                this.labelpwdState.Text = "强";
            }
            else
            {
                this.labelpwdState.Text = "最好";
            }
            // Repaints the whole form so that OnPaint redraws the strength square for the new
            // score.
            Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            //填充强度进度条
            DrowPwdState(e.Graphics);
        }

        /// <summary>
        /// Draws a 20x20 square at (88,130), just left of labelpwdState: an outline for score 0,
        /// otherwise filled red, orange, blue or green for 5, 10, 15 and 20.
        /// </summary>
        private void DrowPwdState(System.Drawing.Graphics g)
        {
            Brush brush = null;
            Rectangle rectangle = new Rectangle(new System.Drawing.Point(88, 130), new Size(20, 20));
            if (pwdscore == 0)
            {
                Pen pen = new Pen(Brushes.Black);
                g.DrawRectangle(pen, rectangle);
            }
            else if (pwdscore == 5)
            {
                brush = System.Drawing.Brushes.Red;
                g.FillRectangle(brush, rectangle);
            }
            else if (pwdscore == 10)
            {
                brush = System.Drawing.Brushes.Orange;
                g.FillRectangle(brush, rectangle);
            }
            else if (pwdscore == 15)
            {
                brush = System.Drawing.Brushes.Blue;
                g.FillRectangle(brush, rectangle);
            }
            else
            {
                brush = System.Drawing.Brushes.Green;
                g.FillRectangle(brush, rectangle);
            }
        }

        private void SendChangePassWordMessage(string newPwd, string oldPwd)
        {
            // Passes a named message and this form to the CallLoginSSDllHelper singleton.
            LuaFrameWork.SystemFile.CallLoginSSDllHelper.GetInstance().CallLoginSSHelperSendMsg("SendChangePassWordMessage", this);
        }

        private void ChangePwdDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");
        }

        private void textBoxOldPwd_KeyDown(object sender, KeyEventArgs e)
        {
            // Each password box calls CheckPassword only once it already holds 32 characters, so
            // the 33rd keystroke is the first one examined.
            if (textBoxOldPwd.TextLength > 31)
            {
                CheckPassword(e);
            }
        }

        /// <summary>
        /// Navigation, editing and modifier keys still pass at the limit; any other key is
        /// suppressed and a warning is queued.
        /// </summary>
        private void CheckPassword(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Back:
                case Keys.Tab:
                case Keys.Return:
                case Keys.ShiftKey:
                case Keys.ControlKey:
                case Keys.Capital:
                case Keys.Escape:
                case Keys.Prior:
                case Keys.Next:
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                case Keys.Insert:
                case Keys.Delete:
                case Keys.LWin:
                case Keys.RWin:
                case Keys.Add:
                case Keys.NumLock:
                case Keys.LShiftKey:
                case Keys.RShiftKey:
                case Keys.Shift:
                case Keys.Control:
                case Keys.Alt:
                    break;
                default:
                    // BeginInvoke shows the box after the KeyDown handler returns, so the key is
                    // suppressed before the modal dialog appears.
                    BeginInvoke(new EventHandler(delegate
                    {
                        MessageBox.Show("密码长度不能超过32位", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }));
                    e.SuppressKeyPress = true;
                    e.Handled = true;
                    break;
            }
        }

        private void textBoxNewPwd1_KeyDown(object sender, KeyEventArgs e)
        {
            // Same 32-character limit as the old-password box.
            if (textBoxNewPwd1.TextLength > 31)
            {
                CheckPassword(e);
            }
        }

        private void textBoxNewPwd2_KeyDown(object sender, KeyEventArgs e)
        {
            // Same limit; this box also has ShortcutsEnabled off, so clipboard shortcuts and its
            // context menu are unavailable.
            if (textBoxNewPwd2.TextLength > 31)
            {
                CheckPassword(e);
            }
        }
    }
}
