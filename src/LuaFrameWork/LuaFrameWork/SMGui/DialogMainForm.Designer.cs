using LuaFrameWork.SMGui;
namespace LuaFrameWork.SMGui
{
    partial class DialogMainForm
    {
        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
            }
            finally
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogMainForm));
            this.wndPanel = new System.Windows.Forms.Panel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.SuspendLayout();
            // 
            // wndPanel
            // 
            this.wndPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wndPanel.Location = new System.Drawing.Point(3, 28);
            this.wndPanel.Name = "wndPanel";
            this.wndPanel.Size = new System.Drawing.Size(597, 326);
            this.wndPanel.TabIndex = 0;
            // 
            // toolStrip
            // 
            this.toolStrip.AutoSize = false;
            this.toolStrip.GripMargin = new System.Windows.Forms.Padding(1);
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Location = new System.Drawing.Point(3, 3);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(1);
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip.Size = new System.Drawing.Size(597, 25);
            this.toolStrip.TabIndex = 0;
            this.toolStrip.Text = "toolStrip";
            this.toolStrip.MouseUp += new System.Windows.Forms.MouseEventHandler(this.toolStrip_MouseUp);
            this.toolStrip.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.toolStrip_MouseDoubleClick);
            this.toolStrip.Paint += new System.Windows.Forms.PaintEventHandler(this.toolStrip_Paint);
            this.toolStrip.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStrip_MouseDown);
            this.toolStrip.MouseMove += new System.Windows.Forms.MouseEventHandler(this.toolStrip_MouseMove);
            // 
            // DialogMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(603, 357);
            this.Controls.Add(this.wndPanel);
            this.Controls.Add(this.toolStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DialogMainForm";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Text = "DialogMainForm";
            this.MinimumSizeChanged += new System.EventHandler(this.DialogMainForm_MinimumSizeChanged);
            this.Load += new System.EventHandler(this.DialogMainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DialogMainForm_FormClosing);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseUp);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainForm_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.MouseLeave += new System.EventHandler(this.MainForm_MouseLeave);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            this.ResumeLayout(false);

        }

        #endregion

        bool dealWithClose = false;
        private volatile bool m_CloseLuaIsExecuted = false;


        private System.Windows.Forms.Panel wndPanel;

        System.Drawing.Size firstLoadSize;


        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern short GetKeyState(int keyCode);

        protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
        {
            if (null == GetSystemDataHandler(Guid) || null == GetDialogWorkSpace(Guid))
            {
                return false;
            }

            if (!GetDialogWorkSpace(Guid).AllFormSubInfoDic.ContainsKey(GetWorkSpaceID))
            {
                return base.ProcessDialogKey(keyData);
            }
            StrategyMonitor.SMGui.FormSubInfo formSubInfo = GetDialogWorkSpace(Guid).AllFormSubInfoDic[GetWorkSpaceID];
            foreach (StrategyMonitor.SMGui.CustomerControls.CustomPanel cp in formSubInfo.SubPanelDic.Values)
            {
                foreach (System.Windows.Forms.Control ctrl in cp.Controls)
                {
                    StrategyMonitor.SMGui.CustomerControls.DTSTabControl dtsTabControl = ctrl as StrategyMonitor.SMGui.CustomerControls.DTSTabControl;
                    if (dtsTabControl != null)
                    {
                        foreach (StrategyMonitor.SMGui.CustomerControls.DTSTab tab in dtsTabControl.Tabs)
                        {
                            if (tab.VkKey == keyData.ToString())
                            {
                                tab.SelectTab();
                                dtsTabControl.ShowTab();
                            }
                        }
                    }
                }
            }

            System.Collections.Generic.List<StrategyMonitor.SMGui.Common.KeyAction> list = GetSingleXmlPart(Guid).KeyAction;
            if (list != null && list.Count > 0)
            {
                foreach (StrategyMonitor.SMGui.Common.KeyAction item in list)
                {
                    if (item.VkKey != null && item.VkKey.Length > 0)
                    {
                        string[] keys = item.VkKey.Split(new string[] { "+", ";" }, System.StringSplitOptions.RemoveEmptyEntries);
                        System.Collections.Generic.List<System.Windows.Forms.Keys> vkKeyList = new System.Collections.Generic.List<System.Windows.Forms.Keys>();
                        bool numLock = false;
                        foreach (string key in keys)
                        {
                            if (key == "NumLock")
                            {
                                numLock = true;
                            }
                            else
                            {
                                try
                                {
                                    System.Windows.Forms.Keys vKey = (System.Windows.Forms.Keys)System.Enum.Parse(typeof(System.Windows.Forms.Keys), key);
                                    vkKeyList.Add(vKey);
                                }
                                catch
                                {
                                    //不能解析成Keys类型，忽略
                                }
                            }
                        }

                        if (numLock)
                        {
                            bool isNumLock = (GetKeyState((int)System.Windows.Forms.Keys.NumLock) & 0xffff) != 0;
                            if (!isNumLock)
                            {
                                continue;
                            }
                        }

                        bool bResult = false;
                        if (vkKeyList.Count == 1)
                        {
                            if (keyData == vkKeyList[0])
                            {
                                bResult = true;
                            }
                        }
                        else if (vkKeyList.Count == 2 && keyData == (vkKeyList[0] | vkKeyList[1]))
                        {
                            bResult = true;
                        }

                        if (bResult)
                        {
                            if (item.Onclick != null && item.Onclick.Length > 0)
                            {
                                if (null != GetDialogWorkSpace(Guid).LuaTools)
                                {
                                    GetDialogWorkSpace(Guid).LuaTools.Execute(item.Onclick, null);
                                }
                            }
                            switch (item.ActionName.ToUpper())
                            {
                                case "CLOSE":
                                    this.Close();
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }

            StrategyMonitor.SMGui.Utils.IniFileTools ini = new StrategyMonitor.SMGui.Utils.IniFileTools(Guid);
            string temp = string.Empty;
            ini.GetSingleValue("NEED_DIALOG_VKKEY", "SM_CONFIG", out temp);
            if (temp == "1")
            {
                foreach (StrategyMonitor.SMGui.Common.CustomEvent ctom in GetSingleXmlPart(Guid).InEventList.Values)
                {
                    if (ctom.VkKey != null && ctom.VkKey.Length > 0 && ctom.VkKey.ToUpper() == keyData.ToString().ToUpper())
                    {
                        StrategyMonitor.SMGui.CustomerControls.EventDialog eventDialog = new StrategyMonitor.SMGui.CustomerControls.EventDialog("InEvent." + ctom.Name, new System.Collections.Generic.Dictionary<string, string>(), Guid);
                        GetDialogWorkSpace(Guid).AddLuaDealWithForm("InEvent." + ctom.Name, eventDialog);

                        eventDialog.Show(this);
                    }
                }
            }



            return base.ProcessDialogKey(keyData);
        }

        private LuaFrameWork.LocalLuaVM.StrategyRunMode m_StrategyRunMode = LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS;
        public LuaFrameWork.LocalLuaVM.StrategyRunMode TheStrategyRunMode
        {
            get { return m_StrategyRunMode; }
            set { m_StrategyRunMode = value; }
        }






    }
}
