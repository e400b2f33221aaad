/*
 * A dialog that creates one of four things from XML-listed templates: a project, a Lua file, a
 * sample project or a strategy inside the open project. The constructor picks the template
 * category and trims the layout, and Load fills the type tree and the category combo from the
 * system or user config. Selecting a tree node fills the list view through LoadTemplate, and
 * selecting an item shows its description and proposes an unused name through SetFileNameText. OK
 * dispatches on newTypeEnum to one Create method, which copies template files, records them
 * through StrategyManager or GDSFile, hands the result to ParentMainForm and closes. newTypeEnum
 * is shared state that LoadTemplate overwrites from the selected template type, so the action OK
 * runs follows the last selected tree node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;

using StrategyStudio.BLL;
using StrategyStudio.Common;
using StrategyStudio.MainForms;

using LuaTemplate;
using DesignView.Util;
using log4net;
using System.Reflection;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;

namespace LuaMaker.Dialogs
{
    public partial class NewProjectForm : Form
    {
        /// <summary>
        /// Main window that receives the created file or project. The caller must set it through
        /// ParentMainForm before OK is pressed, because every Create method calls into it.
        /// </summary>
        private MainForm m_ParentMainForm;
        private string strategyName;
        /// <summary>
        /// False unless the two-argument constructor sets it. It chooses between the system and
        /// user Lua folders and their config files in Load, CreateFile and the constructor.
        /// </summary>
        private bool blSystemStrategy;
        /// <summary>
        /// Category text that the caller presets through LuaType. Load copies it into cbbLuaType
        /// after filling the list, so a value that is not in the list still shows as typed text.
        /// </summary>
        private string luaType;
        /// <summary>
        /// Decides which Create method okBtn_Click runs. The constructor sets it first, and
        /// LoadTemplate replaces it whenever a template type with a known Type string is selected.
        /// </summary>
        private NewTypeEnum newTypeEnum;


        public MainForm ParentMainForm
        {
            get { return m_ParentMainForm; }
            set { m_ParentMainForm = value; }
        }

        public string StrategyName
        {
            get { return strategyName; }
            set { strategyName = value; }
        }

        /// <summary>
        /// Read-only, because the value is fixed by the constructor that receives systemStrategy.
        /// </summary>
        public bool BlSystemStrategy
        {
            get { return blSystemStrategy; }
        }
        public string LuaType
        {
            get { return luaType; }
            set { luaType = value; }
        }

        /// <summary>
        /// Category key that loadTemplateType passes to the template-type lookup. It stays at the
        /// project category unless the constructor switches it to the file or strategy category.
        /// </summary>
        string template = "TemplateProjectType";

        static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        public NewProjectForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only CreateFile and CreateStrategy change the layout. Both hide the location row and the
        /// new-folder box, shrink bottomPanel and move the remark row and buttons up. CreatePorject
        /// only sets the title again, and CreateSample keeps the designer layout.
        /// </summary>
        public NewProjectForm(NewTypeEnum newTypeEnum)
            : this()
        {
            this.newTypeEnum = newTypeEnum;
            switch (this.newTypeEnum)
            {
                case NewTypeEnum.CreatePorject:
                    this.Text = "新建项目";
                    break;
                case NewTypeEnum.CreateFile:
                    this.template = "TemplateFileType";
                    this.Text = "新建文件";
                    this.projectTypeLbl.Text = "类型(C):";
                    this.pathLbl.Visible = this.pathCombobox.Visible = this.browseLbl.Visible = this.CB_NewFolder.Visible = false;
                    this.okBtn.Text = "打开";
                    // With the designer height of 157, this leaves 117. The 40 pixels removed
                    // cover the hidden location row.
                    this.bottomPanel.Height -= 40;
                    // The buttons are children of bottomPanel, like the top-docked bottomTopPanel.
                    // After the move they overlap that panel's area, so they are raised in z-order
                    // to stay visible and clickable.
                    this.okBtn.BringToFront();
                    this.cancelBtn.BringToFront();

                    // txtMark goes from 85 to 60, into the slot of the hidden path combo at 59.
                    // The label in the left column is aligned to the same top.
                    this.lblMark.Top = this.txtMark.Top = this.txtMark.Top - 25;
                    // 122 becomes 107. cancelBtn then copies that Y, so both buttons stay on one
                    // row.
                    this.okBtn.Location = new Point(this.okBtn.Location.X, this.okBtn.Location.Y - 15);
                    this.cancelBtn.Location = new Point(this.cancelBtn.Location.X, this.okBtn.Location.Y);
                    break;
                case NewTypeEnum.CreateStrategy:
                    this.template = "TemplateStrategyType";
                    this.Text = "新建策略";
                    this.projectTypeLbl.Text = "策略(S):";
                    this.pathLbl.Visible = this.pathCombobox.Visible = this.browseLbl.Visible = this.CB_NewFolder.Visible = false;
                    this.okBtn.Text = "创建";
                    // 157 becomes 127, a smaller cut than for CreateFile because the remark row
                    // moves up by only 30.
                    this.bottomPanel.Height -= 30;
                    this.okBtn.BringToFront();
                    this.cancelBtn.BringToFront();
                    // lblMark goes from 86 to 56, and txtMark takes the same top so the label and
                    // its box line up.
                    this.lblMark.Location = new Point(this.lblMark.Location.X, this.lblMark.Location.Y - 30);
                    this.txtMark.Top = this.lblMark.Top;
                    this.okBtn.Location = new Point(this.okBtn.Location.X, this.okBtn.Location.Y - 15);
                    this.cancelBtn.Location = new Point(this.cancelBtn.Location.X, this.okBtn.Location.Y);
                    break;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        ///<param name="newTypeEnum">新建类型</param>
        ///<param name="systemStrategy">是否为系统策略</param>
        public NewProjectForm(NewTypeEnum newTypeEnum, bool systemStrategy)
            : this(newTypeEnum)
        {
            // Runs after the one-argument constructor has already applied the layout and title for
            // newTypeEnum.
            blSystemStrategy = systemStrategy;
            switch (this.newTypeEnum)
            {
                // Only the file mode presets the target folder here. The folder is created if
                // missing, so the Directory.GetFiles call in SetFileNameText finds a readable path
                // once an item is selected.
                case NewTypeEnum.CreateFile:
                    {
                        if (blSystemStrategy)
                        {
                            this.pathCombobox.Text = Application.StartupPath + Strings.SystemModeLuaPath;
                        }
                        else
                        {
                            this.pathCombobox.Text = Application.StartupPath + Strings.UserModelLuaPath;
                        }

                        if (!System.IO.Directory.Exists(pathCombobox.Text))
                        {
                            System.IO.Directory.CreateDirectory(pathCombobox.Text);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Only the name box and path combo track the form width. They keep a 6-pixel margin on
        /// each side of centre, so a centre width of 502 gives 490.
        /// </summary>
        private void NewProjectForm_SizeChanged(object sender, EventArgs e)
        {
            this.nameTxt.Width = this.centre.Width - 12;
            this.pathCombobox.Width = this.centre.Width - 12;
        }

        /// <summary>
        /// blSystemStrategy picks which config supplies the category list. Both loaders fill the
        /// template tree the same way.
        /// </summary>
        private void NewProjectForm_Load(object sender, EventArgs e)
        {
            if (blSystemStrategy)
            {
                LoadSystemStrategy();
            }
            else
            {
                LoadLocalStrategy();
            }
        }

        private void LoadSystemStrategy()
        {
            // Unlike the user loader, this always points the path combo at the system Lua folder
            // under the startup path.
            pathCombobox.Text = Application.StartupPath + Strings.SystemModeLuaPath;
            loadTemplateType(template);
            // The list view fills here only if the tree already has a selection. Otherwise it
            // fills later, when AfterSelect calls LoadTemplate.
            if (projectTypeTV.SelectedNode != null)
            {
                LoadTemplate(projectTypeTV.SelectedNode);
            }

            string configPath = Application.StartupPath + Strings.SysStrategyConfigPath;
            StrategyManager luaManager = new StrategyManager();
            // Category names come from the system strategy config. They are appended to any items
            // already in the combo.
            List<string> luaTypeAttrs = luaManager.GetSystemModelTypes(configPath);
            foreach (string type in luaTypeAttrs)
            {
                this.cbbLuaType.Items.Add(type);
            }
            this.cbbLuaType.Text = luaType;
        }

        private void LoadLocalStrategy()
        {
            loadTemplateType(template);
            if (projectTypeTV.SelectedNode != null)
            {
                LoadTemplate(projectTypeTV.SelectedNode);
            }

            string configPath = Application.StartupPath + Strings.StrategyConfigPath;
            StrategyManager luaManager = new StrategyManager();
            // Each UserModelCategory node under the user strategy config contributes its name
            // attribute as one combo entry.
            XmlNodeList luaTypeAttrs = luaManager.GetXmlNodes(configPath, @"InvestmentDatabase/Strategys/Strategy/UserModel/UserModelCategory");
            foreach (XmlNode xmlNode in luaTypeAttrs)
            {
                this.cbbLuaType.Items.Add(xmlNode.Attributes["name"].Value.ToString());
            }
            this.cbbLuaType.Text = luaType;
        }

        /// <summary>
        /// 根据类型加载模版
        /// </summary>
        /// <param name="templateType"></param>
        private void loadTemplateType(string templateType)
        {
            // Clearing first means repeated calls replace the tree rather than append to it. The
            // images stay cached in imageList2 across calls.
            this.projectTypeTV.Nodes.Clear();
            List<TemplateProjectType> templateList = XmlHandler_TemplateProjectType.GetInstance().FindAll(templateType);
            foreach (TemplateProjectType tnp in templateList)
            {
                TreeNode tn = new TreeNode(tnp.Name);
                // The image key is the full path, so two template types that share an icon file
                // load it only once.
                string imagepath = Application.StartupPath + tnp.ImagePath;
                tn.Tag = tnp;
                if (!String.IsNullOrEmpty(tnp.ImagePath) && !this.imageList2.Images.Keys.Contains(imagepath))
                {
                    // A file that cannot be read is skipped silently. The node then keeps a key
                    // that imageList2 does not contain.
                    try
                    {
                        this.imageList2.Images.Add(imagepath, Image.FromFile(imagepath));
                    }
                    catch
                    {
                    }
                }
                // The key is assigned even when ImagePath is empty; in that case the key is just
                // the startup path.
                tn.ImageKey = imagepath;
                tn.SelectedImageKey = imagepath;
                this.projectTypeTV.Nodes.Add(tn);
            }
        }

        /// <summary>
        /// tptNode only decides whether the list is rebuilt. The templates shown come from the
        /// tree's current SelectedNode and its TemplateProjectType tag.
        /// </summary>
        public void LoadTemplate(TreeNode tptNode)
        {
            if (tptNode != null)
            {
                this.modellistView.Clear();
                this.modellistView.GridLines = false;
                this.modellistView.MultiSelect = false;
                this.modellistView.View = View.LargeIcon;
                if (this.projectTypeTV.SelectedNode.Tag != null)
                {
                    TemplateProjectType tpt = this.projectTypeTV.SelectedNode.Tag as TemplateProjectType;
                    // The comparison is case-insensitive, so "Lua" and "lua" both select
                    // CreateFile. Any other Type string leaves newTypeEnum as it was.
                    switch (tpt.Type.ToLower())
                    {
                        case "project":
                            newTypeEnum = NewTypeEnum.CreatePorject;
                            break;
                        case "sample":
                            newTypeEnum = NewTypeEnum.CreateSample;
                            break;
                        case "strategy":
                            newTypeEnum = NewTypeEnum.CreateStrategy;
                            break;
                        case "lua":
                            newTypeEnum = NewTypeEnum.CreateFile;
                            break;
                    }
                    // Templates are looked up by the type's Target and Name. Each one becomes a
                    // large-icon item tagged with its TemplateProject, which later handlers read
                    // back.
                    List<TemplateProject> tpL = XmlHandler_TemplateProjcet.GetInstance().FindByType(tpt.Target, tpt.Name);
                    if (tpL.Count > 0)
                    {
                        string path = Application.StartupPath;
                        for (int i = 0; i < tpL.Count; i++)
                        {
                            string imagepath = path + tpL[i].ImagePath;
                            ListViewItem lvi = new ListViewItem(tpL[i].Name);
                            lvi.Tag = tpL[i];
                            // Same path-keyed caching as the tree icons, but in imageList1 at
                            // 40x40.
                            if (!String.IsNullOrEmpty(tpL[i].ImagePath) && !this.imageList1.Images.Keys.Contains(imagepath))
                            {
                                try
                                {
                                    this.imageList1.Images.Add(imagepath, Image.FromFile(imagepath));
                                }
                                catch
                                {
                                }
                            }
                            lvi.ImageKey = imagepath;
                            this.modellistView.Items.Add(lvi);
                        }


                    }
                }
            }
            // Selecting the first item raises SelectedIndexChanged. That fills desTxt and proposes
            // a name, so a fresh list always arrives with a suggestion.
            if (this.modellistView.Items.Count > 0)
            {
                this.modellistView.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Proposes the first name of the form item text plus a number from 1 to 100 that no file
        /// in the path combo's folder already has. The comparison is case-insensitive and uses file
        /// names only.
        /// </summary>
        private void SetFileNameText()
        {
            try
            {
                string[] fileFullNames = System.IO.Directory.GetFiles(pathCombobox.Text);

                // For example, in file mode with item "Demo" and a folder holding demo1.lua,
                // "Demo1.lua" matches, so the loop moves on and "Demo2.lua" is written to nameTxt.
                // If all 100 candidates exist, nameTxt is left unchanged.
                for (int i = 1; i <= 100; i++)
                {
                    string fileName = string.Empty;

                    switch (newTypeEnum)
                    {
                        case NewTypeEnum.CreatePorject:
                            // Project and strategy names use the first item's text, while file
                            // mode uses the selected item. Strategy names get no extension, so
                            // they only clash with extensionless files.
                            fileName = this.modellistView.Items[0].Text + i.ToString() + ".gds";
                            break;
                        case NewTypeEnum.CreateFile:
                            fileName = this.modellistView.SelectedItems[0].Text + i.ToString() + ".lua";
                            break;
                        case NewTypeEnum.CreateStrategy:
                        default:
                            fileName = this.modellistView.Items[0].Text + i.ToString();
                            break;
                    }
                    bool exist = false;
                    foreach (var _fileName in fileFullNames)
                    {
                        string fn = System.IO.Path.GetFileName(_fileName);
                        if (fileName.ToLower() == fn.ToLower())
                        {
                            exist = true;
                            break;
                        }
                    }
                    if (!exist)
                    {
                        this.nameTxt.Text = fileName;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as an unreadable or missing folder, is logged and shown. The
                // name box then keeps its previous text.
                log.Error(ex);
                MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void projectTypeTV_AfterSelect(object sender, TreeViewEventArgs e)
        {
            LoadTemplate(e.Node);
        }

        private void modellistView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when an item is deselected, with no selection. The
            // guard skips that case and any item whose tag is not a TemplateProject.
            if (this.modellistView.SelectedItems != null && modellistView.SelectedItems.Count > 0
                && this.modellistView.SelectedItems[0].Tag != null
                && this.modellistView.SelectedItems[0].Tag is TemplateProject)
            {
                TemplateProject tp = this.modellistView.SelectedItems[0].Tag as TemplateProject;
                desTxt.Text = tp.Description;
                SetFileNameText();
            }
        }

        private void browseLbl_Click(object sender, EventArgs e)
        {
            // The browser opens at the desktop root with C: preselected. Cancelling leaves the
            // path combo as it was.
            this.folderBrowserDialog1.RootFolder = Environment.SpecialFolder.Desktop;
            this.folderBrowserDialog1.SelectedPath = @"C:";
            this.folderBrowserDialog1.ShowNewFolderButton = true;
            this.folderBrowserDialog1.Description = @"请选择输出目录";
            if(this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                this.pathCombobox.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            // The Create methods also call this to close the dialog after they set DialogResult.
            this.Close();
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // The branch follows newTypeEnum as last set by LoadTemplate, not only the
                // constructor argument.
                switch (newTypeEnum)
                {
                    case NewTypeEnum.CreatePorject:
                        CreateNewProject();
                        break;
                    case NewTypeEnum.CreateFile:
                        CreateFile();
                        break;
                    case NewTypeEnum.CreateSample:
                        CreateSample();
                        break;
                    case NewTypeEnum.CreateStrategy:
                        CreateStrategy();
                        break;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cancelBtn_Click(null, null);
            }

        }

        /// <summary>
        /// 创建Lua文件
        /// </summary>
        /// <returns></returns>
        private void CreateFile()
        {
            // Checks run in a fixed order, and each failure returns before anything is written.
            // The order is name characters, duplicate function name, category characters, template
            // selection, existing target, then template file. Only then is the template copied,
            // recorded in the config and opened.
            string theLuaType = this.cbbLuaType.Text.Trim();
            string LuaFile = string.Empty;
            //判断是否含有中文字符或特殊字符
            this.nameTxt.Text = Path.GetExtension(nameTxt.Text) == ".lua" ? nameTxt.Text : nameTxt.Text + ".lua";
            // "MyFunc" becomes "MyFunc.lua" and "MyFunc" is checked. The extension test is
            // case-sensitive, so "a.LUA" becomes "a.LUA.lua".
            string ErrMsg = Tools.IsHzOrSpecChar(Path.GetFileNameWithoutExtension(this.nameTxt.Text.Trim()));
            if (ErrMsg != "")
            {
                MessageBox.Show(string.Format(Strings.IsHzOrSpecCharErrMsg, "名称", ErrMsg), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            //判断目录是否重名
            string duplicate = Tools.CheckDuplicationLuaFile(nameTxt.Text.Trim());
            // Tools returns an empty string when no duplicate was found. Otherwise its text is
            // shown in front of the message.
            if (duplicate != "")
            {
                MessageBox.Show(duplicate + "\n目录已经有同名的函数！请重新命名！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // An empty category is allowed and is passed to the config unchanged. Only non-empty
            // text is checked for characters.
            if (!string.IsNullOrEmpty(theLuaType))
            {
                ErrMsg = Tools.IsHzOrSpecChar(theLuaType);
                if (ErrMsg != "")
                {
                    MessageBox.Show(string.Format(Strings.IsHzOrSpecCharErrMsg, "类型", ErrMsg), "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            // The target is the folder that the constructor showed for the mode: system or user.
            LuaFile = Application.StartupPath + (blSystemStrategy ? Strings.SystemModeLuaPath : Strings.UserModelLuaPath) + this.nameTxt.Text.Trim();
            string remark = this.txtMark.Text.Trim();
            TemplateProject tp = null;

            if (this.modellistView.SelectedItems != null && this.modellistView.SelectedItems.Count > 0)
            {
                tp = this.modellistView.SelectedItems[0].Tag as TemplateProject;
            }

            if (tp == null)
            {
                MessageBox.Show("请选择要新建的Lua文件模板！", "模板为空", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string LuaTemplate = Application.StartupPath + tp.Folder + tp.TemplateFile;
            // An existing target stops here with a message, so the copy below never has to
            // overwrite a file.
            if (File.Exists(LuaFile))
            {
                MessageBox.Show("文件 ：" + this.nameTxt.Text + "已经存在，用户模块Lua文件不能重名。请选择一个唯一的名称。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A missing template ends the dialog with Cancel rather than leaving it open.
            if (!File.Exists(LuaTemplate))
            {
                string msg = "模版文件不存在！ 请重新安装或联系客服人员！";
                MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.Cancel;
                log.Error(msg);
                cancelBtn_Click(null, null);
                return;
            }

            File.Copy(LuaTemplate, LuaFile);
            // The config file matches the mode. The system call takes an extra empty argument
            // before the file name, and both record only the file name, not the full path.
            string configPath = Application.StartupPath + (blSystemStrategy ? Strings.SysStrategyConfigPath : Strings.StrategyConfigPath);
            StrategyManager sgManager = new StrategyManager();
            if (blSystemStrategy)
            {
                sgManager.AddSystemModelLuaFile(configPath, theLuaType, string.Empty, Path.GetFileName(LuaFile), remark);
            }
            else
            {
                sgManager.AddUserModelLuaFile(configPath, theLuaType, Path.GetFileName(LuaFile), remark);
            }

            // The parent opens the new file; the dialog then closes with OK.
            this.m_ParentMainForm.OpenNewLuaFile(LuaFile, false, "");
            this.DialogResult = DialogResult.OK;
            this.cancelBtn_Click(null, null);
        }

        /// <summary>
        /// 创建新的DZH项目
        /// </summary>
        /// <returns></returns>
        private void CreateNewProject()
        {
            DialogResult result;
            // A missing target folder can be created after confirmation. Answering No returns and
            // leaves the dialog open.
            if (!System.IO.Directory.Exists(this.pathCombobox.Text))
            {
                result = MessageBox.Show("路径：" + this.pathCombobox.Text + "不存在，是否需要创建该路径？", "提示",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    System.IO.Directory.CreateDirectory(this.pathCombobox.Text);
                }
                else
                {
                    return;
                }
            }
            // "Alpha" becomes "Alpha.gds", and prjName strips the extension back to "Alpha". With
            // folder D:\Work, the call gets D:\Work\Alpha.gds, which CreateProject then moves into
            // a subfolder.
            this.nameTxt.Text = Path.GetExtension(nameTxt.Text) == ".gds" ? nameTxt.Text : nameTxt.Text + ".gds";
            string prjName = Path.GetFileName(nameTxt.Text).Replace(Path.GetExtension(nameTxt.Text), "");

            // The arguments ask for a subfolder, allow overwriting an existing project, and set
            // strategy kind "0" with the remark as description.
            CreateProject(Path.Combine(this.pathCombobox.Text, prjName + ".gds"), prjName, true, true, "0", this.txtMark.Text);
        }

        /// <summary>
        /// DeleteXML true lets an existing project be replaced after confirmation and copies both
        /// templates. DeleteXML false refuses any folder that already holds a .gds file, and it
        /// copies only the Lua template and only when that file is missing. Returns true when the
        /// project file has been written and handed to the parent.
        /// </summary>
        public bool CreateProject(string path, string prjName, bool isCreateDirectory, bool DeleteXML, string strategyKind, string description)
        {
            string gdsPath = string.Empty;
            string luaPath = string.Empty;
            string configPath = string.Empty;
            if (!DeleteXML)
            {
                // This check looks at the directory of path, not at the project subfolder created
                // below.
                FileInfo[] files = new DirectoryInfo(Path.GetDirectoryName(path)).GetFiles();

                foreach (FileInfo file in files)
                {
                    if (file.Extension.ToLower() == ".gds")
                    {
                        MessageBox.Show("目录:" + Path.GetDirectoryName(path)
                            + "已经有DTS项目文件，不能在此文件下再创建项目\n请重新选择目录", "已存在DTS文件",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        return false;
                    }
                }
            }

            if (isCreateDirectory)
            {
                if (!Directory.Exists(Path.GetDirectoryName(path) + "\\" + prjName))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path) + "\\" + prjName);
                }
                gdsPath = Path.GetDirectoryName(path)
                    + "\\" + prjName + "\\" + prjName + ".gds";
                luaPath = Path.GetDirectoryName(path)
                    + "\\" + prjName + "\\" + prjName + ".lua";
                configPath = Path.GetDirectoryName(path)
                    + "\\" + prjName + "\\" + prjName + ".xml";
            }
            else
            {
                gdsPath = Path.GetDirectoryName(path) + "\\" + prjName + ".gds";
                luaPath = Path.GetDirectoryName(path) + "\\" + prjName + ".lua";
                configPath = Path.GetDirectoryName(path) + "\\" + prjName + ".xml";
            }

            string luaTemplatePath = Application.StartupPath + "\\Template\\NormalPrj\\Empty.lua";
            string configTemplatePath = Application.StartupPath + "\\Template\\NormalPrj\\Empty.xml";

            // The project file lists the Lua file by name only, relative to the project file.
            string[] luaNames = new string[] { Path.GetFileName(luaPath) };

            if (File.Exists(gdsPath))
            {
                if (!DeleteXML)
                {
                    MessageBox.Show("目录:" + path + "下已经存在DTS项目,\n不允许创建，请重新选择目录"
                        , "提示", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    return false;
                }
                else
                {
                    // The default button is No. Yes deletes the project, Lua and config files so
                    // the copies below can create them again.
                    DialogResult result = System.Windows.Forms.MessageBox.Show("项目文件 ：" + gdsPath
                        + "已经存在，是否要覆盖？" + Environment.NewLine + "选择“是”将同时删除改项目内的所有文件！ 选择“否”退出！", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (result == DialogResult.Yes)
                    {
                        if (DeleteXML)
                        {
                            File.Delete(gdsPath);
                            File.Delete(luaPath);
                            File.Delete(configPath);
                        }
                    }
                    else
                    {
                        cancelBtn_Click(null, null);
                        return false;
                    }
                }
            }

            // The project file is written with the config path, the Lua name list, the strategy
            // kind and the description.
            GDSFile xmlWriter = new GDSFile(gdsPath);
            xmlWriter.WriteGdsFile(LogInfo.BRIVIFENUserID, configPath, luaNames, strategyKind, description, string.Empty);

            if (!File.Exists(configTemplatePath) || !File.Exists(luaTemplatePath))
            {
                string msg = "模版文件不存在！ 请重新安装或联系客服人员！";
                MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = DialogResult.Cancel;
                log.Error(msg);
                cancelBtn_Click(null, null);
                return false;
            }
            // File.Copy does not overwrite here, which works because the target files were either
            // absent or deleted above.
            if (DeleteXML)
            {
                File.Copy(configTemplatePath, configPath);
                File.Copy(luaTemplatePath, luaPath);
            }
            else
            {
                if (!File.Exists(luaPath))
                    File.Copy(luaTemplatePath, luaPath);
            }

            //打开项目
            this.m_ParentMainForm.DTSProjectFileName = gdsPath;
            // The parent learns the new project only through DTSProjectFileName, set just above.
            // The OK result tells the caller to act on it.
            this.DialogResult = DialogResult.OK;
            this.cancelBtn_Click(null, null);
            return true;
        }

        //创建示例
        private void CreateSample()
        {
            // Copies a sample template folder into a new subfolder named after the project. The
            // .xml file becomes the config, and a .gds file named after that .xml lists the Lua
            // files; the parent then opens it.
            if (this.modellistView.SelectedItems == null || this.modellistView.SelectedItems.Count < 1)
            {
                return;
            }

            TemplateProject tp = this.modellistView.SelectedItems[0].Tag as TemplateProject;
            // An empty Folder in the template entry is reported as a configuration error.
            if (tp == null || string.IsNullOrEmpty(tp.Folder))
            {
                MessageBox.Show("模板：" + tp.Name + "配置错误，请检查配置文件!",
                    "配置错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Folder is concatenated directly with the startup path and later with file names, so
            // it must begin and end with a path separator.
            string templatePath = Application.StartupPath + tp.Folder;
            if (!System.IO.Directory.Exists(templatePath))
            {
                MessageBox.Show("模板：" + tp.Name + "不存在!",
                    "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DialogResult result;
            if (!System.IO.Directory.Exists(this.pathCombobox.Text))
            {
                result = MessageBox.Show("路径：" + this.pathCombobox.Text + "不存在，是否需要创建该路径？", "提示",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    System.IO.Directory.CreateDirectory(this.pathCombobox.Text);
                }
                else
                {
                    return;
                }
            }

            this.nameTxt.Text = Path.GetExtension(nameTxt.Text) == ".gds" ? nameTxt.Text : nameTxt.Text + ".gds";
            // The folder path is joined with Path.Combine, so pathCombobox.Text may end with or
            // without a separator. For example, "D:\Work" with "demo.gds" gives "D:\Work\demo\".
            string newFilePath = Path.Combine(this.pathCombobox.Text,
                Path.GetFileNameWithoutExtension(nameTxt.Text)) + "\\";

            // An existing subfolder is refused only if it already holds a .gds file. Otherwise its
            // same-named files are overwritten by the copy below.
            if (Directory.Exists(newFilePath))
            {
                DirectoryInfo theFolder = new DirectoryInfo(newFilePath);
                FileInfo[] files = theFolder.GetFiles();

                foreach (FileInfo file in files)
                {
                    if (file.Extension.ToLower() == ".gds")
                    {
                        MessageBox.Show("目录:" + Path.GetDirectoryName(pathCombobox.Text)
                            + "已经有DTS项目文件，不能在此文件下再创建项目\n请重新选择目录", "已存在DTS文件",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            Directory.CreateDirectory(newFilePath);

            DirectoryInfo folder = new DirectoryInfo(templatePath);
            FileInfo[] fls = folder.GetFiles();
            string gdsName = string.Empty;
            List<string> LuaFileNames = new List<string>();
            foreach (FileInfo file in fls)
            {
                // If the template holds several .xml files, the last one enumerated becomes the
                // config. If it holds none, gdsName stays empty and the project file is named just
                // ".gds".
                File.Copy(templatePath + file.Name, newFilePath + file.Name, true);
                // The extension tests are case-sensitive. A ".LUA" file is still copied but is not
                // listed in the project file.
                if (file.Extension == ".xml")
                {
                    gdsName = file.Name;
                }
                else if (file.Extension == ".lua")
                {
                    LuaFileNames.Add(file.Name);
                }
            }
            string gdsConfigFileName = Path.GetFileNameWithoutExtension(gdsName)
                + ".gds";
            GDSFile xmlWriter = new GDSFile(newFilePath + gdsConfigFileName);
            xmlWriter.WriteGdsFile(LogInfo.BRIVIFENUserID, gdsName, LuaFileNames.ToArray(), "0", this.txtMark.Text, string.Empty);
            // The parent opens the new project file itself here, instead of receiving it through
            // DTSProjectFileName as in CreateProject.
            this.Visible = false;
            this.m_ParentMainForm.OpenProject(newFilePath + gdsConfigFileName);

            this.cancelBtn_Click(null, null);
        }

        /// <summary>
        /// 创建策略
        /// </summary>
        /// <returns></returns>
        private void CreateStrategy()
        {
            // Adds a strategy to the project the parent has open. The new name must be unused, and
            // the template's config must not already be in the project folder. The config and Lua
            // files are copied in, the strategy is recorded in the project file, and the new
            // config opens in the parent.
            if (this.modellistView.SelectedItems == null || this.modellistView.SelectedItems.Count < 1)
            {
                return;
            }

            string projectPath = this.m_ParentMainForm.DTSProjectFileName;
            if (string.IsNullOrEmpty(projectPath) || !File.Exists(projectPath))
            {
                MessageBox.Show("请选择一个有效的解决方案。", "无效解决方案!",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string xmlName = this.nameTxt.Text.Trim();
            StrategyManager manager = new StrategyManager();
            // The names are compared exactly and case-sensitively against the Name elements under
            // /DtsProject/Strategy.
            XmlNodeList xmlNodeList = manager.GetXmlNodes(projectPath, @"/DtsProject/Strategy/Name");
            List<string> nextNodes = new List<string>();

            foreach (XmlNode nextNode in xmlNodeList)
            {
                nextNodes.Add(nextNode.InnerText);
            }
            if (nextNodes.Contains(xmlName))
            {
                MessageBox.Show("策略：" + xmlName + "已经存在，请重新输入策略名称。",
                    "策略名称重复", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string projectFolderPath = Path.GetDirectoryName(projectPath);
            TemplateProject tp = this.modellistView.SelectedItems[0].Tag as TemplateProject;
            string xmlConfig = tp.Name + ".xml";
            // A template named "Grid" copies Grid.xml into the project folder. Because that file
            // name is fixed, each template can be added to a project only once.
            if (File.Exists(projectFolderPath + "\\" + xmlConfig))
            {
                MessageBox.Show("模板策略：" + tp.Name + "已经存在,一个项目只能有一个相同的策略。"
                    , "模板策略重复", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The template config is expected at startup path + Folder + Name.xml. Folder must
            // carry separators at both ends, as in CreateSample.
            string xmlConfigPath = Application.StartupPath + tp.Folder
                + tp.Name + ".xml";
            string templatePath = Application.StartupPath + tp.Folder;
            File.Copy(xmlConfigPath, projectFolderPath + "\\" + xmlConfig);

            // Every .lua file in the template folder is listed, even when its copy fails because
            // the project already has that file. The new strategy then refers to the existing
            // copy.
            FileInfo[] fls = new DirectoryInfo(templatePath).GetFiles();
            List<string> LuaFileNames = new List<string>();
            foreach (FileInfo file in fls)
            {
                if (file.Extension == ".lua")
                {
                    LuaFileNames.Add(file.Name);
                    try
                    {
                        File.Copy(templatePath + file.Name,
                            projectFolderPath + "\\" + file.Name);
                    }
                    catch
                    {   // 防止策略间有重名Lua文件
                    }
                }
            }
            // Kind "1" is recorded here, while project and sample creation pass "0".
            manager.AddStrategy(projectPath, xmlName,
                xmlConfig, LuaFileNames, "1", this.txtMark.Text);
            this.Visible = false;
            this.m_ParentMainForm.OpenNewXMLFile(projectFolderPath + "\\" + xmlConfig, true);
            this.DialogResult = DialogResult.OK;
            this.cancelBtn_Click(null, null);
        }

        /// <summary>
        /// A double-click runs the same path as the OK button, including its error handling.
        /// </summary>
        private void modellistView_DoubleClick(object sender, EventArgs e)
        {
            okBtn_Click(null, null);
        }
    }
}
