/*
 * Binds one DTS account to a single inserted ET99 USB key. The click handler checks the form input
 * and asks the web service whether the account exists and is still unbound. It then finds and
 * opens the token, logs in as super user and reads the hardware serial. A dtsuseridusbinfo row
 * keyed by that serial picks the account's slot, and the handler writes the slot count, the
 * account and a password-derived key to the token. It may replace a factory SO PIN with a
 * generated one, stores the PINs in the database, and appends each step to a text file beside the
 * executable.
 */
using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using StrategyStudio.Common;
using StrategyStudio.Properties;


namespace StrategyStudio.Dialogs
{
    public partial class InitET99Form : Form
    {
        /// <summary>
        /// Shared by every method here; each failure path logs before showing its message box.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Product ID searched for only when no token with the factory ID m_ET99DefaultPID is
        /// attached.
        /// </summary>
        private const string m_ET99PID = "ffc5eb78";
        /// <summary>
        /// Seed given to et_GenPID when the token still has the factory product ID; its string
        /// length is passed as the seed length.
        /// </summary>
        private const string m_pucSeed = "123456";
        private const string m_UserPINSeed = "123456";
        /// <summary>
        /// User PIN written to the token by et_ChangeUserPIN and stored as USBUserPIN for the bound
        /// serial.
        /// </summary>
        private const string m_UserPIN = "USER_PIN_PLACEHOLDER";
        /// <summary>
        /// Old PIN passed to et_ChangeUserPIN, so the change expects the token to still carry this
        /// user PIN.
        /// </summary>
        private const string m_DefaultUserPIN = "ffffffffffffffff";
        /// <summary>
        /// An entered SO PIN equal to this (compared after ToLower) triggers the retry setup and
        /// generation of a new SO PIN.
        /// </summary>
        private const string m_DefaultSOPIN = "ffffffffffffffff";
        private string m_ET99SOPIN = "SO_PIN_PLACEHOLDER";
        /// <summary>
        /// Factory product ID, searched first; finding it means et_GenPID will run for this token.
        /// </summary>
        private string m_ET99DefaultPID = "ffffffff";
        private string m_webServicesURL = "";
        /// <summary>
        /// Relative to Application.StartupPath; SaveET99UKeyInfoToTXT appends each binding step
        /// here.
        /// </summary>
        private const string m_ET99UKeyConfigInfo = "Data\\ET99UKeyConfigInfo.txt";


        /// <summary>
        /// Filled by et_OpenToken in the click handler and passed to every later token call;
        /// et_CloseToken is called once, after the last database update.
        /// </summary>
        private IntPtr m_ET99Handle = IntPtr.Zero;
        private string m_NewPID;
        private string m_NewUserPIN;
        private string m_NewSOPIN;

        /// <summary>
        /// Chooses the decryption type GetDTSUserIDPwd applies to the stored account password.
        /// </summary>
        private VELRITOR.Common.DTSEnvironmentInfo m_DTSEnvironment;

        /// <summary>
        /// The URL is the key into WebServices.Instance, so every database query and update in this
        /// form goes to the same environment.
        /// </summary>
        public InitET99Form(string webServiceUrl, VELRITOR.Common.DTSEnvironmentInfo environment)
        {
            InitializeComponent();

            this.ShowIcon = true;
            this.Icon = Resources.BRIVIFEN_Icon_New;
            m_webServicesURL = webServiceUrl;
            m_DTSEnvironment = environment;
        }

