namespace StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry
{
    partial class OptionSettingFrm
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionSettingFrm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView2 = new System.Windows.Forms.TreeView();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.btnModuleDefaut = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.configItemsPnl = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.settingPnl = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.setDefaultBun = new System.Windows.Forms.Button();
            this.confirmBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btnPopDefault = new System.Windows.Forms.Button();
            this.btnPopSubmit = new System.Windows.Forms.Button();
            this.btnPopCancel = new System.Windows.Forms.Button();
            this.pnlPopUp = new System.Windows.Forms.Panel();
            this.cbAll = new System.Windows.Forms.CheckBox();
            this.lblCheck = new System.Windows.Forms.Label();
            this.lblEvent = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.btnDragDefault = new System.Windows.Forms.Button();
            this.btnCloseDrag = new System.Windows.Forms.Button();
            this.btnSubmitDrag = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbDrag = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.btnAudioDefault = new System.Windows.Forms.Button();
            this.btnCloseAudio = new System.Windows.Forms.Button();
            this.btnAudioSubmit = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbNotSound = new System.Windows.Forms.RadioButton();
            this.rbSound = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbForbid = new System.Windows.Forms.RadioButton();
            this.rbRelay = new System.Windows.Forms.RadioButton();
            this.rbBeepOnce = new System.Windows.Forms.RadioButton();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.btnLayOutClose = new System.Windows.Forms.Button();
            this.btnLayOutSubmit = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cbDefaultLayOut = new System.Windows.Forms.CheckBox();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.btnDefaultStyle = new System.Windows.Forms.Button();
            this.btnStyleCancel = new System.Windows.Forms.Button();
            this.btnStyleSubmit = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.cbDefaultStyle = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbStyle = new LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseComboBox(this.components);
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.btnVkKeyDefault = new System.Windows.Forms.Button();
            this.btnVkKeyCancel = new System.Windows.Forms.Button();
            this.btnVkKeySubmit = new System.Windows.Forms.Button();
            this.panel6 = new System.Windows.Forms.Panel();
            this.cbVkKey2 = new LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseComboBox(this.components);
            this.cbVkKey1 = new LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseComboBox(this.components);
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tvVkKey = new System.Windows.Forms.TreeView();
            this.cbDialogVkKey = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.configItemsPnl.SuspendLayout();
            this.settingPnl.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.pnlPopUp.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.panel5.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.AccessibleDescription = null;
            this.splitContainer1.AccessibleName = null;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.BackgroundImage = null;
            this.splitContainer1.Font = null;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AccessibleDescription = null;
            this.splitContainer1.Panel1.AccessibleName = null;
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.BackgroundImage = null;
            this.splitContainer1.Panel1.Controls.Add(this.treeView2);
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            this.splitContainer1.Panel1.Font = null;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AccessibleDescription = null;
            this.splitContainer1.Panel2.AccessibleName = null;
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.BackgroundImage = null;
            this.splitContainer1.Panel2.Controls.Add(this.btnModuleDefaut);
            this.splitContainer1.Panel2.Controls.Add(this.button2);
            this.splitContainer1.Panel2.Controls.Add(this.button1);
            this.splitContainer1.Panel2.Font = null;
            // 
            // treeView2
            // 
            this.treeView2.AccessibleDescription = null;
            this.treeView2.AccessibleName = null;
            resources.ApplyResources(this.treeView2, "treeView2");
            this.treeView2.BackgroundImage = null;
            this.treeView2.CheckBoxes = true;
            this.treeView2.Font = null;
            this.treeView2.Name = "treeView2";
            this.treeView2.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView2_AfterCheck);
            // 
            // treeView1
            // 
            this.treeView1.AccessibleDescription = null;
            this.treeView1.AccessibleName = null;
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.BackgroundImage = null;
            this.treeView1.CheckBoxes = true;
            this.treeView1.Font = null;
            this.treeView1.Name = "treeView1";
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            // 
            // btnModuleDefaut
            // 
            this.btnModuleDefaut.AccessibleDescription = null;
            this.btnModuleDefaut.AccessibleName = null;
            resources.ApplyResources(this.btnModuleDefaut, "btnModuleDefaut");
            this.btnModuleDefaut.BackgroundImage = null;
            this.btnModuleDefaut.Font = null;
            this.btnModuleDefaut.Name = "btnModuleDefaut";
            this.btnModuleDefaut.UseVisualStyleBackColor = true;
            this.btnModuleDefaut.Click += new System.EventHandler(this.btnModuleDefaut_Click);
            // 
            // button2
            // 
            this.button2.AccessibleDescription = null;
            this.button2.AccessibleName = null;
            resources.ApplyResources(this.button2, "button2");
            this.button2.BackgroundImage = null;
            this.button2.Font = null;
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.AccessibleDescription = null;
            this.button1.AccessibleName = null;
            resources.ApplyResources(this.button1, "button1");
            this.button1.BackgroundImage = null;
            this.button1.Font = null;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // configItemsPnl
            // 
            this.configItemsPnl.AccessibleDescription = null;
            this.configItemsPnl.AccessibleName = null;
            resources.ApplyResources(this.configItemsPnl, "configItemsPnl");
            this.configItemsPnl.BackgroundImage = null;
            this.configItemsPnl.Controls.Add(this.label3);
            this.configItemsPnl.Controls.Add(this.label2);
            this.configItemsPnl.Controls.Add(this.label1);
            this.configItemsPnl.Font = null;
            this.configItemsPnl.Name = "configItemsPnl";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // settingPnl
            // 
            this.settingPnl.AccessibleDescription = null;
            this.settingPnl.AccessibleName = null;
            resources.ApplyResources(this.settingPnl, "settingPnl");
            this.settingPnl.BackgroundImage = null;
            this.settingPnl.Controls.Add(this.tabControl1);
            this.settingPnl.Font = null;
            this.settingPnl.Name = "settingPnl";
            // 
            // tabControl1
            // 
            this.tabControl1.AccessibleDescription = null;
            this.tabControl1.AccessibleName = null;
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.BackgroundImage = null;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage8);
            this.tabControl1.Font = null;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.AccessibleDescription = null;
            this.tabPage1.AccessibleName = null;
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.BackColor = System.Drawing.Color.Transparent;
            this.tabPage1.BackgroundImage = null;
            this.tabPage1.Controls.Add(this.configItemsPnl);
            this.tabPage1.Controls.Add(this.setDefaultBun);
            this.tabPage1.Controls.Add(this.confirmBtn);
            this.tabPage1.Controls.Add(this.cancelBtn);
            this.tabPage1.Font = null;
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // setDefaultBun
            // 
            this.setDefaultBun.AccessibleDescription = null;
            this.setDefaultBun.AccessibleName = null;
            resources.ApplyResources(this.setDefaultBun, "setDefaultBun");
            this.setDefaultBun.BackgroundImage = null;
            this.setDefaultBun.Font = null;
            this.setDefaultBun.Name = "setDefaultBun";
            this.setDefaultBun.UseVisualStyleBackColor = true;
            this.setDefaultBun.Click += new System.EventHandler(this.setDefaultBun_Click);
            // 
            // confirmBtn
            // 
            this.confirmBtn.AccessibleDescription = null;
            this.confirmBtn.AccessibleName = null;
            resources.ApplyResources(this.confirmBtn, "confirmBtn");
            this.confirmBtn.BackgroundImage = null;
            this.confirmBtn.Font = null;
            this.confirmBtn.Name = "confirmBtn";
            this.confirmBtn.UseVisualStyleBackColor = true;
            this.confirmBtn.Click += new System.EventHandler(this.confirmBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.AccessibleDescription = null;
            this.cancelBtn.AccessibleName = null;
            resources.ApplyResources(this.cancelBtn, "cancelBtn");
            this.cancelBtn.BackgroundImage = null;
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Font = null;
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.AccessibleDescription = null;
            this.tabPage2.AccessibleName = null;
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.BackColor = System.Drawing.Color.Transparent;
            this.tabPage2.BackgroundImage = null;
            this.tabPage2.Controls.Add(this.btnPopDefault);
            this.tabPage2.Controls.Add(this.btnPopSubmit);
            this.tabPage2.Controls.Add(this.btnPopCancel);
            this.tabPage2.Controls.Add(this.pnlPopUp);
            this.tabPage2.Font = null;
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btnPopDefault
            // 
            this.btnPopDefault.AccessibleDescription = null;
            this.btnPopDefault.AccessibleName = null;
            resources.ApplyResources(this.btnPopDefault, "btnPopDefault");
            this.btnPopDefault.BackgroundImage = null;
            this.btnPopDefault.Font = null;
            this.btnPopDefault.Name = "btnPopDefault";
            this.btnPopDefault.UseVisualStyleBackColor = true;
            this.btnPopDefault.Click += new System.EventHandler(this.btnPopDefault_Click);
            // 
            // btnPopSubmit
            // 
            this.btnPopSubmit.AccessibleDescription = null;
            this.btnPopSubmit.AccessibleName = null;
            resources.ApplyResources(this.btnPopSubmit, "btnPopSubmit");
            this.btnPopSubmit.BackgroundImage = null;
            this.btnPopSubmit.Font = null;
            this.btnPopSubmit.Name = "btnPopSubmit";
            this.btnPopSubmit.UseVisualStyleBackColor = true;
            this.btnPopSubmit.Click += new System.EventHandler(this.btnPopSubmit_Click);
            // 
            // btnPopCancel
            // 
            this.btnPopCancel.AccessibleDescription = null;
            this.btnPopCancel.AccessibleName = null;
            resources.ApplyResources(this.btnPopCancel, "btnPopCancel");
            this.btnPopCancel.BackgroundImage = null;
            this.btnPopCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnPopCancel.Font = null;
            this.btnPopCancel.Name = "btnPopCancel";
            this.btnPopCancel.UseVisualStyleBackColor = true;
            this.btnPopCancel.Click += new System.EventHandler(this.btnPopCancel_Click);
            // 
            // pnlPopUp
            // 
            this.pnlPopUp.AccessibleDescription = null;
            this.pnlPopUp.AccessibleName = null;
            resources.ApplyResources(this.pnlPopUp, "pnlPopUp");
            this.pnlPopUp.BackgroundImage = null;
            this.pnlPopUp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPopUp.Controls.Add(this.cbAll);
            this.pnlPopUp.Controls.Add(this.lblCheck);
            this.pnlPopUp.Controls.Add(this.lblEvent);
            this.pnlPopUp.Font = null;
            this.pnlPopUp.Name = "pnlPopUp";
            // 
            // cbAll
            // 
            this.cbAll.AccessibleDescription = null;
            this.cbAll.AccessibleName = null;
            resources.ApplyResources(this.cbAll, "cbAll");
            this.cbAll.BackgroundImage = null;
            this.cbAll.Font = null;
            this.cbAll.Name = "cbAll";
            this.cbAll.UseVisualStyleBackColor = true;
            this.cbAll.CheckedChanged += new System.EventHandler(this.cbAll_CheckedChanged);
            // 
            // lblCheck
            // 
            this.lblCheck.AccessibleDescription = null;
            this.lblCheck.AccessibleName = null;
            resources.ApplyResources(this.lblCheck, "lblCheck");
            this.lblCheck.Font = null;
            this.lblCheck.Name = "lblCheck";
            // 
            // lblEvent
            // 
            this.lblEvent.AccessibleDescription = null;
            this.lblEvent.AccessibleName = null;
            resources.ApplyResources(this.lblEvent, "lblEvent");
            this.lblEvent.Font = null;
            this.lblEvent.Name = "lblEvent";
            // 
            // tabPage3
            // 
            this.tabPage3.AccessibleDescription = null;
            this.tabPage3.AccessibleName = null;
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.BackgroundImage = null;
            this.tabPage3.Controls.Add(this.splitContainer1);
            this.tabPage3.Font = null;
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.AccessibleDescription = null;
            this.tabPage4.AccessibleName = null;
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.BackgroundImage = null;
            this.tabPage4.Controls.Add(this.btnDragDefault);
            this.tabPage4.Controls.Add(this.btnCloseDrag);
            this.tabPage4.Controls.Add(this.btnSubmitDrag);
            this.tabPage4.Controls.Add(this.panel1);
            this.tabPage4.Font = null;
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // btnDragDefault
            // 
            this.btnDragDefault.AccessibleDescription = null;
            this.btnDragDefault.AccessibleName = null;
            resources.ApplyResources(this.btnDragDefault, "btnDragDefault");
            this.btnDragDefault.BackgroundImage = null;
            this.btnDragDefault.Font = null;
            this.btnDragDefault.Name = "btnDragDefault";
            this.btnDragDefault.UseVisualStyleBackColor = true;
            this.btnDragDefault.Click += new System.EventHandler(this.btnDragDefault_Click);
            // 
            // btnCloseDrag
            // 
            this.btnCloseDrag.AccessibleDescription = null;
            this.btnCloseDrag.AccessibleName = null;
            resources.ApplyResources(this.btnCloseDrag, "btnCloseDrag");
            this.btnCloseDrag.BackgroundImage = null;
            this.btnCloseDrag.Font = null;
            this.btnCloseDrag.Name = "btnCloseDrag";
            this.btnCloseDrag.UseVisualStyleBackColor = true;
            this.btnCloseDrag.Click += new System.EventHandler(this.btnCloseDrag_Click);
            // 
            // btnSubmitDrag
            // 
            this.btnSubmitDrag.AccessibleDescription = null;
            this.btnSubmitDrag.AccessibleName = null;
            resources.ApplyResources(this.btnSubmitDrag, "btnSubmitDrag");
            this.btnSubmitDrag.BackgroundImage = null;
            this.btnSubmitDrag.Font = null;
            this.btnSubmitDrag.Name = "btnSubmitDrag";
            this.btnSubmitDrag.UseVisualStyleBackColor = true;
            this.btnSubmitDrag.Click += new System.EventHandler(this.btnSubmitDrag_Click);
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.cbDrag);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // cbDrag
            // 
            this.cbDrag.AccessibleDescription = null;
            this.cbDrag.AccessibleName = null;
            resources.ApplyResources(this.cbDrag, "cbDrag");
            this.cbDrag.BackgroundImage = null;
            this.cbDrag.Font = null;
            this.cbDrag.Name = "cbDrag";
            this.cbDrag.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // tabPage5
            // 
            this.tabPage5.AccessibleDescription = null;
            this.tabPage5.AccessibleName = null;
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.BackgroundImage = null;
            this.tabPage5.Controls.Add(this.btnAudioDefault);
            this.tabPage5.Controls.Add(this.btnCloseAudio);
            this.tabPage5.Controls.Add(this.btnAudioSubmit);
            this.tabPage5.Controls.Add(this.panel2);
            this.tabPage5.Font = null;
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // btnAudioDefault
            // 
            this.btnAudioDefault.AccessibleDescription = null;
            this.btnAudioDefault.AccessibleName = null;
            resources.ApplyResources(this.btnAudioDefault, "btnAudioDefault");
            this.btnAudioDefault.BackgroundImage = null;
            this.btnAudioDefault.Font = null;
            this.btnAudioDefault.Name = "btnAudioDefault";
            this.btnAudioDefault.UseVisualStyleBackColor = true;
            this.btnAudioDefault.Click += new System.EventHandler(this.btnAudioDefault_Click);
            // 
            // btnCloseAudio
            // 
            this.btnCloseAudio.AccessibleDescription = null;
            this.btnCloseAudio.AccessibleName = null;
            resources.ApplyResources(this.btnCloseAudio, "btnCloseAudio");
            this.btnCloseAudio.BackgroundImage = null;
            this.btnCloseAudio.Font = null;
            this.btnCloseAudio.Name = "btnCloseAudio";
            this.btnCloseAudio.UseVisualStyleBackColor = true;
            this.btnCloseAudio.Click += new System.EventHandler(this.btnCloseAudio_Click);
            // 
            // btnAudioSubmit
            // 
            this.btnAudioSubmit.AccessibleDescription = null;
            this.btnAudioSubmit.AccessibleName = null;
            resources.ApplyResources(this.btnAudioSubmit, "btnAudioSubmit");
            this.btnAudioSubmit.BackgroundImage = null;
            this.btnAudioSubmit.Font = null;
            this.btnAudioSubmit.Name = "btnAudioSubmit";
            this.btnAudioSubmit.UseVisualStyleBackColor = true;
            this.btnAudioSubmit.Click += new System.EventHandler(this.btnAudioSubmit_Click);
            // 
            // panel2
            // 
            this.panel2.AccessibleDescription = null;
            this.panel2.AccessibleName = null;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackgroundImage = null;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Font = null;
            this.panel2.Name = "panel2";
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add(this.rbNotSound);
            this.groupBox2.Controls.Add(this.rbSound);
            this.groupBox2.Font = null;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // rbNotSound
            // 
            this.rbNotSound.AccessibleDescription = null;
            this.rbNotSound.AccessibleName = null;
            resources.ApplyResources(this.rbNotSound, "rbNotSound");
            this.rbNotSound.BackgroundImage = null;
            this.rbNotSound.Font = null;
            this.rbNotSound.Name = "rbNotSound";
            this.rbNotSound.UseVisualStyleBackColor = true;
            // 
            // rbSound
            // 
            this.rbSound.AccessibleDescription = null;
            this.rbSound.AccessibleName = null;
            resources.ApplyResources(this.rbSound, "rbSound");
            this.rbSound.BackgroundImage = null;
            this.rbSound.Checked = true;
            this.rbSound.Font = null;
            this.rbSound.Name = "rbSound";
            this.rbSound.TabStop = true;
            this.rbSound.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.rbForbid);
            this.groupBox1.Controls.Add(this.rbRelay);
            this.groupBox1.Controls.Add(this.rbBeepOnce);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rbForbid
            // 
            this.rbForbid.AccessibleDescription = null;
            this.rbForbid.AccessibleName = null;
            resources.ApplyResources(this.rbForbid, "rbForbid");
            this.rbForbid.BackgroundImage = null;
            this.rbForbid.Font = null;
            this.rbForbid.Name = "rbForbid";
            this.rbForbid.UseVisualStyleBackColor = true;
            // 
            // rbRelay
            // 
            this.rbRelay.AccessibleDescription = null;
            this.rbRelay.AccessibleName = null;
            resources.ApplyResources(this.rbRelay, "rbRelay");
            this.rbRelay.BackgroundImage = null;
            this.rbRelay.Checked = true;
            this.rbRelay.Font = null;
            this.rbRelay.Name = "rbRelay";
            this.rbRelay.TabStop = true;
            this.rbRelay.UseVisualStyleBackColor = true;
            // 
            // rbBeepOnce
            // 
            this.rbBeepOnce.AccessibleDescription = null;
            this.rbBeepOnce.AccessibleName = null;
            resources.ApplyResources(this.rbBeepOnce, "rbBeepOnce");
            this.rbBeepOnce.BackgroundImage = null;
            this.rbBeepOnce.Font = null;
            this.rbBeepOnce.Name = "rbBeepOnce";
            this.rbBeepOnce.UseVisualStyleBackColor = true;
            // 
            // tabPage6
            // 
            this.tabPage6.AccessibleDescription = null;
            this.tabPage6.AccessibleName = null;
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.BackgroundImage = null;
            this.tabPage6.Controls.Add(this.btnLayOutClose);
            this.tabPage6.Controls.Add(this.btnLayOutSubmit);
            this.tabPage6.Controls.Add(this.panel3);
            this.tabPage6.Font = null;
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // btnLayOutClose
            // 
            this.btnLayOutClose.AccessibleDescription = null;
            this.btnLayOutClose.AccessibleName = null;
            resources.ApplyResources(this.btnLayOutClose, "btnLayOutClose");
            this.btnLayOutClose.BackgroundImage = null;
            this.btnLayOutClose.Font = null;
            this.btnLayOutClose.Name = "btnLayOutClose";
            this.btnLayOutClose.UseVisualStyleBackColor = true;
            this.btnLayOutClose.Click += new System.EventHandler(this.btnLayOutClose_Click);
            // 
            // btnLayOutSubmit
            // 
            this.btnLayOutSubmit.AccessibleDescription = null;
            this.btnLayOutSubmit.AccessibleName = null;
            resources.ApplyResources(this.btnLayOutSubmit, "btnLayOutSubmit");
            this.btnLayOutSubmit.BackgroundImage = null;
            this.btnLayOutSubmit.Font = null;
            this.btnLayOutSubmit.Name = "btnLayOutSubmit";
            this.btnLayOutSubmit.UseVisualStyleBackColor = true;
            this.btnLayOutSubmit.Click += new System.EventHandler(this.btnLayOutSubmit_Click);
            // 
            // panel3
            // 
            this.panel3.AccessibleDescription = null;
            this.panel3.AccessibleName = null;
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BackgroundImage = null;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.cbDefaultLayOut);
            this.panel3.Font = null;
            this.panel3.Name = "panel3";
            // 
            // cbDefaultLayOut
            // 
            this.cbDefaultLayOut.AccessibleDescription = null;
            this.cbDefaultLayOut.AccessibleName = null;
            resources.ApplyResources(this.cbDefaultLayOut, "cbDefaultLayOut");
            this.cbDefaultLayOut.BackgroundImage = null;
            this.cbDefaultLayOut.Font = null;
            this.cbDefaultLayOut.Name = "cbDefaultLayOut";
            this.cbDefaultLayOut.UseVisualStyleBackColor = true;
            // 
            // tabPage7
            // 
            this.tabPage7.AccessibleDescription = null;
            this.tabPage7.AccessibleName = null;
            resources.ApplyResources(this.tabPage7, "tabPage7");
            this.tabPage7.BackgroundImage = null;
            this.tabPage7.Controls.Add(this.btnDefaultStyle);
            this.tabPage7.Controls.Add(this.btnStyleCancel);
            this.tabPage7.Controls.Add(this.btnStyleSubmit);
            this.tabPage7.Controls.Add(this.panel5);
            this.tabPage7.Font = null;
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // btnDefaultStyle
            // 
            this.btnDefaultStyle.AccessibleDescription = null;
            this.btnDefaultStyle.AccessibleName = null;
            resources.ApplyResources(this.btnDefaultStyle, "btnDefaultStyle");
            this.btnDefaultStyle.BackgroundImage = null;
            this.btnDefaultStyle.Font = null;
            this.btnDefaultStyle.Name = "btnDefaultStyle";
            this.btnDefaultStyle.UseVisualStyleBackColor = true;
            this.btnDefaultStyle.Click += new System.EventHandler(this.btnDefaultStyle_Click);
            // 
            // btnStyleCancel
            // 
            this.btnStyleCancel.AccessibleDescription = null;
            this.btnStyleCancel.AccessibleName = null;
            resources.ApplyResources(this.btnStyleCancel, "btnStyleCancel");
            this.btnStyleCancel.BackgroundImage = null;
            this.btnStyleCancel.Font = null;
            this.btnStyleCancel.Name = "btnStyleCancel";
            this.btnStyleCancel.UseVisualStyleBackColor = true;
            this.btnStyleCancel.Click += new System.EventHandler(this.btnStyleCancel_Click);
            // 
            // btnStyleSubmit
            // 
            this.btnStyleSubmit.AccessibleDescription = null;
            this.btnStyleSubmit.AccessibleName = null;
            resources.ApplyResources(this.btnStyleSubmit, "btnStyleSubmit");
            this.btnStyleSubmit.BackgroundImage = null;
            this.btnStyleSubmit.Font = null;
            this.btnStyleSubmit.Name = "btnStyleSubmit";
            this.btnStyleSubmit.UseVisualStyleBackColor = true;
            this.btnStyleSubmit.Click += new System.EventHandler(this.btnStyleSubmit_Click);
            // 
            // panel5
            // 
            this.panel5.AccessibleDescription = null;
            this.panel5.AccessibleName = null;
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.BackgroundImage = null;
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel5.Controls.Add(this.cbDefaultStyle);
            this.panel5.Controls.Add(this.label6);
            this.panel5.Controls.Add(this.cbStyle);
            this.panel5.Font = null;
            this.panel5.Name = "panel5";
            // 
            // cbDefaultStyle
            // 
            this.cbDefaultStyle.AccessibleDescription = null;
            this.cbDefaultStyle.AccessibleName = null;
            resources.ApplyResources(this.cbDefaultStyle, "cbDefaultStyle");
            this.cbDefaultStyle.BackgroundImage = null;
            this.cbDefaultStyle.Font = null;
            this.cbDefaultStyle.Name = "cbDefaultStyle";
            this.cbDefaultStyle.UseVisualStyleBackColor = true;
            this.cbDefaultStyle.CheckedChanged += new System.EventHandler(this.cbDefaultStyle_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
            // 
            // cbStyle
            // 
            this.cbStyle.AccessibleDescription = null;
            this.cbStyle.AccessibleName = null;
            resources.ApplyResources(this.cbStyle, "cbStyle");
            this.cbStyle.BackgroundImage = null;
            this.cbStyle.Font = null;
            this.cbStyle.FormattingEnabled = true;
            this.cbStyle.Name = "cbStyle";
            // 
            // tabPage8
            // 
            this.tabPage8.AccessibleDescription = null;
            this.tabPage8.AccessibleName = null;
            resources.ApplyResources(this.tabPage8, "tabPage8");
            this.tabPage8.BackgroundImage = null;
            this.tabPage8.Controls.Add(this.btnVkKeyDefault);
            this.tabPage8.Controls.Add(this.btnVkKeyCancel);
            this.tabPage8.Controls.Add(this.btnVkKeySubmit);
            this.tabPage8.Controls.Add(this.panel6);
            this.tabPage8.Font = null;
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // btnVkKeyDefault
            // 
            this.btnVkKeyDefault.AccessibleDescription = null;
            this.btnVkKeyDefault.AccessibleName = null;
            resources.ApplyResources(this.btnVkKeyDefault, "btnVkKeyDefault");
            this.btnVkKeyDefault.BackgroundImage = null;
            this.btnVkKeyDefault.Font = null;
            this.btnVkKeyDefault.Name = "btnVkKeyDefault";
            this.btnVkKeyDefault.UseVisualStyleBackColor = true;
            this.btnVkKeyDefault.Click += new System.EventHandler(this.btnVkKeyDefault_Click);
            // 
            // btnVkKeyCancel
            // 
            this.btnVkKeyCancel.AccessibleDescription = null;
            this.btnVkKeyCancel.AccessibleName = null;
            resources.ApplyResources(this.btnVkKeyCancel, "btnVkKeyCancel");
            this.btnVkKeyCancel.BackgroundImage = null;
            this.btnVkKeyCancel.Font = null;
            this.btnVkKeyCancel.Name = "btnVkKeyCancel";
            this.btnVkKeyCancel.UseVisualStyleBackColor = true;
            this.btnVkKeyCancel.Click += new System.EventHandler(this.btnVkKeyCancel_Click);
            // 
            // btnVkKeySubmit
            // 
            this.btnVkKeySubmit.AccessibleDescription = null;
            this.btnVkKeySubmit.AccessibleName = null;
            resources.ApplyResources(this.btnVkKeySubmit, "btnVkKeySubmit");
            this.btnVkKeySubmit.BackgroundImage = null;
            this.btnVkKeySubmit.Font = null;
            this.btnVkKeySubmit.Name = "btnVkKeySubmit";
            this.btnVkKeySubmit.UseVisualStyleBackColor = true;
            this.btnVkKeySubmit.Click += new System.EventHandler(this.btnVkKeySubmit_Click);
            // 
            // panel6
            // 
            this.panel6.AccessibleDescription = null;
            this.panel6.AccessibleName = null;
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.BackgroundImage = null;
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.cbVkKey2);
            this.panel6.Controls.Add(this.cbVkKey1);
            this.panel6.Controls.Add(this.label10);
            this.panel6.Controls.Add(this.label9);
            this.panel6.Controls.Add(this.label8);
            this.panel6.Controls.Add(this.tvVkKey);
            this.panel6.Controls.Add(this.cbDialogVkKey);
            this.panel6.Controls.Add(this.label7);
            this.panel6.Font = null;
            this.panel6.Name = "panel6";
            // 
            // cbVkKey2
            // 
            this.cbVkKey2.AccessibleDescription = null;
            this.cbVkKey2.AccessibleName = null;
            resources.ApplyResources(this.cbVkKey2, "cbVkKey2");
            this.cbVkKey2.BackgroundImage = null;
            this.cbVkKey2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVkKey2.Font = null;
            this.cbVkKey2.FormattingEnabled = true;
            this.cbVkKey2.Name = "cbVkKey2";
            // 
            // cbVkKey1
            // 
            this.cbVkKey1.AccessibleDescription = null;
            this.cbVkKey1.AccessibleName = null;
            resources.ApplyResources(this.cbVkKey1, "cbVkKey1");
            this.cbVkKey1.BackgroundImage = null;
            this.cbVkKey1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVkKey1.Font = null;
            this.cbVkKey1.FormattingEnabled = true;
            this.cbVkKey1.Name = "cbVkKey1";
            // 
            // label10
            // 
            this.label10.AccessibleDescription = null;
            this.label10.AccessibleName = null;
            resources.ApplyResources(this.label10, "label10");
            this.label10.Font = null;
            this.label10.Name = "label10";
            // 
            // label9
            // 
            this.label9.AccessibleDescription = null;
            this.label9.AccessibleName = null;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Font = null;
            this.label9.Name = "label9";
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Font = null;
            this.label8.Name = "label8";
            // 
            // tvVkKey
            // 
            this.tvVkKey.AccessibleDescription = null;
            this.tvVkKey.AccessibleName = null;
            resources.ApplyResources(this.tvVkKey, "tvVkKey");
            this.tvVkKey.BackgroundImage = null;
            this.tvVkKey.Font = null;
            this.tvVkKey.Name = "tvVkKey";
            // 
            // cbDialogVkKey
            // 
            this.cbDialogVkKey.AccessibleDescription = null;
            this.cbDialogVkKey.AccessibleName = null;
            resources.ApplyResources(this.cbDialogVkKey, "cbDialogVkKey");
            this.cbDialogVkKey.BackgroundImage = null;
            this.cbDialogVkKey.Font = null;
            this.cbDialogVkKey.Name = "cbDialogVkKey";
            this.cbDialogVkKey.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Font = null;
            this.label7.Name = "label7";
            // 
            // button3
            // 
            this.button3.AccessibleDescription = null;
            this.button3.AccessibleName = null;
            resources.ApplyResources(this.button3, "button3");
            this.button3.BackgroundImage = null;
            this.button3.Font = null;
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.AccessibleDescription = null;
            this.panel4.AccessibleName = null;
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.BackgroundImage = null;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.checkBox1);
            this.panel4.Controls.Add(this.label5);
            this.panel4.Font = null;
            this.panel4.Name = "panel4";
            // 
            // checkBox1
            // 
            this.checkBox1.AccessibleDescription = null;
            this.checkBox1.AccessibleName = null;
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.BackgroundImage = null;
            this.checkBox1.Font = null;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            // 
            // button4
            // 
            this.button4.AccessibleDescription = null;
            this.button4.AccessibleName = null;
            resources.ApplyResources(this.button4, "button4");
            this.button4.BackgroundImage = null;
            this.button4.Font = null;
            this.button4.Name = "button4";
            this.button4.UseVisualStyleBackColor = true;
            // 
            // button5
            // 
            this.button5.AccessibleDescription = null;
            this.button5.AccessibleName = null;
            resources.ApplyResources(this.button5, "button5");
            this.button5.BackgroundImage = null;
            this.button5.Font = null;
            this.button5.Name = "button5";
            this.button5.UseVisualStyleBackColor = true;
            // 
            // OptionSettingFrm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.settingPnl);
            this.Font = null;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionSettingFrm";
            this.ShowIcon = false;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.VisibleSettingForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VisibleSettingForm_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.configItemsPnl.ResumeLayout(false);
            this.configItemsPnl.PerformLayout();
            this.settingPnl.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.pnlPopUp.ResumeLayout(false);
            this.pnlPopUp.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tabPage7.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.tabPage8.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel configItemsPnl;
        private System.Windows.Forms.Panel settingPnl;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Button confirmBtn;
        private System.Windows.Forms.Button setDefaultBun;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button btnPopDefault;
        private System.Windows.Forms.Button btnPopSubmit;
        private System.Windows.Forms.Button btnPopCancel;
        private System.Windows.Forms.Panel pnlPopUp;
        private System.Windows.Forms.Label lblCheck;
        private System.Windows.Forms.Label lblEvent;
        private System.Windows.Forms.CheckBox cbAll;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.SplitContainer splitContainer1;
        internal System.Windows.Forms.TreeView treeView2;
        internal System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnModuleDefaut;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Button btnDragDefault;
        private System.Windows.Forms.Button btnCloseDrag;
        private System.Windows.Forms.Button btnSubmitDrag;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox cbDrag;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Button btnAudioDefault;
        private System.Windows.Forms.Button btnCloseAudio;
        private System.Windows.Forms.Button btnAudioSubmit;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton rbForbid;
        private System.Windows.Forms.RadioButton rbBeepOnce;
        private System.Windows.Forms.RadioButton rbRelay;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.Button btnLayOutClose;
        private System.Windows.Forms.Button btnLayOutSubmit;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox cbDefaultLayOut;
        private System.Windows.Forms.RadioButton rbNotSound;
        private System.Windows.Forms.RadioButton rbSound;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.Button btnDefaultStyle;
        private System.Windows.Forms.Button btnStyleCancel;
        private System.Windows.Forms.Button btnStyleSubmit;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox cbDefaultStyle;
        private System.Windows.Forms.TabPage tabPage8;
        private System.Windows.Forms.Button btnVkKeyDefault;
        private System.Windows.Forms.Button btnVkKeyCancel;
        private System.Windows.Forms.Button btnVkKeySubmit;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.CheckBox cbDialogVkKey;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TreeView tvVkKey;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseComboBox cbStyle;
        private LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseComboBox cbVkKey1;
        private LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseComboBox cbVkKey2;
    }
}
