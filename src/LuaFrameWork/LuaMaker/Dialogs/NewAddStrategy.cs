/*
 * A dialog collects a strategy name, a category and a description; the category list comes from
 * the strategies already registered in the local or system config file. On OK it validates the
 * input and refuses a name whose .gds already exists. It then has NewProjectForm build the project
 * in the strategy directory and registers the .gds under the chosen category. DialogResult.OK is
 * set only after both steps succeed, so any failure leaves the dialog open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DesignView.Util;
using StrategyStudio.BLL;
using StrategyStudio.Common;
using StrategyStudio.MainForms;

namespace LuaMaker.Dialogs
{
    /// <summary>
    /// 新建策略：在策略目录下按空策略模板建项目(.gds、.lua、.xml)，并登记到本地或系统策略管理文件的分类下
    /// </summary>
    public class NewAddStrategy : Form
    {
        private readonly bool isSystemStrategy;
        private readonly TextBox txtName = new TextBox();
        private readonly ComboBox cbbCategory = new ComboBox();
        private readonly TextBox txtDescription = new TextBox();

        public NewAddStrategy(string categoryType, bool isSystemStrategy)
        {
            this.isSystemStrategy = isSystemStrategy;
            Text = "新建策略";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(360, 170);
            Controls.Add(new Label { Text = "策略名称：", Bounds = new Rectangle(12, 15, 80, 20) });
            Controls.Add(new Label { Text = "策略分类：", Bounds = new Rectangle(12, 45, 80, 20) });
            Controls.Add(new Label { Text = "描述：", Bounds = new Rectangle(12, 75, 80, 20) });
            txtName.SetBounds(100, 12, 248, 21);
            cbbCategory.SetBounds(100, 42, 248, 21);
            txtDescription.SetBounds(100, 72, 248, 50);
            txtDescription.Multiline = true;
            foreach (string category in Categories()) cbbCategory.Items.Add(category);
            // A category passed in is shown even if no registered strategy uses it. With null, the
            // first existing category is preselected, or the box is left empty when there are
            // none.
            cbbCategory.Text = categoryType ?? (cbbCategory.Items.Count > 0 ? cbbCategory.Items[0].ToString() : string.Empty);
            Button btnOK = new Button { Text = "确定", Bounds = new Rectangle(192, 135, 75, 23) };
            btnOK.Click += btnOK_Click;
            Button btnCancel = new Button { Text = "取消", Bounds = new Rectangle(273, 135, 75, 23), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { txtName, cbbCategory, txtDescription, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// LocalStrategy或SystemStrategy
        /// </summary>
        public string StrategyType
        {
            get { return isSystemStrategy ? "SystemStrategy" : "LocalStrategy"; }
        }

        private string ConfigPath
        {
            get { return Application.StartupPath + (isSystemStrategy ? Strings.SysStrategyConfigPath : Strings.StrategyConfigPath); }
        }

        /// <summary>
        /// Returns distinct non-empty categories in the order their strategies appear in the
        /// config. A missing config file gives an empty list; other exceptions reach the
        /// constructor.
        /// </summary>
        private List<string> Categories()
        {
            List<string> categories = new List<string>();
            try
            {
                StrategyManager manager = new StrategyManager();
                foreach (StrategyNode node in isSystemStrategy ? manager.GetSystemStrategys(ConfigPath) : manager.GetLocalStrategys(ConfigPath))
                {
                    if (!string.IsNullOrEmpty(node.Category) && !categories.Contains(node.Category)) categories.Add(node.Category);
                }
            }
            catch (FileNotFoundException)
            {
            }
            return categories;
        }

        /// <summary>
        /// 系统策略放在安装目录的lua\sysss下(配置里记相对它的路径)，本地策略放在用户设置的项目目录(没有时为lua\user)下
        /// </summary>
        private string StrategyDirectory()
        {
            if (isSystemStrategy) return Application.StartupPath + Strings.sysssPath;
            string projectDirectory = new RegistryHelp().ReadRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, Strings.AlmetroKeyPath, "ProjectDirectory");
            // Trailing backslashes are trimmed and exactly one is added back, so C:\work and
            // C:\work\ both become C:\work\.
            return string.IsNullOrEmpty(projectDirectory) ? Application.StartupPath + "\\lua\\user\\" : projectDirectory.TrimEnd('\\') + "\\";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            string category = cbbCategory.Text.Trim();
            // The name becomes both a folder name and a file name, so characters invalid in a file
            // name, including path separators, are rejected.
            if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageBox.Show(this, "请输入有效的策略名称。", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (category.Length == 0)
            {
                MessageBox.Show(this, "请选择策略分类。", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string directory = StrategyDirectory();
            // Each strategy gets its own folder named after it; name Demo gives
            // <directory>Demo\Demo.gds. Only an existing .gds blocks creation; a folder without
            // one does not.
            string gdsPath = directory + name + "\\" + name + ".gds";
            if (File.Exists(gdsPath))
            {
                MessageBox.Show(this, "策略" + name + "已经存在。", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Creates the root directory when it is missing and does nothing when it exists.
            Directory.CreateDirectory(directory);
            using (NewProjectForm project = new NewProjectForm(NewTypeEnum.CreateStrategy, isSystemStrategy))
            {
                project.ParentMainForm = MainForm.Instance;
                // If CreateProject fails, the dialog returns without a message of its own and
                // nothing is registered.
                if (!project.CreateProject(directory, name, true, true, "1", txtDescription.Text.Trim())) return;
            }
            StrategyManager manager = new StrategyManager();
            // System strategies are registered by the path relative to the system folder
            // (Demo\Demo.gds), local ones by the full .gds path.
            bool registered = isSystemStrategy
                ? manager.WriteSystemSolutionConfig(ConfigPath, category, name + "\\" + name + ".gds")
                : manager.WirteLocalSolutionConfig(ConfigPath, category, gdsPath);
            if (!registered)
            {
                MessageBox.Show(this, "登记策略" + name + "失败。", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Setting DialogResult closes the modal dialog; every earlier return leaves it open so
            // the user can correct the input.
            DialogResult = DialogResult.OK;
        }
    }
}
