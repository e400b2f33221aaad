/*
 * Four small dialogs and helpers act on one StrategyNode from the strategy navigator.
 * UpgradePromptDialog only reports the user's answer, through its DialogResult and its checkbox.
 * SubmitStrategy finds an SVN environment from the registry, asks for one when none is usable, and
 * commits the strategy's folder through QuaveTroHandler. UpgradeStrategy checks a new version
 * number, writes it into the .gds file, and then tells the navigator and any subscribers of
 * RefreshWebAfterUpgradeStrategy. PublishStrategy builds a web address from the user, GUID and
 * version and opens it in a MainForm tab.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using QuaveTro;
using StrategyStudio.BLL;
using StrategyStudio.Common;
using StrategyStudio.MainForms;
using DesignView.CustomControls;
using DesignView.Util;
using Tools = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;

namespace StrategyStudio.Dialogs
{
    /// <summary>
    /// 系统策略升级提示: Yes upgrades, No keeps the strategies there are; checkBoxPrompt asks not
    /// to be asked again (the caller stores the choice).
    /// </summary>
    public class UpgradePromptDialog : Form
    {
        /// <summary>
        /// Public so the caller can read Checked after ShowDialog returns; the dialog itself never
        /// stores the choice.
        /// </summary>
        public CheckBox checkBoxPrompt = new CheckBox { Text = "以后不再提示", AutoSize = true, Location = new Point(12, 52) };

        public UpgradePromptDialog()
        {
            Text = "策略升级";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(320, 110);
            Button btnYes = new Button { Text = "升级", Bounds = new Rectangle(152, 78, 75, 23), DialogResult = DialogResult.Yes };
            Button btnNo = new Button { Text = "不升级", Bounds = new Rectangle(233, 78, 75, 23), DialogResult = DialogResult.No };
            Controls.AddRange(new Control[] { new Label { Text = "系统策略有新版本，是否现在升级？", Bounds = new Rectangle(12, 16, 296, 30) }, checkBoxPrompt, btnYes, btnNo });
            // Enter returns Yes and Esc returns No; closing by the title-bar close box returns
            // Cancel, which is neither answer, so callers must not treat every non-Yes result as
            // No.
            AcceptButton = btnYes;
            CancelButton = btnNo;
        }
    }

    /// <summary>
    /// 策略提交: commits the strategy's folder, with a note, to the SVN of the environment chosen
    /// for source history (registry value SVNWebService), under the user's ID and the strategy's GUID.
    /// </summary>
    public class SubmitStrategy : Form
    {
        private readonly TextBox txtMessage = new TextBox { Multiline = true, Bounds = new Rectangle(12, 30, 396, 100) };

        /// <summary>
        /// Must be assigned before the form is shown, because the Load handler and btnOK_Click read
        /// it without a null check.
        /// </summary>
        public StrategyNode StrategyNode { get; set; }

        public SubmitStrategy()
        {
            Text = "策略提交";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(420, 170);
            Button btnOK = new Button { Text = "提交", Bounds = new Rectangle(252, 140, 75, 23) };
            btnOK.Click += btnOK_Click;
            Button btnCancel = new Button { Text = "取消", Bounds = new Rectangle(333, 140, 75, 23), DialogResult = DialogResult.Cancel };
            btnCancel.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { new Label { Text = "提交说明：", Bounds = new Rectangle(12, 10, 200, 16) }, txtMessage, btnOK, btnCancel });
            CancelButton = btnCancel;
            Load += delegate { Text = "策略提交 - " + StrategyNode.StrategyName; };
        }

        /// <summary>
        /// The registry holds the chosen environment ID, so the SVNConfig dialog appears only when
        /// that ID gives no environment or one without a web services address. After a choice is
        /// made, it is saved for later submits.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string svnID = Tools.ReadRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "SVNWebService");
            DTSEnvironmentInfo info = EnvironmentManager.GetEnvironmentInfomation(svnID);
            if (info.IsNull || string.IsNullOrEmpty(info.WebServicesURL))
            {
                SVNConfig svnConfig = new SVNConfig();
                svnConfig.Description = "请选择要提交策略的SVN环境";
                if (svnConfig.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(svnConfig.SVNConfigDTSSystemID))
                    return;
                Tools.WriteRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "SVNWebService", svnConfig.SVNConfigDTSSystemID);
                info = EnvironmentManager.GetEnvironmentInfomation(svnConfig.SVNConfigDTSSystemID);
                // Leaves without committing if the newly chosen ID still resolves to nothing; the
                // dialog stays open.
                if (info.IsNull) return;
            }
            try
            {
                // The service URL and DTS user must be set on the shared handler before the commit
                // call, because CommitGDSStrategy goes through that same singleton.
                QuaveTroHandler.Instance.SetWebServiceUrl(info.WebServicesURL, info.DTSUserID);
                // Commits the directory that holds the strategy file, not the file alone, so every
                // file beside it goes into the same commit.
                QuaveTroHandler.Instance.CommitGDSStrategy(Path.GetDirectoryName(StrategyNode.FullPath), LogInfo.DZHUserID, StrategyNode.StrategyGuid, txtMessage.Text);
                MessageBox.Show("策略" + StrategyNode.StrategyName + "提交成功。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Closes only on success; on failure the catch shows the error and the typed note
                // stays in the box for another try.
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("策略提交失败：" + ex.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }

    /// <summary>
    /// 策略升级: a new version, later than the current one, goes to the head of the .gds file's
    /// version history; the navigator's node and the home page are then refreshed.
    /// </summary>
    public class UpgradeStrategy : Form
    {
        /// <summary>
        /// Raised after a strategy has been upgraded (the main window refreshes its home page).
        /// </summary>
        public static event EventHandler RefreshWebAfterUpgradeStrategy;

        /// <summary>
        /// Fixed at construction; its Version is the baseline that any new version must exceed.
        /// </summary>
        private readonly StrategyNode strategyNode;
        private readonly TextBox txtVersion = new TextBox { Bounds = new Rectangle(90, 40, 150, 21) };
        private readonly TextBox txtDescription = new TextBox { Multiline = true, Bounds = new Rectangle(90, 70, 318, 80) };

        public UpgradeStrategy(StrategyNode strategyNode)
        {
            this.strategyNode = strategyNode;
            Text = "策略升级 - " + strategyNode.StrategyName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(420, 190);
            Button btnOK = new Button { Text = "升级", Bounds = new Rectangle(252, 160, 75, 23) };
            btnOK.Click += btnOK_Click;
            Button btnCancel = new Button { Text = "取消", Bounds = new Rectangle(333, 160, 75, 23) };
            btnCancel.Click += delegate { Close(); };
            Controls.AddRange(new Control[]
            {
                new Label { Text = "当前版本：" + strategyNode.Version, Bounds = new Rectangle(12, 12, 396, 16) },
                new Label { Text = "新版本：", Bounds = new Rectangle(12, 43, 76, 16) }, txtVersion,
                new Label { Text = "升级说明：", Bounds = new Rectangle(12, 73, 76, 16) }, txtDescription, btnOK, btnCancel
            });
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Rejects the input before touching the file, so a bad or non-increasing version leaves
        /// the .gds history unchanged.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string version = txtVersion.Text.Trim();
            if (!CommonFunction.IsLegalVersion(version) || !CommonFunction.IsLastestVersion(strategyNode.Version, version))
            {
                MessageBox.Show("新版本号须是以'.'分隔的数字，且高于当前版本" + strategyNode.Version + "。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                GDSFile gds = new GDSFile(strategyNode.FullPath);
                VersionHistory history = new VersionHistory { CreateTime = DateTime.Now, Ver = version, Description = txtDescription.Text };
                // Writes the new history entry and version into the .gds file at FullPath.
                gds.UpgradeStrategyVersionHistory(history, version);
                // The strategy info is re-read from the file after the write, so the navigator
                // receives the upgraded version; swapping these two steps would send the old one.
                NavigationControl.OnRunStrategy(new StrategyOperateEventArgs(gds.GetStrategyInfoByGDSFile(strategyNode.StrategyType), StrategyOperateEnum.UpdateStrategy));
                // The event is static, so handlers added by any caller fire for every
                // UpgradeStrategy instance until they are removed.
                if (RefreshWebAfterUpgradeStrategy != null)
                    RefreshWebAfterUpgradeStrategy(this, EventArgs.Empty);
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("策略升级失败：" + ex.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }

    /// <summary>
    /// 策略发布与共享: opens the configured web page (PublishURL or ShareURL, which end in the
    /// user parameter) for the strategy in a tab of the main window.
    /// </summary>
    public class PublishStrategy
    {
        private readonly StrategyNode strategyNode;
        private readonly string url;

        public PublishStrategy(StrategyNode strategyNode, string url)
        {
            this.strategyNode = strategyNode;
            this.url = url;
        }

        /// <summary>
        /// Shows a notice and opens nothing when no address is configured for this action.
        /// </summary>
        public void Publisth(string title)
        {
            if (string.IsNullOrEmpty(url))
            {
                MessageBox.Show(title + "网页地址不存在。", "网页不存在", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Uses the configured address unchanged when CommonFunction.IsInvalidateURL accepts
            // it, and otherwise uses the form that CommonFunction.GetInvalidateURL returns.
            string webURL = CommonFunction.IsInvalidateURL(url) ? url : CommonFunction.GetInvalidateURL(url);
            // The user ID is appended as is, while GUID and version are escaped, and null becomes
            // empty. For example, a version of "1.2 beta" is added as "Version=1.2%20beta".
            webURL += LogInfo.BRIVIFENUserID + "&StrategyGUID=" + Uri.EscapeDataString(strategyNode.StrategyGuid ?? string.Empty)
                + "&Version=" + Uri.EscapeDataString(strategyNode.Version ?? string.Empty);
            MainForm.Instance.OpenWebURL(new Uri(webURL), title);
        }
    }
}
