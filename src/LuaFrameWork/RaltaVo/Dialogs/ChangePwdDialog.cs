/*
 * Changes the logged-in user's password by one of two paths, chosen by CallBackClass.IsuserLB.
 * Both paths start in buttonOK_Click, which checks the entered fields, reads the user's row and
 * rejects a new password whose encrypted form equals the stored one. When IsuserLB is 1, the
 * change is sent as a state-machine message, and the answer comes back through OnSSEventMessage to
 * ChangePwdResult. That method reports the result and, on success, requests a cache refresh and
 * closes the dialog. Otherwise the old password is checked locally and ChangePwd_Old writes the
 * tables directly. Typing a new password updates a strength label and a colored square drawn in
 * OnPaint.
 */
using StrategyMonitor.Server;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using LuaFrameWork;
using DataAccess.Data;
using log4net;
using LuaFrameWork.SystemFile;

namespace RaltaVo.Dialogs
{
    public partial class ChangePwdDialog : BaseDialog,IEventListener
    {
        private static readonly ILog logService = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The caller fills these before the form loads, and ChangePwdDialog_Load copies both into
        /// the text boxes.
        /// </summary>
        private string m_userID = "";
        private string m_oldPwd = "";

        public string UserID
        {
            get { return m_userID; }
            set { m_userID = value; }
        }

        public string OldPwd
        {
            get { return m_oldPwd; }
            set { m_oldPwd = value; }
        }

