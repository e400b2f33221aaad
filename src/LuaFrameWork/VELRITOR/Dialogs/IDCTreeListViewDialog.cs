using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VELRITOR.Dialogs
{
    /// <summary>
    /// An investor account that another control bar of the user has already authenticated, as it
    /// reports it ("InvestorID:..;Password:..;..." in the environment list message).
    /// </summary>
    public class CheckedInvesotrInfo
    {
        public string InvestorID { get; set; }

        public string Password { get; set; }

        public string BaMapID { get; set; }

        public string AccountType { get; set; }

        public string AccountTypeTitle { get; set; }

        public string CounterPartyCode { get; set; }

        public string CounterPartyCodeTitle { get; set; }

        public IntPtr MainControlBarHandle { get; set; }

        public DateTime CheckedTime { get; set; }

        /// <summary>The status text shown in the confirmation grid.</summary>
        public string Status { get; set; }
    }

    /// <summary>
    /// One trading environment (company code and name) with the accounts authenticated in it.
    /// </summary>
    public class DTSEnvInvestorInfo
    {
        private List<CheckedInvesotrInfo> m_checkedInvesotrInfoList = new List<CheckedInvesotrInfo>();

        public string EnvironmentName { get; set; }

        public string CompanyCode { get; set; }

        public List<CheckedInvesotrInfo> CheckedInvesotrInfoList
        {
            get { return this.m_checkedInvesotrInfoList; }
        }
    }

    /// <summary>
    /// The environment an investor account was last confirmed in, as saved between runs
    /// ("CompanyCode:EnvironmentName[:IsDefault]").
    /// </summary>
    public class SaveInvestorInfo
    {
        public string InvestorID { get; set; }

        public string CompanyCode { get; set; }

        public string EnvironmentName { get; set; }

        public bool IsDefault { get; set; }
    }

    /// <summary>
    /// The drop-down under an account cell of IDCConfirmInvestorDialog: the environments and,
    /// under each, the authenticated accounts of the cell's account type. Choosing an account
    /// hands it to GetDTSEnvironmentInfoHandler.
    /// </summary>
    public class IDCTreeListViewDialog : Form
    {
        public delegate void GetDTSEnvironmentInfoDelegate(string environmentName, string companyCode, CheckedInvesotrInfo investorInfo);

        private TreeView m_tree = new TreeView();

        public GetDTSEnvironmentInfoDelegate GetDTSEnvironmentInfoHandler { get; set; }

        /// <summary>True while the drop-down is shown for a cell.</summary>
        public bool IsShow { get; set; }

        public IDCTreeListViewDialog(List<DTSEnvInvestorInfo> envInfoList, string accountType)
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Size = new Size(300, 200);
            this.m_tree.Dock = DockStyle.Fill;
            this.m_tree.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.m_tree_NodeMouseDoubleClick);
            this.Controls.Add(this.m_tree);
            lock (envInfoList)
            {
                foreach (DTSEnvInvestorInfo envInfo in envInfoList)
                {
                    TreeNode envNode = new TreeNode(envInfo.EnvironmentName);
                    envNode.Tag = envInfo;
                    foreach (CheckedInvesotrInfo investor in envInfo.CheckedInvesotrInfoList)
                    {
                        if (accountType != "" && investor.AccountType != accountType)
                        {
                            continue;
                        }
                        TreeNode node = new TreeNode(string.Format("{0} {1} {2}", investor.InvestorID, investor.AccountTypeTitle, investor.CounterPartyCodeTitle));
                        node.Tag = investor;
                        envNode.Nodes.Add(node);
                    }
                    this.m_tree.Nodes.Add(envNode);
                }
            }
            this.m_tree.ExpandAll();
        }

        private void m_tree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            CheckedInvesotrInfo investor = e.Node.Tag as CheckedInvesotrInfo;
            if (investor == null || this.GetDTSEnvironmentInfoHandler == null)
            {
                return;
            }
            DTSEnvInvestorInfo envInfo = (DTSEnvInvestorInfo)e.Node.Parent.Tag;
            this.GetDTSEnvironmentInfoHandler(envInfo.EnvironmentName, envInfo.CompanyCode, investor);
        }
    }
}
