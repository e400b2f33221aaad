/*
 * Holds a workspace's configuration read from one XML element: identifiers, title, splitter and
 * zoom flags, Lua hooks, a Position, sound and help settings, and a system menu colour scheme.
 * ReadSubXmlNode, run by the XML constructor, matches each child by upper-cased name and stores
 * its value. Several children also write outward: status strip colours go to the main form, and
 * style CSS entries are copied into the shared DicStyleCSS of the XmlHandler registered under the
 * form's GUID. Styles land in DicStyleCSS in a fixed order, and later sources overwrite earlier
 * ones key by key: the STYLE child first, then the "Common" style, then the style picked by
 * styleIndex. SMSystemMenu holds the menu colours, built from an SMSYSTEMMENU child or, on first
 * read of SysMenu, from a default element.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Drawing;
using LuaFrameWork.SMGui;
namespace StrategyMonitor.SMGui.Common
{
    [Serializable]
    public class WorkSpacePart : IXmlObject
    {
        #region 内部字段
        /// <summary>
        /// -1 marks a stand-alone form whose own STYLE child is applied. A value of 0 or more marks
        /// a part of a combined form and selects, by position, one of the non-"Common" styles after
        /// parsing.
        /// </summary>
        int styleIndex = -1;
        private XmlNode objectXmlNode;
        private string objectGuid = string.Empty;       //本配置文件的唯一键
        private string workSpaceID = string.Empty;		//行情窗口ID
        private string formID = string.Empty;           //当前窗体可参考的窗体FormID
        private string title = string.Empty;	   //标题栏名称
        private string portfolioID = string.Empty;		//交易组合编号
        private string strategyID = string.Empty;	    //交易策略方案编号
        private string versionID = string.Empty;		//交易策略方案版本号
        private bool lockSplitter = false;             //是否禁止移动SPLITTER, 分WorkSpace和Form， 可以分别配置。1：不可拖动，0：可以拖动，不配置默认为0
        private bool showSplitter = true;             //显示不显示splitter, 分WorkSpace和Form， 可以分别配置。1：显示； 0：不显示， 不配置默认为1
        private bool popupTab = false;                   //双击工具栏的任何Tab,能否弹出此Tab.
        private string helpURL = string.Empty;		//帮助文件路径
        private string soundDevice = string.Empty;  //音频配置, 有两个选项， 分别是SoundCard 或者 PCSpeaker。soundCard表示声卡发声，需要配置具体的音频文件。PCSpeacker表示主板喇叭，无须配置音频文件。音频文件配置，参见dataChangedSound节点
        private bool defaultTitleStyle = false;       //Workspace的TitleBar的样式是否需要采取默认的风格   
        private bool needZoom = false;                //是否自适应图形框的尺寸
        private Position position = null;               //坐标对象
        private string luaScript = string.Empty;        //special script
        private bool modifyPassWordMenu = false;
        private int progressBarTimeOut = 5;        // 进度条超时时间
        private int batchProcessMode = 0;         // 批处理状态1 准备接收数据， 2正在测试， 3已经执行
        private string onLoad = string.Empty;
        private string onClosing = string.Empty;
        private string m_onMinimizing = string.Empty;
        private bool showAllFlagOfGraph = false;
        private string customSize = string.Empty;
        private bool useGraphCache = false; // 做多窗体组合时使用窗体中图片的缓存。
        private bool showOnlyOne = false;
        private string m_dependedSMGUID = "";
        private string m_closeAction = "";//Close, CloseAndStop.
        private SMSystemMenu sysMenu = null;//系统Manu菜单。
        #endregion

        public WorkSpacePart() 
        {
        }
        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="objectGuid">父级窗口的引用的Guid</param>
        public WorkSpacePart(XmlNode node, string objectGuid, int styleIndex)
        {
            this.styleIndex = styleIndex;
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            ReadSubXmlNode();
        }

        #region IXmlObject 成员
        /// <summary>
        /// Browsable(false) keeps the GUID out of a PropertyGrid. Properties below that carry no
        /// attributes still appear there under their own names, since Browsable defaults to true.
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }
        #endregion

        #region  属性

        /// <summary>
        /// DisplayName, Category and Description set the caption, group and help text that a
        /// PropertyGrid shows for the property.
        /// </summary>
        [Browsable(true)]
        [DisplayName("工作区ID")]
        [Category("Appearance")]
        [Description("可以填写任意内容,一般填写YYYYMMDD")]
        public string WorkSpaceID
        {
            get { return workSpaceID; }
            set { workSpaceID = value; }
        }

        [Browsable(true)]
        [Description("")]
        [Category("Appearance")]
        [DisplayName("FORMID")]
        public string FormID
        {
            get { return formID; }
            set { formID = value; }
        }


        [Description("标题显示格式：title[useName]。如果sm的标题从DTSClient中传入，使用传入标题")]
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("SM标题")]
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        [Browsable(true)]
        [DisplayName("交易方案号")]
        [Category("Appearance")]
        [Description("$PortfolioID表示通用的portfolioID，通用的portfolioID是从DTSClient中传入，也可以具体指定。")]
        public string PortfolioID
        {
            get { return portfolioID; }
            set { portfolioID = value; }
        }

        [DisplayName("策略号")]
        [Category("Appearance")]
        [Browsable(true)]
        [Description("$StrategyID表示通用的StrategyID，通用的strategyID是从DTSClient中传入，也可以具体指定。")]
        public string StrategyID
        {
            get { return strategyID; }
            set { strategyID = value; }
        }

        [Description("$VersionID表示通用的VersionID，通用的VersionID是从DTSClient中传入，也可以具体指定。")]
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("策略版本号")]
        public string VersionID
        {
            get { return versionID; }
            set { versionID = value; }
        }

        [Category("Appearance")]
        [Description("显示不显示splitter, 分WorkSpace和Form， 可以分别配置。1：显示； 0：不显示， 不配置默认为1。")]
        [Browsable(true)]
        [DisplayName("显示分割线")]
        public bool ShowSplitter
        {
            get { return showSplitter; }
            set { showSplitter = value; }
        }

        [Browsable(true)]
        [Description("")]
        [Category("Appearance")]
        [DisplayName("帮助文档名称")]
        public string HelpURL
        {
            get { return helpURL; }
            set { helpURL = value; }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [Description("有两个选项， 分别是SoundCard 或者 PCSpeaker。soundCard表示声卡发声，需要配置具体的音频文件。PCSpeacker表示主板喇叭，无须配置音频文件。音频文件配置，参见dataChangedSound节点。")]
        [DisplayName("音频配置")]
        public string SoundDevice
        {
            get { return soundDevice; }
            set { soundDevice = value; }
        }

        [Browsable(true)]
        [DisplayName("固定splitter")]
        [Category("Appearance")]
        [Description("固定splitter, 不可以拖动。分WorkSpace和Form， 可以分别配置。1：不可拖动，0：可以拖动，不配置默认为0。")]
        public bool LockSplitter
        {
            get { return lockSplitter; }
            set { lockSplitter = value; }
        }
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("双击弹出Tab")]
        public bool PopupTab
        {
            get { return popupTab; }
            set { popupTab = value; }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [Description("")]
        [DisplayName("默认标题样式")]
        
        public bool DefaultTitleStyle
        {
            get { return defaultTitleStyle; }
            set { defaultTitleStyle = value; }
        }

        [DisplayName("需要缩放")]
        [Category("Appearance")]
        [Browsable(true)]
        [Description("")]
        public bool NeedZoom
        {
            get { return needZoom; }
            set { needZoom = value; }
        }
       
        public Position Position
        {
            get { return position; }
            set { position = value; }
        }

        public string LuaScript
        {
            get { return luaScript; }
            set { luaScript = value; }
        }

        public bool ModifyPassWordMenu
        {
            get { return modifyPassWordMenu; }
            set { modifyPassWordMenu = value; }
        }

        public int ProgressBarTimeOut
        {
            get { return progressBarTimeOut; }
            set { progressBarTimeOut = value; }
        }
        
        public int BatchProcessMode
        {
            get { return batchProcessMode; }
            set { batchProcessMode = value; }
        }

        public string OnLoad
        {
            get { return onLoad; }
            set { onLoad = value; }
        }

        public string OnClosing
        {
            get { return onClosing; }
            set { onClosing = value; }
        }

        public string OnMinimizing
        {
            get { return m_onMinimizing; }
            set { m_onMinimizing = value; }
        }

        public bool ShowAllFlagOfGraph
        {
            get { return showAllFlagOfGraph; }
            set { showAllFlagOfGraph = value; }
        }
        
        public string CustomSize
        {
            get { return customSize; }
            set { customSize = value; }
        }

        public bool UseGraphCache
        {
            get { return useGraphCache; }
            set { useGraphCache = value; }
        }

        public bool ShowOnlyOne
        {
            get { return showOnlyOne; }
            set { showOnlyOne = value; }
        }

        public string DependedSMGUID
        { 
            get { return m_dependedSMGUID; } 
            set { m_dependedSMGUID = value; } 
        }

        public string CloseAction
        {
            get { return m_closeAction; }
            set { m_closeAction = value; }
        }
        #endregion

        #region 方法

        /// <summary>
        /// 读取XmlNode中的工作区域的属性信息，并构造工作区域
        /// </summary>
        public void ReadSubXmlNode()
        {            
            XmlNode subNode;
            string name;
            string nodeText;
            if (objectXmlNode == null)
            {
                return;
            }
            string currentstyle = string.Empty;
            System.Collections.Generic.Dictionary<string, string> dic;
            string currentstyle2 = string.Empty;
            Dictionary<string, string> dicCommon;
            int currentIndex = 0;
            string currentStyleName2 = string.Empty;
            Dictionary<string, string> dicCurrent;
            // Only direct children are visited; nested elements are read inside the cases that
            // handle them (POSITION, STATUSSTRIP, SMSYSTEMMENU).
            foreach (XmlNode subNode1 in objectXmlNode.ChildNodes)
            {
                subNode = subNode1;
                // Upper-casing makes element names case-insensitive, so "workSpaceId" reaches the
                // WORKSPACEID case; unknown names fall through the switch and are ignored.
                name = subNode.Name.ToUpper();
                nodeText = subNode.InnerText.Trim();
                if (nodeText.StartsWith("\n") == true)
                {
                    nodeText = nodeText.Substring(1);
                }
                switch (name)
                {
                    case "WORKSPACEID":
                        this.WorkSpaceID = nodeText;
                        break;
                    case "TITLE":
                        this.Title = nodeText;
                        break;
                    case "PORTFOLIOID":
                        this.PortfolioID = nodeText;
                        break;
                    case "STRATEGYID":
                        this.StrategyID = nodeText;
                        break;
                    case "VERSIONID":
                        this.VersionID = nodeText;
                        break;
                    case "SHOWSPLITTER":
                        // With the fallback of 1, a present but non-numeric value keeps the
                        // splitter shown; otherwise only text converting to 1 gives true, so "0"
                        // or "2" hide it.
                        this.ShowSplitter = Utils.DTSTools.ConvertToInt(nodeText, 1) == 1 ? true : false;
                        break;
                    case "HELPURL":
                        this.HelpURL = nodeText;
                        break;
                    case "SOUNDDEVICE":
                        this.SoundDevice = nodeText;
                        break;
                    case "FORMID":
                        this.FormID = nodeText;
                        break;
                    case "LOCKSPLITTER":
                        this.lockSplitter = Utils.DTSTools.ConvertToInt(nodeText, 1) == 1 ? true : false;
                        break;
                    case "POPUPTAB":
                        // Flags read with fallback 0 here and below turn on only for text
                        // converting to 1; empty or other text gives false.
                        this.PopupTab = Utils.DTSTools.ConvertToInt(nodeText, 0) == 1 ? true : false;
                        break;
                    case "DEFAULTTITLESTYLE":
                        this.defaultTitleStyle = Utils.DTSTools.ConvertToInt(nodeText, 0) == 1 ? true : false;
                        break;
                    case "NEEDZOOM":
                        this.needZoom = Utils.DTSTools.ConvertToInt(nodeText, 0) == 1 ? true : false;
                        break;
                    case "POSITION":
                        // Each POSITION child builds a new Position from its own subtree, so the
                        // last one in the element wins.
                        this.position = new Position(subNode, objectGuid);
                        break;
                    case "LUASCRIPT":
                        // Appended instead of assigned, so several LUASCRIPT children are joined
                        // in document order with no separator; for example "a()" then "b()" gives
                        // "a()b()".
                        luaScript += nodeText;
                        break;                    
                    case "MODIFYPASSWORDMENU":
                        this.modifyPassWordMenu = (Utils.DTSTools.ConvertToInt(nodeText, 0) == 1 ? true : false);
                        break;
                    case "PROGRESSBARTIMEOUT":
                        // Non-numeric text falls back to 5, the same as the field's initial value.
                        this.progressBarTimeOut = Utils.DTSTools.ConvertToInt(nodeText, 5);
                        break;
                    // ONLOAD and EXECUTELUA share one field, and whichever appears later in the
                    // element wins.
                    case "ONLOAD":
                    case "EXECUTELUA":
                        onLoad = nodeText.Trim();
                        break;
                    case "ONCLOSING":
                        this.onClosing = nodeText;
                        break;
                    case "ONMINIMIZING":
                        this.m_onMinimizing = nodeText;
                        break;
                    case "SHOWALLFLAGOFGRAPH":

                        this.showAllFlagOfGraph = (Utils.DTSTools.ConvertToInt(nodeText, 0) == 1 ? true : false);
                        break;
                    case "STYLE":
                        // continue moves on to the next child, so in a combined form the part's
                        // own STYLE is ignored and only the styleIndex selection after the loop
                        // applies.
                        if (styleIndex != -1) continue;   // 说明是组合窗体 章节自己不应用
                        currentstyle = nodeText;
                        // The STYLE text is a key into DicStyle, which maps it to a style name; an
                        // unknown key applies nothing. Each CSS entry overwrites any same-key
                        // entry already in DicStyleCSS.
                        if (BaseForm.GetXmlHandler(objectGuid).DicStyle.ContainsKey(currentstyle))
                        { 
                            string currentStyleName = BaseForm.GetXmlHandler(objectGuid).DicStyle[currentstyle];
                            dic = LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance().GetStyleCSS(currentStyleName);
                            foreach (string key in dic.Keys)
                            {
                                BaseForm.GetXmlHandler(objectGuid).DicStyleCSS[key] = dic[key];
                            }
                        }
                        break;
                    case "CUSTOMSIZE":
                        customSize = nodeText;
                        break;
                    case "STATUSSTRIP":
                        // A non-blank system status strip from StyleHandler replaces this node's
                        // children in the XML itself, so the system setting overrides whatever
                        // this element configured.
                        if (!string.IsNullOrEmpty(LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance().sysStatusStrip.Trim()))
                        {
                            subNode.InnerXml = LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance().sysStatusStrip;
                        }
                        foreach (System.Xml.XmlNode node in subNode.ChildNodes)
                        {
                            // Child names here are matched lower-cased, and the text is passed
                            // untrimmed. The colours go straight to the main form instance of this
                            // GUID and are not stored on this object.
                            switch (node.Name.ToLower())
                            {
                                case "statusstripbackcolor":
                                    BaseForm.GetSystemDataHandler(objectGuid).MainFormInstance.StatusStripBackColor = ColorHandler.GetColor(node.InnerText);
                                    break;
                                case "statusstripforecolor":
                                    BaseForm.GetSystemDataHandler(objectGuid).MainFormInstance.StatusStripForeColor = ColorHandler.GetColor(node.InnerText);
                                    break;
                            }
                        }
                        break;
                    case "SMSYSTEMMENU":
                        // The menu is built right away from this child; SysMenu falls back to a
                        // default element only when no SMSYSTEMMENU child was read.
                        CreateSysMenuFromStandardStyle(subNode);                       
                        break;
                    case "USEGRAPHCACHE":
                        this.useGraphCache = (Utils.DTSTools.ConvertToInt(nodeText, 0) == 1 ? true : false);
                        break;
                    case "BATCHPROCESSMODE":
                        // The converted integer is stored as is; values outside those listed on
                        // the field pass through unchanged, and non-numeric text gives 0.
                        this.BatchProcessMode = Utils.DTSTools.ConvertToInt(nodeText, 0);
                        break;
                    case "SHOWONLYONE":
                        this.showOnlyOne = (Utils.DTSTools.ConvertToInt(nodeText, 0) == 1 ? true : false);
                        break;
                    case "DEPENDEDSMGUID":
                        this.DependedSMGUID = nodeText;
                        break;
                    case "CLOSEACTION":
                        this.CloseAction = nodeText;
                        break;
                }
            }

            // Runs after the child loop, so entries of the "Common" style overwrite same-key
            // entries from the STYLE child.
            foreach (string styleKey in BaseForm.GetXmlHandler(objectGuid).DicStyle.Keys)
            {
                if (styleKey == "Common")
                {
                    currentstyle2 = BaseForm.GetXmlHandler(objectGuid).DicStyle[styleKey];
                    dicCommon = LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance().GetStyleCSS(currentstyle2);
                    foreach (string key in dicCommon.Keys)
                    {
                        BaseForm.GetXmlHandler(objectGuid).DicStyleCSS[key] = dicCommon[key];
                    }
                }
            }
            //相对于上面的STYLE节点进行了全局修饰
            if (styleIndex >= 0)
            {
                // Counts only non-"Common" keys, in DicStyle's enumeration order. For example,
                // keys Common, A, B with styleIndex 1 give A=0 and B=1, so B's CSS is copied last
                // and overrides both earlier sources. An index past the last style applies
                // nothing.
                currentIndex = 0;
                foreach (string styleKey in BaseForm.GetXmlHandler(objectGuid).DicStyle.Keys)
                {
                    if (styleKey != "Common")
                    {
                        if (currentIndex == styleIndex)
                        {
                            currentStyleName2 = BaseForm.GetXmlHandler(objectGuid).DicStyle[styleKey];
                            dicCurrent = LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance().GetStyleCSS(currentStyleName2);
                            foreach (string key in dicCurrent.Keys)
                            {
                                BaseForm.GetXmlHandler(objectGuid).DicStyleCSS[key] = dicCurrent[key];
                            }
                        }
                        currentIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// 根据制定的style name来创建SMSysMenu的颜色值
        /// </summary>
        /// <param name="node"></param>
        private void CreateSysMenuFromStandardStyle(System.Xml.XmlNode node)
        {
            // A null node comes from the SysMenu getter. A detached SMSYSTEMMENU element is
            // created in a fresh document, and StyleHandler fills it only when the first workSpace
            // element in this object's document has a class attribute. Otherwise the element stays
            // empty and the menu keeps SMSystemMenu's defaults.
            if (node == null)
            {
                System.Xml.XmlDocument doc = new XmlDocument();
                node = doc.CreateNode(XmlNodeType.Element, "SMSYSTEMMENU", null);
                doc.AppendChild(node);
                if (this.objectXmlNode.SelectSingleNode("//workSpace").Attributes["class"] != null)
                {
                    LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance().AppendStyleToXml(node, objectGuid);
                }
            }
            else
            { 
                // A supplied node gets style content merged before its children are read, so
                // styled values are parsed in this same pass.
                LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance().AppendStyleToXml(node, objectGuid);
            }
            
            // A new menu is built on each call, so ColorList and PositionList start empty and
            // never mix with values from an earlier read.
            sysMenu = new SMSystemMenu();
            foreach (System.Xml.XmlNode subNode in node.ChildNodes)
            { 
                // Names are matched lower-cased; unknown children are skipped.
                switch(subNode.Name.ToLower())
                { 
                    case "gradientstartbackcolor":
                        sysMenu.BgBeginColor = ColorHandler.GetColor(subNode.InnerText);
                        break;
                    case "gradientendbackcolor":
                        sysMenu.BgEndColor = ColorHandler.GetColor(subNode.InnerText);
                        break;
                    case "menufontcolor":
                        sysMenu.ForeColor = ColorHandler.GetColor(subNode.InnerText);
                        break;
                    case "menufont":
                        sysMenu.MenuFont = new CustomFont(subNode, objectGuid);
                        break;
                    case "smformbordercolor":
                        sysMenu.SMFormBorderColor = ColorHandler.GetColor(subNode.InnerText);
                        break;
                    case "gradientcolors":
                        string colors = subNode.InnerText.Trim();
                        // Split on ';' with empty entries dropped, so "c1;;c2;" gives two colours;
                        // entries are not trimmed before ColorHandler sees them.
                        string[] colorValues = colors.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string colorValue in colorValues)
                        { 
                             sysMenu.ColorList.Add(ColorHandler.GetColor(colorValue));
                        }
                        break;
                    // Colours and positions are filled independently, and nothing here checks that
                    // the two lists have the same length.
                    case "gradientpositions":
                        string positions = subNode.InnerText.Trim();
                        string[] positionValues = positions.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string positionValue in positionValues)
                        {
                            // float.TryParse uses the current culture and leaves 0 on failure, and
                            // that 0 is still added, so "0;x;1" yields 0, 0, 1 and the list gets
                            // one value per non-empty entry.
                            float value = 0;
                            float.TryParse(positionValue, out value);
                            sysMenu.PositionList.Add(value);
                        }
                        break;
                
                }
            }
        }

        public SMSystemMenu SysMenu
        {
            get
            {
                // The first read without a parsed SMSYSTEMMENU builds a default menu; later reads
                // return that same instance until SysMenu is set.
                if (sysMenu != null)
                {
                    return sysMenu;
                }
                else
                {
                    CreateSysMenuFromStandardStyle(null);
                    return sysMenu;
                }
            }
            set { sysMenu = value; }
        }

        #endregion

        #region IXmlObject 成员

        /// <summary>
        /// 设置默认值
        /// </summary>
        public void SetDefaultValue()
        {
        }

        /// <summary>
        /// 将属性写入XMLDOM
        /// </summary>
        public void WriteXmlNode()
        { 
        }

        /// <summary>
        /// 更新相关属性
        /// </summary>
        public void UpdateXmlNode()
        { 
        }

        /// <summary>
        /// 对应的XMLNode信息
        /// </summary>
        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }

        #endregion
    }

    /// <summary>
    /// Plain holder for the system menu's look: gradient start and end backgrounds, text colour,
    /// font, form border colour, and the gradient colour and position lists that
    /// CreateSysMenuFromStandardStyle fills from XML.
    /// </summary>
    public class SMSystemMenu
    {
        /// <summary>
        /// These fixed RGB defaults stay in effect for any colour the XML does not supply.
        /// </summary>
        Color bgBeginColor = Color.FromArgb(203,0,0);
        Color bgEndColor = Color.FromArgb(140, 0, 0);
        List<Color> colorList = new List<Color>();
        List<float> positionList = new List<float>();
        Color foreColor = Color.FromArgb(232, 232, 232);
        /// <summary>
        /// MenuFont stays null until a menufont child is read, and the border colour stays
        /// Color.Empty until smformbordercolor is read.
        /// </summary>
        CustomFont menuFont = null;
        Color smFormBorderColor = Color.Empty;
        public Color BgBeginColor
        {
            get { return bgBeginColor; }
            set { bgBeginColor = value; }
        }

        public Color BgEndColor
        {
            get { return bgEndColor; }
            set { bgEndColor = value; }
        }

        public List<Color> ColorList
        {
            get { return colorList; }
            set { colorList = value; }
        }

        public List<float> PositionList
        {
            get { return positionList; }
            set { positionList = value; }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }

        public CustomFont MenuFont
        {
            get { return menuFont; }
            set { menuFont = value; }
        }

        public Color SMFormBorderColor
        {
            get { return smFormBorderColor; }
            set { smFormBorderColor = value; }
        }
    }
}