        public ChangePwdDialog()
        {
            InitializeComponent();
        }

        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The checks run in order, and each one returns on failure, leaving the dialog open
            // for another try.
            if (this.textBoxOldPwd.Text.Trim() == "")
            {
                MessageBox.Show("密码输入框不可为空!",
                    CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (this.textBoxNewPwd1.Text.Trim() == "" ||
                this.textBoxNewPwd2.Text.Trim() == "")
            {
                MessageBox.Show("密码不可为空!",
                    CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                textBoxNewPwd1.Text = "";
                textBoxNewPwd2.Text = "";
                textBoxNewPwd1.Focus();
                return;
            }

            if (this.textBoxNewPwd1.Text.Trim() != this.textBoxNewPwd2.Text.Trim())
            {
                MessageBox.Show("请确保密码一致!",
                    CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                textBoxNewPwd1.Text = "";
                textBoxNewPwd2.Text = "";
                textBoxNewPwd1.Focus();
                return;
            }


            //校验当前输入密码与历史密码是否相同
            UserTableAccess userTableAccess = new UserTableAccess();
            // The user row is looked up by the ID text box, which is filled from UserID on load.
            string sqlWhere = " UserID = '" + EscapeSql(textBoxUserID.Text.Trim()) + "'";
            DataTable datatable=userTableAccess.QueryTableSyncDBData(CallBackClass.ClientSession, sqlWhere);
            //进行与本人历史密码比对
            string strOld = textBoxOldPwd.Text.Trim();
            string strNew = textBoxNewPwd1.Text.Trim();

            // A new password is rejected only when its encrypted form exactly matches the stored
            // Password. This check runs before the path is chosen, so it applies to both paths.
            if (datatable.Rows.Count > 0 &&  this.textBoxOldPwd.Text.Trim() != "")
            {


                if (CommonClass.EncryptPassward(this.textBoxNewPwd1.Text.Trim()) == datatable.Rows[0]["Password"].ToString().Trim())
                {
                    MessageBox.Show("新密码和旧密码一致，请重新设置新密码！",
                      CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    textBoxNewPwd1.Text = "";
                    textBoxNewPwd2.Text = "";
                    textBoxNewPwd1.Select();
                    return;
                }
            }


            // On this path the old password is not checked locally; the state machine answers with
            // status 1 when it is wrong.
            if (CallBackClass.IsuserLB == 1)//lb拉自研镜像  真实切换服务器
            {
                // The passwords are encrypted only when DTSClientEncryptPassword is "1"; otherwise
                // they are sent as typed, after trimming.
                if (CallBackClass.DTSClientEncryptPassword == "1")
                {
                    strOld = CommonClass.EncryptPassward(strOld);
                    strNew = CommonClass.EncryptPassward(strNew);
                }
                //走状态机广播发送修改密码命令
                SendChangePassWordMessage(strNew, strOld);
                // Returns without closing. The dialog stays open until ChangePwdResult handles the
                // answer.
                return;
            }

            //判断password
            string pwd = CommonClass.EncryptPassward(textBoxOldPwd.Text.Trim());
            // This comparison ignores case, unlike the exact match above. An unknown user gets the
            // same wrong-password message.
            if (datatable.Rows.Count == 0 ||
                datatable.Rows[0]["Password"].ToString().Trim().ToUpper() != pwd.ToUpper())
            {
                MessageBox.Show(this, "密码错误 ！",
                    CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            ChangePwd_Old();
        }

        private void ChangePwd_Old()
        {
            string newPwd = CommonClass.EncryptPassward(this.textBoxNewPwd1.Text.Trim());

            string strSqlCmd = null;
            if (CallBackClass.OwnerPasswordState == 0)
            {
                strSqlCmd = @" update UserTable set Password = '" + EscapeSql(newPwd) + "' where UserID ='" + EscapeSql(CallBackClass.OwnerID) + "'";
            }
            else
            {
                strSqlCmd = @" update UserTable set Password = '" + EscapeSql(newPwd) + "' where UserID ='" + EscapeSql(CallBackClass.OwnerID) + "'";
            }

            //tableacess
            UserTableAccess userTableAccess = new UserTableAccess();
            bool boolResult = false;
            // All three updates use the SSL session with flag "2".
            boolResult = userTableAccess.ModifyTableSyncDBLib(CallBackClass.SSLClientSession, strSqlCmd, "2");//更新UserTable password


            //清除失败数,更新FaildCount
            strSqlCmd = string.Format("update UserStateTable  set FaildCount =0 where UserID ='{0}'",
                EscapeSql(CallBackClass.OwnerID));
            UserStateTableAccess userStateTableAccess = new UserStateTableAccess();
            // The update call sits to the left of &&, so every statement runs even after an
            // earlier failure. boolResult is true only if all three succeed.
            boolResult = userStateTableAccess.ModifyTableSyncDBLib(CallBackClass.SSLClientSession, strSqlCmd, "2") && boolResult;

            //更新PasswordState
            strSqlCmd = string.Format("update UserStateTable  set PasswordState = 1 where UserID ='{0}'",
                EscapeSql(CallBackClass.OwnerID));
            boolResult = userStateTableAccess.ModifyTableSyncDBLib(CallBackClass.SSLClientSession, strSqlCmd, "2") && boolResult;

            if (boolResult)
            {
                // The in-memory password state changes only when every update succeeded. The
                // dialog closes whichever message is shown.
                CallBackClass.OwnerPasswordState = 1;//密码状态修改为 1，强制密码主动重置
                MessageBox.Show("修改密码成功！",
                    CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("修改密码失败！",
                    CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            this.Close();
        }
   

        private void ChangePwdDialog_Load(object sender, EventArgs e)
        {

            this.textBoxUserID.Text = m_userID;
            this.textBoxOldPwd.Text = m_oldPwd;

            //窗口在屏幕上居中显示
            System.Drawing.Rectangle rec = SystemInformation.VirtualScreen;
            // Offsets by 200 and 150 from the centre of the virtual screen, which spans all
            // monitors. A single 1920×1080 screen gives the location (760, 390).
            int X = rec.Width / 2 - 200;
            int Y = rec.Height / 2 - 150;
            this.Location = new Point(X, Y);
        }


        private int GetScore(string passwd)
        {
            String strReg = "[a-z]";
            int iscore = 0;
            // Any password shorter than five characters scores 5, whatever it contains, including
            // the empty string.
            if (passwd.Length < 5)
            {
                iscore = 5;
                return iscore;
            }
            // Each character class found adds 5: lower case, upper case, digit, and one of the
            // listed symbols. For example, "abc12" scores 10 and "Abc1!" scores 20. Five or more
            // characters from none of these classes, such as spaces, score 0.
            Regex reg = new Regex(strReg);
            if (reg.IsMatch(passwd))
                iscore = iscore + 5;
            strReg = "[A-Z]";
            reg = new Regex(strReg);
            if (reg.IsMatch(passwd))
                iscore = iscore + 5;
            strReg = @"\d+";
            reg = new Regex(strReg);
            if (reg.IsMatch(passwd))
                iscore = iscore + 5;
            strReg = @"[!,@#$%^&*?_~]";
            reg = new Regex(strReg);
            if (reg.IsMatch(passwd))
                iscore = iscore + 5;

            return iscore;
        }
        /// <summary>
        /// The last score of the new password, shared by the label update and the painted square.
        /// </summary>
        int pwdscore;
        //密码框内容修改事件处理：用来监测密码强度
        private void textBoxNewPwd1_TextChanged(object sender, EventArgs e)
        {
            pwdscore = GetScore(textBoxNewPwd1.Text);
            if (textBoxNewPwd1.Text == "")
            {
                // Overrides the 5 that GetScore returns for empty text, so an empty box shows no
                // rating.
                pwdscore = 0;
            }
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
            // Repaints the whole form so that OnPaint redraws the square for the new score.
            this.Refresh();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrowPwdState(e.Graphics);
        }
        //重绘事件：单独控制密码强度图块区域
        private void DrowPwdState(Graphics g)
        {
            Brush SolidBrush = null;
            // The square is drawn at a fixed spot on the form's own surface. A score of 0 gives a
            // black outline, 5 red, 10 orange, 15 blue and 20 green.
            Rectangle recPwdState = new Rectangle(new Point(88, 130), new Size(20, 20));
            if (pwdscore == 0)
            {
                Pen p = new Pen(Brushes.Black);
                g.DrawRectangle(p, recPwdState);
                return;
            }
            else if (pwdscore == 5)
            {
                SolidBrush = Brushes.Red;
                g.FillRectangle(SolidBrush, recPwdState);
                return;
            }
            else if (pwdscore == 10)
            {
                SolidBrush = Brushes.Orange;
                g.FillRectangle(SolidBrush, recPwdState);
                return;
            }
            else if (pwdscore == 15)
            {
                SolidBrush = Brushes.Blue;
                g.FillRectangle(SolidBrush, recPwdState);
                return;
            }
            else
            {
                SolidBrush = Brushes.Green;
                g.FillRectangle(SolidBrush, recPwdState);
                return;
            }
        }
        //发起修改密码状态机命令
        private void SendChangePassWordMessage(string newPwd, string oldPwd)
        {
            // Passes the dialog itself to the helper. The answer is expected later as a
            // PWDChangeEvent delivered to OnSSEventMessage.
            CallLoginSSDllHelper.GetInstance().CallLoginSSHelperSendMsg("SendChangePassWordMessage", this);
        }

        /// <summary>
        /// 发起修改user密码成功后状态机命令。
        /// </summary>
        private void SendRefreshCacheDataMsg(string value, string refreshFlag)
        {
            // Only the state-machine path sends a cache refresh.
            if (CallBackClass.IsuserLB != 1)
            {
                return;
            }

            //先判断状态机里面此时有没有RefreshUserCashData事件
            InventoryOrderTableAccess inventoryOrderTableAccess = new InventoryOrderTableAccess();

            string strSqlCmd = string.Format("SELECT COUNT(*) as RecordCount from DTSEventTable where StrategyID ='{0}' and EventID ='RefreshUserCashData'", 
                CallBackClass.Loginss_StrategyID);

            // If the login strategy has no RefreshUserCashData event registered, nothing is sent
            // and only a log line is written.
            int count = inventoryOrderTableAccess.GetTableRowCount(CallBackClass.ClientSession, strSqlCmd);
            if (count == 0)
            {
                logService.Info("logss not has evnet 'RefreshUserCashData'");
                return;
            }

            string[] stArray = new string[] { value, refreshFlag };
            // Sends the user ID and the flag as a two-element array, in that order.
            CallLoginSSDllHelper.GetInstance().CallLoginSSHelperSendMsg("SendRefreshCacheDataMsg", stArray);
        }

        //处理修改密码返回结果
        public void ChangePwdResult(SSMessageContainer ssMsgContainer)
        {
            String strSSMsg;
            

            // Status "0" means success, "1" a wrong old password and "2" a locked user. Any other
            // value shows no message.
            strSSMsg = ssMsgContainer.FieldInfoDic["PWDChangeStatus"].FieldValue.ToString();
            switch (strSSMsg)
            {
                // On success, OwnerPasswordState is set, a cache refresh is requested for the
                // owner and the dialog ends with OK.
                case "0":
                    //成功
                    CallBackClass.OwnerPasswordState = 1;//密码状态修改为 1，强制密码主动重置
                    MessageBox.Show("修改密码成功！",
                     CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    //发送刷新缓存消息到状态机
                    SendRefreshCacheDataMsg(CallBackClass.OwnerID, "0");

                    //成功后需要退出界面并发起重新登陆相关命令
                    this.DialogResult = DialogResult.OK;
                    // DialogResult ends only a ShowDialog: shown modeless (the monitor's), it is closed on its own thread
                    if (!this.Modal)
                        this.BeginInvoke(new MethodInvoker(this.Close));
                    break;
                case "1":
                    MessageBox.Show("原密码错误！",
                           CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case "2":
                    MessageBox.Show("当前用户被锁定！",
                          CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
            }

            // The request's entry is removed from the shared dictionary after every answer,
            // whatever the status. The removal is done under a lock on the dictionary object,
            // which other code locking the same object also respects.
            lock (CallBackClass.EventFieldInfoDic)
            {
                if (CallBackClass.EventFieldInfoDic.ContainsKey(ssMsgContainer.RequestID))
                {
                    CallBackClass.EventFieldInfoDic.Remove(ssMsgContainer.RequestID);
                }
            }
        }

        private void ChangePwdDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            logService.Info("form close");
        }
        #region IEventListener 成员

        /// <summary>
        /// Plain event messages are ignored; only state-machine messages are handled.
        /// </summary>
        public void OnEventMessage(IEventMessage msg)
        {
        }


        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            // Any other state-machine event reaching this listener is ignored.
            if (ssMsgContainer.EventID == "PWDChangeEvent")
            {
                ChangePwdResult(ssMsgContainer);
            }
        }

        #endregion
    }
}