        private void InitET99Form_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The steps must run in this order: input and account checks, token discovery and
        /// super-user login, serial read, slot allocation, token writes, then SO PIN and user PIN
        /// updates. The later database updates locate their row by the serial read here. Each
        /// failure returns at once, so earlier token writes and database rows remain.
        /// </summary>
        private void btnUsbInit_Click(object sender, EventArgs e)
        {
            //验证超级用户PIN
            if (txtSOPin.Text.Length != 16)
            {
                MessageBox.Show("请输入有效的16位SO PIN码！", "U盾绑定提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }

            // Both length checks run before any web service or token call, so bad input costs no
            // round trip.
            if (txtDTSUserID.Text.Length != 3)
            {
                MessageBox.Show("请输入要绑定U盾的3位DTS账号！", "U盾绑定提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            string dtsUserID = txtDTSUserID.Text.Trim();


            //检查要绑定到U盾上的账号是否可以存在
            if (!IsExistUserID(dtsUserID))
            {
                MessageBox.Show("绑定的账号不存在！", "U盾绑定提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            //检查账号是否已经绑定过U盾
            if (IsInitUserID(dtsUserID))
            {
                MessageBox.Show("该账号已经初始化过，请不要重复绑定！", "U盾绑定提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }

            // Records which product ID located the token; only a token still on the factory ID
            // gets a generated PID.
            bool isDefaultPID = false;

            #region 检查初始化包是否写入U盾

            //检查初始化包是否写入U盾
            int nCount = 0;
            string usbPID = m_ET99DefaultPID;
            string usbSOPin = txtSOPin.Text.Trim();
            byte[] bytesPID = System.Text.ASCIIEncoding.ASCII.GetBytes(m_ET99PID);
            byte[] bytesDefaultPID = System.Text.ASCIIEncoding.ASCII.GetBytes(m_ET99DefaultPID);
            // nCount receives the number of tokens matching the ID searched; a nonzero result
            // means none was found.
            uint uiRes = ET99API.et_FindToken(bytesDefaultPID, out nCount);
            if (uiRes != 0)//如果未找到默认产品ID，则检查是否能找到最终用户产品ID
            {
                uiRes = ET99API.et_FindToken(bytesPID, out nCount);
                if (uiRes != 0)
                {
                    log.Error("在您机器上没发现U盾，请插入U盾！");
                    MessageBox.Show("在您机器上没发现U盾，请插入U盾！", "U盾提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                else
                {
                    usbPID = m_ET99PID;
                    isDefaultPID = false;
                }
            }
            else
            {
                usbPID = m_ET99DefaultPID;
                isDefaultPID = true;

                // Makes et_OpenToken use the factory ID under which the token was found.
                bytesPID = bytesDefaultPID;
            }
            // Binding needs exactly one token; with two or more matching, the handler stops before
            // opening any of them.
            if (nCount > 1)
            {
                log.InfoFormat("找到{0}个U盾", nCount);
                string strNE = string.Format("找到{0}个U盾，只能插入一个U盾绑定账号！", nCount);
                MessageBox.Show(strNE, "U盾提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;

            }

            //打开U盾
            uiRes = ET99API.et_OpenToken(ref m_ET99Handle, bytesPID, 1);
            if (uiRes != 0)
            {
                log.Error("打开U盾失败！错误：" + ET99API.ShowResultText(uiRes));
                MessageBox.Show("打开U盾失败！请确认您的U盾是否插好。\r\n\r\n错误：" + ET99API.ShowResultText(uiRes), "U盾提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            log.InfoFormat("成功打开U盾！");

            // Set only after a successful super-user login; later decides whether retry counts are
            // set and a new SO PIN is generated.
            bool isDefaultSOPIN = false;
            //超级用户登录
            byte[] userPinBytes = System.Text.ASCIIEncoding.ASCII.GetBytes(usbSOPin);
            uiRes = ET99API.et_Verify(m_ET99Handle, 0x01, userPinBytes); //0x01为超级用户
            if (uiRes != 0)
            {
                log.Error("超级用户登录认证失败！错误：" + ET99API.ShowResultText(uiRes));
                MessageBox.Show("超级用户登录认证失败！\r\n\r\n错误：" + ET99API.ShowResultText(uiRes), "U盾提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else
            {
                // Lowercasing lets an entry typed in upper case, such as all "F", still match the
                // default SO PIN.
                if (usbSOPin.ToLower() == m_DefaultSOPIN)
                {
                    isDefaultSOPIN = true;
                }
                else
                {
                    isDefaultSOPIN = false;
                }

                log.Info("超级用户登录认证成功！");
            }

            // The serial is 8 bytes; et_GetSN fills this buffer in place.
            byte[] bytesSN = new byte[8];
            uiRes = ET99API.et_GetSN(m_ET99Handle, bytesSN);
            string sn = "";
            if (uiRes == 0)
            {
                string result = string.Empty;

                // Debug form only: decimal values joined without separators, so bytes 1, 2, 255
                // give "12255".
                for (int i = 0; i < bytesSN.Length; i++)
                {
                    result += bytesSN[i].ToString();
                }
                log.Debug("序列号二进制串：" + result);


                // Each byte becomes two upper-case hex digits, giving a 16-character string; bytes
                // 0x0A, 0xFF start it as "0AFF". This string is the USBSN key of every database
                // row used below.
                for (int i = 0; i < 8; i++)
                {
                    sn += string.Format("{0:X2}", bytesSN[i]);
                }


                log.Debug("序列号：" + sn);
            }
            else
            {
                MessageBox.Show("请确认您的U盾是否插好。\r\n\r\n错误：" + ET99API.ShowResultText(uiRes), "U盾提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            txtSN.Text = sn;


            SaveET99UKeyInfoToTXT("-------------开始绑定账号---------------------");
            SaveET99UKeyInfoToTXT(string.Format("绑定账号：{0}", dtsUserID));
            SaveET99UKeyInfoToTXT(string.Format("U盾的硬件序列号：{0}", sn));
            // A PID is generated only for a token still on the factory ID; the first 8 characters
            // of the result become the PID stored in the database.
            if (isDefaultPID)//产生PID码
            {
                StringBuilder szPID = new StringBuilder();
                byte[] pucSeed = System.Text.ASCIIEncoding.ASCII.GetBytes(m_pucSeed);
                uiRes = ET99API.et_GenPID(m_ET99Handle, m_pucSeed.Length, pucSeed, szPID);
                if (uiRes != 0)
                {
                    log.Error("生成PID码失败！错误：" + ET99API.ShowResultText(uiRes));
                    MessageBox.Show("生成PID码失败！\r\n\r\n错误：" + ET99API.ShowResultText(uiRes), "U盾提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    return;
                }
                else
                {
                    usbPID = szPID.ToString().Substring(0, 8);
                }

            }

            SaveET99UKeyInfoToTXT(string.Format("U盾的PID码：{0}", usbPID));
            #endregion

            #region 检查是否存在当前账号的相关数据，是否需要新增

            // Byte 0 of the token data holds one ASCII digit: how many account slots are in use.
            byte[] bytesKeyID = new byte[1];
            int keyID = 0;

            //读取KeyID
            uiRes = ET99API.et_Read(m_ET99Handle, 0, 1, bytesKeyID);
            if (uiRes != 0)
            {
                log.Error("读取KeyID失败！错误：" + ET99API.ShowResultText(uiRes) + sn);
                MessageBox.Show("请确认您的U盾是否插好！", "U盾绑定提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // A byte that is not a digit makes TryParse fail and leaves keyID 0, so the token
            // counts as having no slots used.
            string strKey = ASCIIEncoding.ASCII.GetString(bytesKeyID);
            int.TryParse(strKey, out keyID);

            // A single parsed digit ranges 0–9, so only 9 is rejected here; 8 is rejected later,
            // and only when a new slot would be needed.
            if (keyID < 0 || keyID > 8)
            {
                //如果keyID大于8个，说明已经存在了8个账号，不能添加了
                log.InfoFormat("读取的KeyID不在1-8范围内，SN：{0}, Index:{1}", sn, keyID);
                MessageBox.Show("此U盾已经绑定的账号已经达到了上限，不能再绑定其他环境的账号了！", "U盾绑定提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            bool isNewEnv = false;
            int curEnvKeyID = 0;
            // May raise keyID by one and sets curEnvKeyID to the slot for this serial. A false
            // result has either shown its own message or only logged an exception, so the handler
            // returns silently.
            bool isResult = CheckCurET99ExistFromDB(sn, dtsUserID, usbPID, ref keyID, out isNewEnv, ref curEnvKeyID);
            if (!isResult)
            {
                return;
            }
            // curEnvKeyID stays 0 when the existing row's USBKeyID does not parse or is 0; slot 1
            // is then used.
            if (curEnvKeyID == 0)
            {
                curEnvKeyID = 1;
            }


            byte writeOffset = 0;
            int writeLenth = 1;
            // keyID is at most 8 here, so ToString yields one ASCII digit that fits the one-byte
            // write at offset 0.
            bytesKeyID = System.Text.ASCIIEncoding.ASCII.GetBytes(keyID.ToString());
            //保存账号信息
            uiRes = ET99API.et_Write(m_ET99Handle, writeOffset, writeLenth, bytesKeyID);
            if (uiRes != 0)
            {
                log.InfoFormat("写入KeyID失败，SN：{0}, Index:{1}", sn, keyID);
                MessageBox.Show("请确认您的U盾是否插好！", "U盾绑定提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }


            //保存账号
            writeLenth = 3;
            // Slots are 3 bytes each after the count byte, so slot n starts at 1 + (n − 1) × 3:
            // slot 1 at 1, slot 3 at 7, slot 8 at 22. Account IDs were required to be 3 characters
            // to fill one slot.
            writeOffset = Convert.ToByte(1 + (curEnvKeyID - 1) * 3);

            byte[] bytesdtsUserID = System.Text.ASCIIEncoding.ASCII.GetBytes(dtsUserID);
            uiRes = ET99API.et_Write(m_ET99Handle, writeOffset, writeLenth, bytesdtsUserID);
            if (uiRes != 0)
            {
                log.InfoFormat("写入dtsUserID失败，SN：{0}, dtsUserID:{1}", sn, dtsUserID);
                MessageBox.Show("请确认您的U盾是否插好！", "U盾绑定提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            //保存账号密钥
            string upwd = GetDTSUserIDPwd(dtsUserID);
            // Null only when the password query threw; an account with no row yields an empty
            // string and is not stopped here.
            if (upwd == null)
            {
                log.InfoFormat("获取dtsUserID密码失败，SN：{0}, dtsUserID:{1}", sn, dtsUserID);
                MessageBox.Show("获取DTS账号的密码失败，请重新绑定U盾！", "U盾绑定提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            byte[] bytesdtsUserIDPwd = System.Text.ASCIIEncoding.ASCII.GetBytes(upwd);

            // MD5_HMAC takes this 51-byte buffer and the password bytes and fills the 32-byte
            // bKey. bKey becomes the token key for slot curEnvKeyID. The byte cast takes the
            // password length modulo 256.
            byte[] bytesRandom = new byte[51];
            byte bytesDataLength = (byte)upwd.Length;
            byte bytesRandomLength = 51;
            byte[] bKey = new byte[32];
            byte[] bHmac = new byte[16];
            uiRes = ET99API.MD5_HMAC(bytesRandom, bytesRandomLength, bytesdtsUserIDPwd, bytesDataLength, bKey, bHmac);
            // uiRes is overwritten here, so the check below reports the et_SetKey status.
            uiRes = ET99API.et_SetKey(m_ET99Handle, curEnvKeyID, bKey);
            if (uiRes != 0)
            {
                log.InfoFormat("写入dtsUserID密码到U盾失败，SN：{0}, dtsUserID:{1}", sn, dtsUserID);
                MessageBox.Show("将DTS账号的密码写入到U盾失败，请重新绑定U盾！", "U盾绑定提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            #endregion

            #region 设置U盾的超级管理员密码，使用户PIN码，并且写入数据库


            // Starts as the SO PIN the operator entered and is replaced only when that PIN was the
            // factory default.
            string usbUserPIN = usbSOPin;
            if (isDefaultSOPIN)
            {
                //设置管理员修改超级用户密码的最大重试次数
                //              管理员使用次数    超级使用次数  设置命令使用命令
                byte bAdminRepeatTime = 0x00; byte bSORepeatTime = 0x00; byte bSetRepeatTime = 0x00;
                // All retry-count arguments are passed as zero before a new SO PIN is generated.
                uiRes = ET99API.et_SetupToken(m_ET99Handle, bAdminRepeatTime, bSORepeatTime, 0, bSetRepeatTime);
                if (uiRes != 0)
                {
                    log.InfoFormat("写入U盾管理员密码重试次数失败，SN：{0}, dtsUserID:{1}", sn, dtsUserID);
                    MessageBox.Show("请确认您的U盾是否插好！", "U盾绑定提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }


                //动态产生超级用户密码，产生超级管理员密码
                string strGenSupPINSeed = Guid.NewGuid().ToString();
                StringBuilder csGenSupPIN = new StringBuilder(16);
                int lenSOPINSeed = strGenSupPINSeed.Length;
                byte[] bytesGenSupPINSeed = System.Text.ASCIIEncoding.ASCII.GetBytes(strGenSupPINSeed);
                uiRes = ET99API.et_GenSOPIN(m_ET99Handle, lenSOPINSeed, bytesGenSupPINSeed, csGenSupPIN);
                if (uiRes == 0)
                {
                    txtGenSoPinSeed.Text = strGenSupPINSeed;
                    usbUserPIN = csGenSupPIN.ToString().Substring(0, 16);
                    log.Debug("SO PIN码已生成，SN：" + sn);
                }
                else
                {
                    log.InfoFormat("产生新的超级用户PIN失败！sn:{0}", sn);
                    MessageBox.Show("产生新的超级管理员密码失败！\r\n\r\n错误：" + ET99API.ShowResultText(uiRes), "U盾绑定提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            // Shows the SO PIN in effect after this run: either the entered one or the one just
            // generated.
            txtNewSoPin.Text = usbUserPIN;
            SaveET99UKeyInfoToTXT(string.Format("U盾的SO PIN：{0}", usbUserPIN));


            //更新SO PIN至数据库
            string updateSql = string.Format("update dtsuseridusbinfo set USBSOPIN='{0}' where USBSN='{1}'", EscapeSqlText(usbUserPIN), EscapeSqlText(sn));
            // Updates the row found or inserted by CheckCurET99ExistFromDB for this serial.
            isResult = SaveET99UKeyInfoToDB(updateSql);
            if (!isResult)
            {
                log.InfoFormat("保存SOPIN到数据库失败，SN:{0}", sn);
                MessageBox.Show("保存超级管理员密码失败，U盾绑定账号失败，请重新绑定账号！", "U盾绑定提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                return;
            }
            #endregion

            #region 修改默认用户PIN


            //修改用户PIN
            string userPIN = m_UserPIN;
            byte[] oldPINBytes = System.Text.ASCIIEncoding.ASCII.GetBytes(m_DefaultUserPIN);
            byte[] newPINBytes = System.Text.ASCIIEncoding.ASCII.GetBytes(m_UserPIN);
            uiRes = ET99API.et_ChangeUserPIN(m_ET99Handle, oldPINBytes, newPINBytes);
            
            // Stores the user PIN on the row keyed by serial and sets its DTSUserID to this
            // account. This replaces any account already on that row.
            string updateuserPIN = string.Format("update dtsuseridusbinfo set USBUserPIN='{0}' , DTSUserID='{1}' where USBSN='{2}'", EscapeSqlText(userPIN), EscapeSqlText(dtsUserID), EscapeSqlText(sn));
            //更新userPIN至数据库
            isResult = SaveET99UKeyInfoToDB(updateuserPIN);
            if (!isResult)
            {
                log.InfoFormat("保存UserPIN到数据库失败，SN:{0}", sn);
                MessageBox.Show("保存User PIN码失败，请用新生产的SO PIN码重新绑定账号！", "U盾绑定提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            SaveET99UKeyInfoToTXT(string.Format("绑定时间：{0}", DateTime.Now));
            SaveET99UKeyInfoToTXT("-------------绑定账号成功---------------------");


            #endregion

            // Releases the handle opened earlier; the serial, seed and SO PIN remain in the form's
            // read-only boxes.
            uiRes = ET99API.et_CloseToken(m_ET99Handle);

            MessageBox.Show(string.Format("账号{0}绑定U盾成功，请拔出U盾！\r\n\r\n请将当前绑定的U盾的SO PIN，绑定的账号SO PIN的种子保存起来！", dtsUserID), "U盾绑定提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Each call opens the file, writes one line and closes it. FileMode.Create is used when
        /// the file is absent, otherwise Append. A missing Data directory or any I/O error is only
        /// logged at debug level, so logging never stops a binding.
        /// </summary>
        private void SaveET99UKeyInfoToTXT(string info)
        {
            try
            {
                System.IO.FileStream stream = null;
                System.IO.StreamWriter writer = null;

                if (stream == null)
                {
                    string name = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, m_ET99UKeyConfigInfo);
                    if (!System.IO.File.Exists(name))
                        stream = new System.IO.FileStream(name, System.IO.FileMode.Create);
                    else
                        stream = new System.IO.FileStream(name, System.IO.FileMode.Append);
                }
                if (writer == null)
                    writer = new System.IO.StreamWriter(stream);

                writer.WriteLine(info);

                if (writer != null)
                    writer.Close();
                if (stream != null)
                    stream.Close();
            }
            catch (System.Exception ex)
            {
                log.Debug(ex);
            }
        }



        /// <summary>
        /// Runs one statement through the environment's web service. Any exception is logged
        /// together with the SQL and turned into false; the callers show their own messages.
        /// </summary>
        private bool SaveET99UKeyInfoToDB(string updateSQL)
        {
            try
            {
                StrategyStudio.WebServicesInterface.WebServices4SLSM webServices = StrategyStudio.Common.WebServices.Instance[m_webServicesURL];
                webServices.Execute(updateSQL);
            }
            catch (Exception ex)
            {
                log.Error("保存U盾信息到数据库失败！错误：" + ex.ToString() + " sql:" + updateSQL);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Decides which token slot this serial uses. With no service instance it shows a message
        /// and returns false. With no dtsuseridusbinfo row for the serial it inserts one with slot
        /// keyID + 1 and raises both keyID and curEnvKeyID to it. For example, a count of 2 read
        /// from the token inserts USBKeyID 3, and 3 is written back. When a row exists, only its
        /// first row's USBKeyID sets curEnvKeyID, keyID is left as read, and isNewEnv stays false.
        /// </summary>
        private bool CheckCurET99ExistFromDB(string sn, string dtsUserID, string pid, ref int keyID, out bool isNewEnv, ref int curEnvKeyID)
        {
            isNewEnv = false;
            try
            {
                WebServicesInterface.WebServices4SLSM webServices = StrategyStudio.Common.WebServices.Instance[m_webServicesURL];

                if (webServices == null)
                {
                    MessageBox.Show("当前环境WebService连接失败，不能将账号绑定U盾！", "U盾绑定提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                string strSQL = string.Format("select * from dtsuseridusbinfo where USBSN='{0}'", EscapeSqlText(sn));
                DataSet dataSet = webServices.Query(strSQL);
                if (dataSet == null || dataSet.Tables.Count == 0 || dataSet.Tables[0].Rows.Count == 0)
                {
                    // A full token (count 8) is only fatal when a new slot would have to be
                    // inserted.
                    if (keyID == 8)//如果keyID大于8个，说明已经存在了8个账号，不能添加了
                    {
                        log.InfoFormat("读取的KeyID不在1-8范围内，SN：{0}, Index:{1}", sn, keyID);
                        MessageBox.Show("此U盾已经绑定的账号已经达到了上限，不能再绑定其他环境的账号了！", "U盾绑定提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    strSQL = string.Format("insert into dtsuseridusbinfo(DTSUserID,USBPID,USBKeyID,USBSN) values('{0}','{1}',{2},'{3}')", EscapeSqlText(dtsUserID), EscapeSqlText(pid), keyID + 1, EscapeSqlText(sn));

                    webServices.Execute(strSQL);

                    curEnvKeyID = keyID = keyID + 1;
                    isNewEnv = true;
                    return true;
                }
                else
                {
                    string keyIDTemp = dataSet.Tables[0].Rows[0]["USBKeyID"].ToString();
                    int v = 0;

                    if (int.TryParse(keyIDTemp, out v))
                    {
                        curEnvKeyID = v;
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return false;
            }

        }

        private void InitET99Form_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Returns the decrypted password for the account, decrypted with the environment's
        /// encryption type. It returns an empty string when no row matches and null when the query,
        /// deserialization or decryption throws.
        /// </summary>
        private string GetDTSUserIDPwd(string dtsUserID)
        {
            StrategyStudio.WebServicesInterface.WebServices4SLSM webServices = StrategyStudio.Common.WebServices.Instance[m_webServicesURL];
            string strSQL = string.Format("select Password from UserTable where UserID='{0}'", EscapeSqlText(dtsUserID));

            StrategyStudio.WebServicesInterface.Result Res = null;
            string result = string.Empty;
            try
            {
                Res = webServices.QueryCommonTableSyncDBLib(strSQL, "_UserTable");
                DataTable objDataTable = StrategyStudio.Common.CommonFunction.DeserializeDataTable(Res.StrData);
                if (objDataTable.Rows.Count > 0)
                {
                    result = objDataTable.Rows[0]["Password"].ToString();
                    result = StrategyStudio.Common.CommonFunction.DecryptBackgroundPassward(result, StrategyStudio.BLL.BackgroundGlobalVariables.GetEncryptType(m_DTSEnvironment));
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Has no try/catch, so a failed query or deserialization throws into the click handler
        /// instead of returning false.
        /// </summary>
        private bool IsExistUserID(string dtsUserID)
        {
            StrategyStudio.WebServicesInterface.WebServices4SLSM webServices = StrategyStudio.Common.WebServices.Instance[m_webServicesURL];
            string strSQL = string.Format("select UserID from UserTable where UserID='{0}'", EscapeSqlText(dtsUserID));


            StrategyStudio.WebServicesInterface.Result Res = webServices.QueryCommonTableSyncDBLib(strSQL, "_UserTable");
            DataTable objDataTable = StrategyStudio.Common.CommonFunction.DeserializeDataTable(Res.StrData);
            if (objDataTable.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Any dtsuseridusbinfo row naming the account counts as already bound. Exceptions are
        /// logged and reported as not bound, so binding then continues.
        /// </summary>
        private bool IsInitUserID(string dtsUserID)
        {
            StrategyStudio.WebServicesInterface.WebServices4SLSM webServices = StrategyStudio.Common.WebServices.Instance[m_webServicesURL];
            string strSQL = string.Format("select DTSUserID from dtsuseridusbinfo where DTSUserID='{0}'", EscapeSqlText(dtsUserID));
            try
            {
                DataSet dataSet = webServices.Query(strSQL);


                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

            return false;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside the quoted SQL literal: O'Neil
        /// becomes O''Neil. Null is passed through unchanged.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
