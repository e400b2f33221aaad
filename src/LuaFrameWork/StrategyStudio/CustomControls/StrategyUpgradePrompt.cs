/*
 * Lets the user choose how strategy upgrades are handled. On Load, a per-user registry value
 * preselects one radio button, and the CheckedChanged handlers record the checked button's type,
 * which callers read through UpgradePromptType.
 */
using System;
using System.Windows.Forms;

namespace StrategyStudio.CustomControls
{
    /// <summary>
    /// 策略升级提示
    /// </summary>
    public partial class StrategyUpgradePrompt : UserControl
    {
        public StrategyUpgradePrompt()
        {
            InitializeComponent();
        }

        private string infoMessge;
        /// <summary>
        /// 消息内容
        /// </summary>
        public string InfoMessage
        {
            get { return infoMessge; }
            // Sets the label text as well, but the getter returns only the stored field, so it
            // stays null until first set.
            set { infoMessge = lblInfo.Text = value; }
        }

        private StrategyUpgradePromptType upgradePromptType;
        /// <summary>
        /// 升级类型
        /// </summary>
        public StrategyUpgradePromptType UpgradePromptType
        {
            // Read-only; changed only by the radio button handlers, so it holds a choice only
            // after Load or a click.
            get { return upgradePromptType; }
        }
        private void StrategyUpgradePrompt_Load(object sender, EventArgs e)
        {
            lblInfo.Top = 20;
            lblInfo.Left = 50;
            lblInfo.Width = this.Width - this.Left;

            string result = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.ReadRegistryKey("CurrentUser", DesignView.Util.Strings.AlmetroKeyPath, "UpgradePrompt");
            // Stored "0", "1" and "2" select prompt, auto and no-prompt; a missing or unrecognised
            // value falls back to prompt.
            switch (result)
            {
                case "0":
                    radioButtonPrompt.Checked = true;
                    break;
                case "1":
                    radioButtonAuto.Checked = true;
                    break;
                case "2":
                    radioButtonNoPrompt.Checked = true;
                    break;
                default:
                    radioButtonPrompt.Checked = true;
                    break;
            }

        }

        private void radioButtonAuto_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on the button losing its check too; this guard lets only the
            // newly checked one write the type.
            if (radioButtonAuto.Checked)
            {
                upgradePromptType = StrategyUpgradePromptType.AutoUpgrade;
            }
        }

        private void radioButtonNoPrompt_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonNoPrompt.Checked)
            {
                upgradePromptType = StrategyUpgradePromptType.NoPromptUpgrade;
            }
        }

        private void radioButtonPrompt_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonPrompt.Checked)
            {
                upgradePromptType = StrategyUpgradePromptType.PromptUpgrade;
            }
        }
    }
}
