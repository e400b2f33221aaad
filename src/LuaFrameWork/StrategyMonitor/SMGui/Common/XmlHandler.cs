/*
 * Parses a workspace definition XML string into a document rooted at ALLWORKSPACE, first splicing
 * in files named by include elements from the application's lua\PublicXML folder, then builds one
 * SingleXmlPart per WORKSPACE element plus shared settings, status lists, styles and report
 * config. XmlHandlerReLoad drives the sequence: AppendIncludeXml, then LoadXml, then initFromXml,
 * which runs the Get* readers in a fixed order before walking the WORKSPACE children. Style
 * methods look up a handler through BaseForm.GetXmlHandler by guid and edit that handler's xmlDoc,
 * StyleRoot and DicStyleCSS, so their effect lands on whichever instance is registered under the
 * guid. Most readers walk child elements and switch on the upper-cased element name. Two lazily
 * filled dictionaries cache issue master and price tick records, read from local XML files or
 * synchronised from the database when no file is found.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using StrategyMonitor.SMGui.Common;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Common;
using LuaFrameWork.SMGui.CustomerControls.Styles;
using Newtonsoft.Json;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork;
using System.Data;

namespace StrategyMonitor.SMGui.Common
{
	/// <summary>
	/// Each instance is tied to one guid, which keys its lookups of the system data handler and of
	/// sibling handlers through BaseForm, and which is the prefix for the keys of its workspace
	/// parts.
	/// </summary>
	public class XmlHandler
	{
        /// <summary>
		/// 内嵌类库xml文件的路径
		/// </summary>
		private const string includeXmlSearchPath = "\\lua\\PublicXML";

		#region Feilds and Properies


        
		/// <summary>
		/// 解析后的XML文档
		/// </summary>
		public XmlDocument xmlDoc;
        /// <summary>
        /// Set by GetAllWorkSpace from the XMLVersion attribute; when no matching element or
        /// attribute is found it keeps whatever value it held before.
        /// </summary>
        private string smVersion = string.Empty;
        public string SMVersion
        {
            get { return smVersion; }
            set { smVersion = value; }
        }

		/// <summary>
		/// 当前xml字符串
		/// </summary>
		private string currentXMLTXT;
		/// <summary>
		/// Input to XmlHandlerReLoad, which replaces it with the include-expanded text before
		/// parsing.
		/// </summary>
		public string CurrentXMLTXT
		{
			get { return currentXMLTXT; }
			set { currentXMLTXT = value; }
		}
        /// <summary>
        /// Read only when BaseForm.OptimizeFlag is set; a value that is empty or does not end in
        /// .xml (compared without regard to case) is replaced by a fixed default file path.
        /// </summary>
        private string exportOptimizeFilePath = string.Empty;
        /// <summary>
        /// 该属性用于保存优化后的文件的路径。如果该属性不为空，且路径正确，系统将应用该属性所指文件路径，否则系统将默认路径。
        /// </summary>
        public string ExportOptimizeFilePath
        {
            get { return exportOptimizeFilePath; }
            set { exportOptimizeFilePath = value; }
        }
        private string xmlText = string.Empty;
        public string XmlText
        {
            get { return xmlText; }
            set { xmlText = value; }
        }
       
        /// <summary>
        /// Key passed to BaseForm.GetXmlHandler and GetSystemDataHandler, and combined with each
        /// WorkSpaceID to build the SingleXmlPart keys.
        /// </summary>
        string guid = string.Empty;
        
        /// <summary>
        /// First STYLELIST element found by GetStyleDic; InsteadStyleNode creates one under the
        /// document element when it is still null.
        /// </summary>
        public XmlNode StyleRoot;
        /// <summary>
        /// Maps a generated style class name to its CSS text; it is cleared at the start of
        /// initFromXml and filled by InsteadStyleNode, so that identical CSS reuses an existing
        /// name.
        /// </summary>
        private Dictionary<string, string> dicStyleCSS = new Dictionary<string, string>();
        private Dictionary<string, string> dicStdStyleCSS = new Dictionary<string, string>();


		/// <summary>
		/// 标准风格xml
		/// </summary>
		private XmlDocument m_standardStyleXml = null;
		/// <summary>
		/// 标准风格字典,key对应workspace的class属性
		/// </summary>
		private Dictionary<string, Dictionary<string, string>> dicStandardStyles = new Dictionary<string, Dictionary<string, string>>();
		/// <summary>
		/// NAME to CONTENT pairs from every STYLE under every STYLELIST, rebuilt from scratch by
		/// GetStyleDic.
		/// </summary>
		private Dictionary<string, string> dicStyle = new Dictionary<string, string>();
        /// <summary>
        /// Keyed by SingleXmlPart.Guid; a second workspace producing the same key replaces the
        /// first. initFromXml does not clear it, so ClearXmlHandler must be called to drop parts
        /// from an earlier load.
        /// </summary>
        private Dictionary<string, SingleXmlPart> dicSingleXmlPart = new Dictionary<string, SingleXmlPart>();
        private ReportConfig modalReportConfig = null;

        /// <summary>
        /// Table access objects used only when the local issue master or price tick file cannot be
        /// found, to pull the table from the database session.
        /// </summary>
        private StrategyMonitor.SMGui.Utils.IssueMasterTableAccess m_IssueMasterTableAccess = new StrategyMonitor.SMGui.Utils.IssueMasterTableAccess();
        private StrategyMonitor.SMGui.Utils.PriceTickTableNewAccess m_PriceTickTableAccess = new StrategyMonitor.SMGui.Utils.PriceTickTableNewAccess();

        private CommonParam commonParam = null;

        /// <summary>
        /// Lazy caches: a null or empty dictionary counts as not loaded, so a table with no usable
        /// rows is read again on every call.
        /// </summary>
        private Dictionary<string, PriceTick> issueMasterDic;
        private Dictionary<string, PriceTick> priceTickDic;

        private static object thisLock = new object();
        #endregion
        /// <summary>
        /// Only stores the guid and creates an empty document; nothing is parsed until
        /// CurrentXMLTXT is set and XmlHandlerReLoad is called.
        /// </summary>
        public XmlHandler(string guid)
		{
            this.guid = guid;
            xmlDoc = new XmlDocument();
		}


        /// <summary>
        /// 工作空间的按钮，Label的颜色方案
        /// </summary>
        public Dictionary<string, string> DicStyleCSS
        {
            get { return dicStyleCSS ; }
            set { dicStyleCSS = value ; }
        }

        /// <summary>
        /// 解析当前xml
        /// </summary>
        /// <returns></returns>
		public bool XmlHandlerReLoad(int styleIndex)
		{
            // Null or empty text returns false without touching xmlDoc or any parsed state.
            if (CurrentXMLTXT != null && currentXMLTXT != string.Empty)
            {
                try
                {
                    // The include expansion runs on the raw text, and its serialised result
                    // overwrites CurrentXMLTXT, so a later reload starts from text that no longer
                    // contains include elements.
                    CurrentXMLTXT = AppendIncludeXml(CurrentXMLTXT, false).OwnerDocument.OuterXml;
                    this.LoadXml(currentXMLTXT);
                    // initFromXml returns false when the root name, upper-cased, is neither
                    // ALLWORKSPACE nor ALLWORKSPACES; because LoadXml wraps every other root, this
                    // only happens for roots such as ALLWORKSPACEX that start with ALLWORKSPACE.
                    if (!initFromXml(styleIndex))
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from expansion, parsing or initialisation is logged, shown to
                    // the user with its message and stack trace, and reported as false.
                    SMExceptionLog.RecordExceptionLog(GetType().Name, "XmlHandlerReLoad", ex);
                    BaseMessageBox.Show(string.Format("解析xml时出错, 错误内容是：{0}", ex.Message+ex.StackTrace));
                    return false;
                }

                return true;
            }

            return false;	
		}

        #region include节点的处理

        /// <summary>
        /// isFile picks XmlDocument.Load on a path or LoadXml on the text itself. The method
        /// recurses, so an included file has its own includes expanded before it is spliced in. It
        /// returns the root element of a new document; callers use OwnerDocument to get the whole
        /// result.
        /// </summary>
        public XmlNode AppendIncludeXml(string xml, bool isFile)
        {
            XmlDocument outerDoc = new XmlDocument();
            if (!isFile)
                outerDoc.LoadXml(xml);
            else
                outerDoc.Load(xml);

            // translate lower-cases each element name so INCLUDE, Include and include all match;
            // the relative .// path finds descendants only, never the root element itself.
            XmlNodeList includeNodeList = outerDoc.DocumentElement.SelectNodes(".//*[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') ='include']");
            if (includeNodeList != null)
            {
                if (includeNodeList.Count > 0)
                {
                    foreach (XmlNode includeNode in includeNodeList)
                    {
                        // Include elements without a parent are skipped, because both the splice
                        // and the removal below go through ParentNode.
                        if (includeNode.ParentNode != null)
                        {
                            // Leading backslashes and surrounding whitespace are stripped, and the
                            // file name is the part after the last backslash: " \Grid\a.xml "
                            // gives includePath Grid\a.xml and fileName a.xml, while a value
                            // without a backslash is its own file name.
                            string includePath = includeNode.InnerText.Trim().TrimStart('\\');
                            int pos = includePath.LastIndexOf("\\");
                            string fileName = string.Empty;
                            if (pos != -1)
                            {
                                fileName = includePath.Substring(pos + 1);
                            }
                            else
                            {
                                fileName = includePath;
                            }
                            // Each candidate is the startup path plus the search folder, a
                            // subfolder and the include path, passed with the bare file name to
                            // DTSTools.SearchFilePath; the first result that exists as a file is
                            // used.
                            string path = Application.StartupPath + includeXmlSearchPath + "\\Part\\" + includePath;
                            string searchPath = DTSTools.SearchFilePath(path, fileName);
                            if (!File.Exists(searchPath))
                            {
                                path = Application.StartupPath + includeXmlSearchPath + "\\Style\\" + includePath;
                                searchPath = DTSTools.SearchFilePath(path, fileName);
                                if (!File.Exists(searchPath))
                                {
                                    path = Application.StartupPath + includeXmlSearchPath + "\\" + includePath;
                                    searchPath = DTSTools.SearchFilePath(path, fileName);
                                }
                            }
                            if (File.Exists(searchPath))
                            {
                                // The found file is expanded recursively, and its root element's
                                // children are what get spliced; the included root element itself
                                // is not inserted.
                                XmlNode insertXml = AppendIncludeXml(searchPath, true);

                                // All children except the last are inserted before the include
                                // element, and the last one replaces it, which keeps their order:
                                // with children A, B and C, A and B go in before it and C takes
                                // its place. An included root with no children leaves the include
                                // element in place.
                                XmlNodeList children = insertXml.ChildNodes;
                                int i = 0;
                                foreach (XmlNode child in children)
                                {
                                    // ImportNode deep-copies each node into outerDoc, since a node
                                    // from another document cannot be inserted directly.
                                    XmlNode newChild = outerDoc.ImportNode(child, true);

                                    if (i == children.Count - 1)
                                    {
                                        includeNode.ParentNode.ReplaceChild(newChild, includeNode);
                                    }
                                    else
                                    {
                                        includeNode.ParentNode.InsertBefore(newChild, includeNode);
                                    }
                                    i++;
                                }
                            }
                            else
                            {
                                // An include that matches no existing file is dropped without any
                                // message.
                                includeNode.ParentNode.RemoveChild(includeNode);
                            }
                        }
                    }
                }
            }
            return outerDoc.DocumentElement;
        }

        #endregion 

		/// <summary>
		/// Reads from the document of the handler registered under this guid, not necessarily from
		/// this.xmlDoc. Every STYLELIST below the root contributes, and a repeated style name takes
		/// the last CONTENT met in document order.
		/// </summary>
		public void GetStyleDic()
		{
            DicStyle.Clear();
            XmlNodeList styleList = (BaseForm.GetXmlHandler(guid) as XmlHandler).xmlDoc.DocumentElement.SelectNodes(".//*[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') ='stylelist']");
            foreach (XmlNode node in styleList)
            {
                GetStyleByNode(node);
            }
            // StyleRoot becomes the first STYLELIST in the document, or null when there is none,
            // which later makes InsteadStyleNode create one.
            StyleRoot = (BaseForm.GetXmlHandler(guid) as XmlHandler).xmlDoc.DocumentElement.SelectSingleNode("//*[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') ='stylelist']");
		}

        /// <summary>
        /// Only direct STYLE children are read. Within each STYLE the last NAME and the last
        /// CONTENT child win, and a missing one leaves its side as string.Empty before the pair is
        /// stored.
        /// </summary>
        public void GetStyleByNode(XmlNode rootNode)
        {
            if (rootNode != null)
            {
                foreach (XmlNode node in rootNode.ChildNodes)
                {
                    if (node.Name != null && node.Name.ToUpper() == "STYLE")
                    {
                        string key = string.Empty;
                        string value = string.Empty;
                        foreach (XmlNode child in node.ChildNodes)
                        {
                            string name = child.Name.ToUpper();
                            string innerText = child.InnerText.Trim();
                            if (innerText.StartsWith("\n"))
                            {
                                innerText = innerText.Substring(1);
                            }
                            switch (name)
                            {
                                case "NAME":
                                    key = innerText;
                                    break;
                                case "CONTENT":
                                    value = innerText;
                                    break;
                                default:
                                    break;
                            }
                        }
                        DicStyle[key] = value;
                    }
                }
            }
		}


        /// <summary>
        /// 工作空间的按钮，Label的颜色方案
        /// </summary>
        public Dictionary<string, string> DicStdStyleCSS
        {
            get { return dicStdStyleCSS ; }
            set { dicStdStyleCSS = value ; }
        }


        /// <summary>
        /// 标准风格字典，key对应workspace的class属性
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> DicStandardStyles
        {
            get { return dicStandardStyles ; }
            set { dicStandardStyles = value ; }
        }

        /// <summary>
        /// Returns the trimmed text of the last CONTENT child; NAME is ignored, and a null node or
        /// one without CONTENT returns string.Empty.
        /// </summary>
        public string GetStdStyleByNode(XmlNode rootNode)
        {
            string content = string.Empty;
            if (rootNode != null)
            {
                foreach (XmlNode child in rootNode.ChildNodes)
                {
                    string name = child.Name.ToUpper();
                    string innerText = child.InnerText.Trim();
                    if (innerText.StartsWith("\n"))
                    {
                        innerText = innerText.Substring(1);
                    }
                    switch (name)
                    {
                        case "NAME":
                            break;
                        case "CONTENT":
                            content = innerText;
                            break;
                        default:
                            break;
                    }
                }
            }
            return content;
        }

        /// <summary>
        /// 工作空间的StyleCSp方案
        /// </summary>
        public Dictionary<string, string> DicStyle
        {
			get { return dicStyle ; }
			set { dicStyle = value ; }
		}


		#region 写入风格定义
        /// <summary>
        /// Gives the CSS text in sbStyleContent a class name and writes that name into classNode.
        /// Content identical to an existing DicStyleCSS entry of the handler found by objectGuid
        /// reuses that entry's key. Otherwise the first free name prefix+i is chosen (prefix btn
        /// with btn0 and btn1 taken gives btn2), and the CSS is appended to the Common STYLE of
        /// that handler's document. An empty builder leaves classNode unchanged.
        /// </summary>
        public void InsteadStyleNode(StringBuilder sbStyleContent, string objectGuid, XmlNode classNode, string prefix)
        {
            if (sbStyleContent.Length > 0)
            {
                // This local shadows the field and refers to the dictionary of the handler found
                // by objectGuid, so names are unique per target handler.
                Dictionary<string, string> dicStyleCSS = (BaseForm.GetXmlHandler(objectGuid) as XmlHandler).DicStyleCSS;
                bool styleExist = false;
                foreach (string key in dicStyleCSS.Keys)
                {
                    if (dicStyleCSS[key] == sbStyleContent.ToString())
                    {
                        classNode.InnerText = key;
                        styleExist = true;
                        break;
                    }
                }
                if (!styleExist)
                {
                    string guidStr = string.Empty;
                    int i = 0;
                    while (true)
                    {
                        if (!dicStyleCSS.ContainsKey(prefix + i.ToString()))
                        {
                            guidStr = prefix + i.ToString();
                            break;
                        }
                        else
                        {
                            i++;
                        }
                    }
                    classNode.InnerText = guidStr;
                    XmlDocument doc = (BaseForm.GetXmlHandler(objectGuid) as XmlHandler).xmlDoc;
                    XmlNode root = (BaseForm.GetXmlHandler(objectGuid) as XmlHandler).StyleRoot;
                    // Without a STYLELIST, one is appended to the document element and stored as
                    // that handler's StyleRoot, so later calls find it.
                    if (root == null)
                    {
                        root = doc.CreateNode(XmlNodeType.Element, "STYLELIST", "");
                        doc.DocumentElement.AppendChild(root);
                        (BaseForm.GetXmlHandler(objectGuid) as XmlHandler).StyleRoot = root;
                    }
                    // Every STYLE is scanned; if more than one has NAME equal to Common
                    // (case-sensitive text), the last one is used.
                    bool hasCommonNode = false;
                    XmlNode specialNode = null;

                    // 查找名为Common的工作空间样式
                    foreach (XmlNode child in root.ChildNodes)
                    {
                        if (child.Name.ToUpper() == "STYLE")
                        {
                            foreach (XmlNode node in child.ChildNodes)
                            {
                                if (node.Name.ToUpper() == "NAME" && node.InnerText == "Common")
                                {
                                    hasCommonNode = true;
                                    specialNode = child;
                                }
                            }
                        }
                    }

                    // 新的workspace styl
                    if (!hasCommonNode)
                    {
                        // Creates the Common STYLE with a NAME child and an empty CONTENT child,
                        // which the loop below then fills.
                        XmlNode styleNode = doc.CreateNode(XmlNodeType.Element, "STYLE", "");
                        root.AppendChild(styleNode);

                        XmlNode classNameNode = doc.CreateNode(XmlNodeType.Element, "NAME", "");
                        styleNode.AppendChild(classNameNode);
                        classNameNode.InnerText = "Common";

                        XmlElement contentNode = doc.CreateElement("", "CONTENT", "");
                        styleNode.AppendChild(contentNode);

                        specialNode = styleNode;
                    }

                    // 在工作空间样式中增加新的工作空间样式
                    foreach (XmlNode child in specialNode.ChildNodes)
                    {
                        if (child.Name.ToUpper() == "CONTENT")
                        {
                            // Each block is the name followed by #BEGINSTYLE, a newline, the CSS
                            // and #ENDSTYLE with two newlines; it is appended to the existing
                            // text, so blocks accumulate over calls.
                            string styleCSS = child.InnerText + guidStr + "#BEGINSTYLE\n" + sbStyleContent.ToString() + "#ENDSTYLE\n\n";

                            // Existing children, including any earlier CDATA, are removed and
                            // replaced by one CDATA section that holds the old text plus the new
                            // block.
                            child.RemoveAll();
                            XmlCDataSection cData = (BaseForm.GetXmlHandler(objectGuid) as XmlHandler).xmlDoc.CreateCDataSection(styleCSS);
                            child.AppendChild(cData);

                            // Registering the pair lets a later call with the same CSS take the
                            // reuse path instead of adding another block.
                            dicStyleCSS[guidStr] = sbStyleContent.ToString();
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The standard style file under lua\system is parsed on first use and kept in
        /// m_standardStyleXml; its existence is still checked on every call. The lookup wants a
        /// lower-case style element whose lower-case name child equals styleName exactly, and its
        /// CONTENT is turned by StyleHandler into a dictionary stored under styleName. It returns
        /// false when the file or the style is missing.
        /// </summary>
        public bool LoadStandardStyle(string styleName)
        {
            string xmlFilePath = Application.StartupPath + "\\lua\\system\\DTSStandardStyle.xml";
            if (!File.Exists(xmlFilePath))
            {
                return false;
            }
            if (m_standardStyleXml == null)
            {
                m_standardStyleXml = new XmlDocument();
                m_standardStyleXml.Load(xmlFilePath);
            }
            XmlNode styleNode = m_standardStyleXml.SelectSingleNode("//style[name='" + styleName + "']");
            if (styleNode != null)
            {
                string content = GetStdStyleByNode(styleNode);
                Dictionary<string, string> cssDictionary = StyleHandler.GetInstance().GetStyleCSS(content);
                DicStandardStyles[styleName] = cssDictionary;
                return true;
            }
            return false;
        }
        #endregion

        #region 准备工作

        /// <summary>
        /// Order matters: StyleIndex is set on the system data handler and dicStyleCSS is cleared
        /// before any reader runs, and the shared lists and styles are read before any workspace
        /// part loads its own data.
        /// </summary>
        private bool initFromXml(int index)
        {
            (BaseForm.GetSystemDataHandler(guid) as SystemDataHanlder).StyleIndex = index;
            dicStyleCSS.Clear();
            this.GetAllWorkSpace(); //获取当前xml版本
            this.GetCommonParam();
            this.GetSSStatusList();
            this.GetSendG59PSVList();
            this.GetModalReportConfig();
            this.GetStyleDic();

            XmlNode xn = xmlDoc.DocumentElement;
            // Only the root element's direct WORKSPACE children (names compared upper-cased)
            // become parts.
            if (xn.Name.ToUpper() == "ALLWORKSPACES" || xn.Name.ToUpper() == "ALLWORKSPACE")
            {
                foreach (XmlNode child in xn.ChildNodes)
                {
                    if (child.Name.ToUpper() == "WORKSPACE")
                    {
                        SingleXmlPart singlePart = new SingleXmlPart(child);
                        // A non-empty class attribute becomes StyleName, and its standard style is
                        // loaded once per name; a failed load stores nothing, so the same name is
                        // tried again for the next workspace that uses it.
                        if (child.Attributes["class"] != null && !string.IsNullOrEmpty(child.Attributes["class"].Value))
                        {
                            singlePart.StyleName = child.Attributes["class"].Value;
                            // 加载标准风格
                            if (!DicStandardStyles.ContainsKey(singlePart.StyleName))
                            {
                                LoadStandardStyle(singlePart.StyleName);
                            }
                        }
                        foreach (XmlNode single in child.ChildNodes)
                        {
                            string name = single.Name.ToUpper();
                            string innerText = single.InnerText.Trim();
                            if (innerText.StartsWith("\n"))
                            {
                                innerText = innerText.Substring(1);
                            }
                            switch (name)
                            {
                                case "WORKSPACEID":
                                    singlePart.WorkSpaceID = innerText;
                                    break;
                                case "ISDIALOG":
                                    // ISDIALOG is compared on its untrimmed text, so only exactly
                                    // 1 marks a dialog; " 1" or a value with a trailing newline
                                    // stays false.
                                    if(single.InnerText =="1")
                                        singlePart.IsDialog = true;
                                    break;
                                default:
                                    break;
                            }
                        }
                        // StringHandler.GetFormatParameters combines the handler guid with
                        // WorkSpaceID into the key used for dicSingleXmlPart.
                        singlePart.Guid = StringHandler.GetFormatParameters(guid, singlePart.WorkSpaceID, IntPtr.Zero);
                        // Every non-dialog workspace sets MainWorkSpaceID, so when there are
                        // several, the last one in document order is kept.
                        if (!singlePart.IsDialog)
                        {
                            BaseForm.GetSystemDataHandler(guid).MainWorkSpaceID = singlePart.WorkSpaceID;
                        }
                        // The part is registered in the dictionary before LoadDataFromXml runs on
                        // it.
                        dicSingleXmlPart[singlePart.Guid] = singlePart;
                        singlePart.LoadDataFromXml();
                    }
                }
            
                // With OptimizeFlag set, the whole current document is written with one tab per
                // level of indentation to the export path, and FileMode.Create overwrites any
                // existing file.
                if (BaseForm.OptimizeFlag)
                {
                    StringBuilder strCode = new StringBuilder();
                    StringWriter str = new StringWriter(strCode);
                    XmlTextWriter xmlWrite = new XmlTextWriter(str);

                    xmlWrite.Formatting = System.Xml.Formatting.Indented;
                    xmlWrite.Indentation = 1;
                    xmlWrite.IndentChar = '\t';

                    xmlDoc.WriteContentTo(xmlWrite);
                    str.Flush();
                    str.Close();
                    xmlWrite.Flush();
                    xmlWrite.Close();
                    if (exportOptimizeFilePath == null || exportOptimizeFilePath.Length == 0 || !exportOptimizeFilePath.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                    {
                        exportOptimizeFilePath = @"c:\optimizeXml.xml";
                    }
                    using (FileStream fs = new FileStream(exportOptimizeFilePath, FileMode.Create))
                    {
                        using (StreamWriter sw = new StreamWriter(fs))
                        {
                            sw.Write(strCode.ToString());
                        }
                    }
                }
                return true;
            }
            return false;
        }

        public Dictionary<string, SingleXmlPart> DicSingleXmlPart
        {
            get { return dicSingleXmlPart; }
            set { dicSingleXmlPart = value; }
        }


        /// <summary>
        /// CallBackClass.ConvertToValidXmlStr runs on the text first. A root whose upper-cased name
        /// does not start with ALLWORKSPACE is moved under a new ALLWORKSPACE element, so a single
        /// &lt;workspace&gt; document becomes &lt;ALLWORKSPACE&gt;&lt;workspace&gt;. The old root
        /// has to be removed first because a document may hold only one element at the top.
        /// </summary>
        private void LoadXml(string xml)
        {
            CallBackClass.ConvertToValidXmlStr(ref xml);
            xmlDoc.LoadXml(xml);
            if (xmlDoc.DocumentElement != null && !xmlDoc.DocumentElement.Name.ToUpper().StartsWith("ALLWORKSPACE"))
            {
                XmlNode root = xmlDoc.DocumentElement;
                xmlDoc.RemoveChild(root);
                XmlElement allWorkSpaceElement = xmlDoc.CreateElement("", "ALLWORKSPACE", "");
                xmlDoc.AppendChild(allWorkSpaceElement);
                allWorkSpaceElement.AppendChild(root);
            }
        }

        /// <summary>
        /// Empties each part's collections, skipping any that are null, then empties the part
        /// dictionary, so the next load starts without parts from the previous one.
        /// </summary>
        public void ClearXmlHandler()
        {
            foreach(SingleXmlPart sing in dicSingleXmlPart.Values)
            {
                if (sing.AutoPopupDialogDic != null)
                {
                    sing.AutoPopupDialogDic.Clear();
                }
                if (sing.ComboBoxCondition != null)
                {
                    sing.ComboBoxCondition.Clear();
                }
                if (sing.ConfigItemsList != null)
                {
                    sing.ConfigItemsList.Clear();
                }
                if (sing.ControlEventList != null)
                {
                    sing.ControlEventList.Clear();
                }
                if (sing.GuiEventList != null)
                {
                    sing.GuiEventList.Clear();
                }
                if (sing.InEventList != null)
                {
                    sing.InEventList.Clear();
                }
                if (sing.MenuEventList != null)
                {
                    sing.MenuEventList.Clear();
                }
                if (sing.ReportConfigList != null)
                {
                    sing.ReportConfigList.Clear();
                }
                if (sing.SpecialInEvent != null)
                {
                    sing.SpecialInEvent.Clear();
                }
            }
            dicSingleXmlPart.Clear();
        }

        private void GetAllWorkSpace()
        {
            // The XPath is case-sensitive and matches only elements named exactly allWorkSpace;
            // the ALLWORKSPACE wrapper made by LoadXml does not match.
            XmlNode node_AllWorkSpace = xmlDoc.SelectSingleNode("//allWorkSpace");
            if (null != node_AllWorkSpace)
                if (null != node_AllWorkSpace.Attributes["XMLVersion"])
                    if (null != node_AllWorkSpace.Attributes["XMLVersion"].Value)
                        SMVersion = node_AllWorkSpace.Attributes["XMLVersion"].Value.ToString();
        }

        public ReportConfig ModalReportConfig
        {
            get { return modalReportConfig; }
            set { modalReportConfig = value; }
        }

        /// <summary>
        /// A ReportConfig is built even when no ModalReport_Config element exists, in which case a
        /// null node is passed in. On an exception the method returns null and the field keeps its
        /// earlier value.
        /// </summary>
        public ReportConfig GetModalReportConfig()
        {
            try
            {
                XmlNode rnode = (this.xmlDoc).DocumentElement.SelectSingleNode("//ModalReport_Config");
                modalReportConfig = new ReportConfig(rnode, guid);
                return modalReportConfig;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public CommonParam CommonParam
        {
            get { return commonParam; }
            set { commonParam = value; }
        }

        /// <summary>
        /// Returns null when there is no CommonParam element. On an exception it also returns null,
        /// but the field keeps its earlier value.
        /// </summary>
        public CommonParam GetCommonParam()
        {
            try
            {
                XmlNode rnode = (this.xmlDoc).DocumentElement.SelectSingleNode("//CommonParam");
                if (rnode == null)
                {
                    commonParam = null;
                }
                else
                {
                    this.commonParam = new CommonParam(rnode,guid);
                }
                return this.CommonParam;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion
        #region SSStatusList
        /// <summary>
        /// The status dictionary on the system data handler is cleared first, then one SSStatus is
        /// constructed per SSSTATUS child of the first SSStatusList; this method does not keep the
        /// object it constructs. Exceptions are swallowed, so parsing stops at a failing child and
        /// earlier entries stay.
        /// </summary>
        public void GetSSStatusList()
        {
            try
            {
                (BaseForm.GetSystemDataHandler(guid) as SystemDataHanlder).AllPsvStatusDic.Clear();
                XmlNode SSStatusList = (this.xmlDoc).DocumentElement.SelectSingleNode("//SSStatusList");
                if (SSStatusList != null)
                {
                    foreach (XmlNode node in SSStatusList.ChildNodes)
                    {
                        string name = node.Name.ToUpper();
                        string innerText = node.InnerText.Trim();
                        if (innerText.StartsWith("\n"))
                        {
                            innerText = innerText.Substring(1);
                        }
                        switch (name)
                        {
                            case "SSSTATUS":
                                SSStatus varItem = new SSStatus(node, guid);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region G59PSVList
        /// <summary>
        /// Same pattern as GetSSStatusList: it clears AllG59PsvList, then constructs a G59PSV for
        /// each G59PSV child of the first SendG59List, and exceptions end the loop silently.
        /// </summary>
        public void GetSendG59PSVList()
        {
            try
            {
                (BaseForm.GetSystemDataHandler(guid) as SystemDataHanlder).AllG59PsvList.Clear();
                XmlNode G59PsvList = (this.xmlDoc).DocumentElement.SelectSingleNode("//SendG59List");
                if (G59PsvList != null)
                {
                    foreach (XmlNode node in G59PsvList.ChildNodes)
                    {
                        string name = node.Name.ToUpper();
                        string innerText = node.InnerText.Trim();
                        if (innerText.StartsWith("\n"))
                        {
                            innerText = innerText.Substring(1);
                        }
                        switch (name)
                        {
                            case "G59PSV":
                                G59PSV varItem = new G59PSV(node, guid);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
        /// <summary>
        /// Reads a flat sequence of siblings. INTERVAL starts a new item with DateType -1, DATATYPE
        /// and VALIDTIME change the current item, and EVENTID adds it to the list; INTERVAL 5,
        /// DATATYPE 2, EVENTID E1 yields one item. An INTERVAL must come before any of the others,
        /// and elements after EVENTID still change the item already added.
        /// </summary>
        public List<IntervalElement> GetIntervalEventMap(XmlNode parentNode)
        {
            List<IntervalElement> eventMap = new List<IntervalElement>();
            IntervalElement item = null;
            foreach (XmlNode node in parentNode.ChildNodes)
            {
                string name = node.Name.ToUpper();
                string innerText = node.InnerText.Trim();
                if (innerText.StartsWith("\n"))
                {
                    innerText = innerText.Substring(1);
                }
                switch (name)
                {
                    case "INTERVAL":
                        item = new IntervalElement();
                        item.DateType = -1;
                        item.Interval = innerText;
                        break;
                    case "EVENTID":
                        item.EventID = innerText;
                        eventMap.Add(item);
                        break;
                    case "DATATYPE":
                        // Text that DTSTools.ConvertToInt cannot parse gives -1, the same value as
                        // when DATATYPE is absent.
                        item.DateType = DTSTools.ConvertToInt(innerText, -1);
                        break;
                    case "VALIDTIME":
                        item.Validtime = innerText;
                        break;
                    default:
                        break;
                }
            }
            return eventMap;
        }

        /// <summary>
        /// FIELD starts an item, PARAM sets Param, and FUNCTION sets Function and stores the item
        /// under its Field name, where the first item with a given name wins. Children with other
        /// names are removed from parentNode, and this includes whitespace text nodes, because
        /// their name #text falls to the default branch.
        /// </summary>
        public Dictionary<string, LayoutSettingField> GetLayoutSettingField(XmlNode parentNode)
        {
            Dictionary<string, LayoutSettingField> fieldMap = new Dictionary<string, LayoutSettingField>();
            List<XmlNode> removeNodeList = new List<XmlNode>();
            LayoutSettingField item = null;
            foreach (XmlNode node in parentNode.ChildNodes)
            {
                string name = node.Name.ToUpper();
                string innerText = node.InnerText.Trim();
                if (innerText.StartsWith("\n"))
                {
                    innerText = innerText.Substring(1);
                }
                switch (name)
                {
                    #region CLASS CODE

                    case "CLASS":
                        break;
                    case "FIELD":
                        item = new LayoutSettingField();
                        item.Field = innerText;
                        break;
                    case "PARAM":
                        // Text of at least ten characters starting with RGB, such as RGB(0,0,0),
                        // is converted through ColorHandler.GetColor; shorter or other text is
                        // stored as a plain string.
                        if (innerText.Length >= 10 && innerText.Substring(0, 3) == "RGB")
                        {
                            item.Param = ColorHandler.GetColor(innerText);
                        }
                        else
                        {
                            item.Param = innerText;
                        }
                        break;
                    case "FUNCTION":
                        item.Function = innerText;
                        if (!fieldMap.ContainsKey(item.Field))
                        {
                            fieldMap[item.Field] = item;
                        }
                        break;
                    #endregion 
                    default:
                        if (node.NodeType != XmlNodeType.Comment && !removeNodeList.Contains(node))
                        {

                            removeNodeList.Add(node);
                        }
                        break;
                }
                // With OptimizeFlag set, a known child with blank text, such as an empty PARAM, is
                // removed as well.
                if (BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty && !removeNodeList.Contains(node))
                {
                    removeNodeList.Add(node);
                }
            }
            // Removal is deferred until after the loop so that detaching nodes does not disturb
            // the enumeration of ChildNodes.
            foreach (XmlNode removeNode in removeNodeList)
            {
                parentNode.RemoveChild(removeNode);
            }
            return fieldMap;
        }

        /// <summary>
        /// Builds a FormXmlHandle for the node and the given guid, which shadows the field, runs
        /// its reload, and copies the workspace part, splitter tree and Subs into a new FormInfo.
        /// </summary>
        public FormInfo GetFormInfo(XmlNode parentNode, string guid)
        {
            FormXmlHandle formXmlHandle = new FormXmlHandle(parentNode, guid);
            formXmlHandle.XmlHandlerReLoad();
            FormInfo formInfo = new FormInfo();
            formInfo.WorkSpacePart = formXmlHandle.WorkSpacePart;
            formInfo.SplitterInfoTree = formXmlHandle.SplitterInfoTree; ;
            formInfo.Subs = formXmlHandle.Subs;
            return formInfo;
        }

        /// <summary>
        /// Adds to the dictionary the caller passes and returns that same instance. A FIELD already
        /// in the dictionary keeps its existing entry, but the PARAM and FUNCTION after it still
        /// overwrite that entry's values; a second Price field therefore replaces the first one's
        /// Param. Unknown children and, with OptimizeFlag, blank ones are pruned from parentNode as
        /// in GetLayoutSettingField.
        /// </summary>
        public Dictionary<string, FieldMapField> GetFieldMap(XmlNode parentNode, Dictionary<string, FieldMapField> fieldMap)
        {
            string key = string.Empty;
            FieldMapField item = null;
            List<XmlNode> removeNodeList = new List<XmlNode>();
            foreach (XmlNode node in parentNode.ChildNodes)
            {
                string name = node.Name.ToUpper();
                string innerText = node.InnerText.Trim();
                if (innerText.StartsWith("\n"))
                {
                    innerText = innerText.Substring(1);
                }
                switch (name)
                {
                    #region TAG CODE
                    case "CLASS":
                        break;
                    case "FIELD":
                        item = new FieldMapField();
                        item.Field = innerText;
                        key = innerText;
                        if (!fieldMap.ContainsKey(key))
                        {
                            fieldMap[innerText] = item;
                        }
                        break;
                    case "PARAM":
                        if (fieldMap.ContainsKey(key))
                        {
                            fieldMap[key].Param = innerText;
                        }
                        break;
                    case "FUNCTION":
                        if (fieldMap.ContainsKey(key))
                        {
                            fieldMap[key].Function = innerText;
                        }
                        break;

                    #endregion
                    default:
                        if (node.NodeType != XmlNodeType.Comment && !removeNodeList.Contains(node))
                        {

                            removeNodeList.Add(node);
                        }
                        break;
                }
                if (BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty && !removeNodeList.Contains(node))
                {
                    removeNodeList.Add(node);
                }
            }
            foreach (XmlNode removeNode in removeNodeList)
            {
                parentNode.RemoveChild(removeNode);
            }

            return fieldMap;
        }

        #region 获取代码表

        /// <summary>
        /// The file is looked for in the DB directory, then under Data in the startup path. If
        /// neither exists, the table is synchronised from the database and only the DB path is
        /// checked again; null is returned if it is still missing. Each RecordList/Record is read:
        /// F3 becomes IssueCode and the key, and F6, F7 and F8 become product, market and
        /// underlying codes.
        /// </summary>
        public Dictionary<string, PriceTick> GetIssueMaster()
        {
            try
            {
                // 如果缓存对象为空或<=“0”，则读取代码表
                if (issueMasterDic == null || issueMasterDic.Count == 0)
                {

                    string xmlFilePath = CallBackClass.GetDBDirectory() + "\\DB\\IssueMasterTable.xml";
                    if (!File.Exists(xmlFilePath))
                    {
                        xmlFilePath = Application.StartupPath + "\\Data\\IssueMasterTable.xml";
                    }
                    if (!File.Exists(xmlFilePath))
                    {
                        m_IssueMasterTableAccess.QueryTableSyncDBData(CallBackClass.ClientSession, m_IssueMasterTableAccess.GetAllIssueMaster());
                        xmlFilePath = CallBackClass.GetDBDirectory() + "\\DB\\IssueMasterTable.xml";
                        if (!File.Exists(xmlFilePath))//取不到代码表就返回空
                        {
                            return null;
                        }
                    }
                    XmlDocument doc = new XmlDocument();
                    CommonClass.GetDataFromXML(doc, xmlFilePath);

                    issueMasterDic = new Dictionary<string, PriceTick>();

                    XmlNodeList fields = doc.SelectNodes("RecordList/Record");

                    if (fields != null && fields.Count > 0)
                    {
                        foreach (XmlNode field in fields)
                        {
                            PriceTick priceTick = new PriceTick();

                            XmlNode issueCode = field.SelectSingleNode("F3");
                            XmlNode productCode = field.SelectSingleNode("F6");
                            XmlNode marketCode = field.SelectSingleNode("F7");
                            XmlNode UnderlyingAssetCode = field.SelectSingleNode("F8");

                            if (productCode != null)
                            {
                                priceTick.ProductCode = productCode.InnerText.Trim();
                            }
                            if (marketCode != null)
                            {
                                priceTick.MarketCode = marketCode.InnerText.Trim();
                            }
                            if (UnderlyingAssetCode != null)
                            {
                                priceTick.UnderlyingAssetCode = UnderlyingAssetCode.InnerText.Trim();
                            }

                            // Records without F3 are skipped, and a repeated issue code keeps the
                            // last record.
                            if (issueCode != null)
                            {
                                priceTick.IssueCode = issueCode.InnerText.Trim();
                                issueMasterDic[priceTick.IssueCode] = priceTick;
                            }
                        }
                    }

                    return issueMasterDic;
                }
                else
                {
                    return issueMasterDic;
                }
             
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获取PriceTick
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, PriceTick> GetPriceTick()
        {
            // Same lookup order as GetIssueMaster, but into a DataTable that starts from
            // GetDataTable.GetPriceTickTableNew(). It is replaced by the query result when no file
            // exists, or filled from the file otherwise.
            try
            {
                // 如果缓存对象为空或<=“0”，则读取代码表
                if (priceTickDic == null || priceTickDic.Count == 0)
                {

                    string xmlFilePath = CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTableNew.xml";

                    if (!File.Exists(xmlFilePath))
                    {
                        xmlFilePath = Application.StartupPath + "\\Data\\PriceTickTableNew.xml";
                    }
                    DataTable dt = GetDataTable.GetPriceTickTableNew();
                    if (!File.Exists(xmlFilePath))
                    {
                        dt = m_PriceTickTableAccess.CommonQueryTableSyncDBData(CallBackClass.ClientSession, "", "", true, "");
                        xmlFilePath = CallBackClass.GetDBDirectory() + "\\DB\\PriceTickTableNew.xml";
                        // Even after a successful query, null is returned unless the DB file now
                        // exists.
                        if (!File.Exists(xmlFilePath))//取不到代码表就返回空
                        {
                            return null;
                        }
                    }
                    else
                    {
                        m_PriceTickTableAccess.GetDateTableData(ref dt, xmlFilePath);                        
                    }

                    // A null or empty table leaves priceTickDic as it was, so the first load
                    // returns null and the next call retries.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        priceTickDic = new Dictionary<string, PriceTick>();
                        string issueCode = string.Empty;
                        string priceTickStr = string.Empty;
                        decimal temptick = 0;

                        foreach (DataRow dr in dt.Rows)
                        {
                            
                            // DBNull cells are not null references, but their ToString gives an
                            // empty string, so such rows are skipped by the issue code check
                            // below.
                            issueCode = dr["IssueCode"] == null ? string.Empty : dr["IssueCode"].ToString().Trim();
                            priceTickStr = dr["Tick"] == null ? string.Empty : dr["Tick"].ToString().Trim();
                            // The tick is parsed as a double, then converted to decimal, so 0.05
                            // gives 0.05m and exponent forms like 1e-3 are accepted; text that
                            // cannot be parsed gives 0.
                            try
                            {
                                double dou = Convert.ToDouble(priceTickStr);
                                temptick = Convert.ToDecimal(dou);

                            }
                            catch
                            {
                                temptick = 0;
                            }

                            if (!string.IsNullOrEmpty(issueCode))
                            {
                                // A repeated issue code keeps the last row's tick.
                                if (priceTickDic.ContainsKey(issueCode))
                                {
                                    priceTickDic[issueCode].Tick = temptick;
                                    priceTickDic[issueCode].IssueCode = issueCode;
                                }
                                else
                                {
                                    PriceTick pickTickModel = new PriceTick();
                                    pickTickModel.Tick = temptick;
                                    pickTickModel.IssueCode = issueCode;
                                    priceTickDic[issueCode] = pickTickModel;
                                }
                            }
                        }
                    }
                    return priceTickDic;
                }
                else
                {
                    return priceTickDic;
                }

            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 文件存在的话，检查xml文件是否符合标格式
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private bool CheckDBXmlFile(string filePath)
        {
            // Returns true only when the file exists and loads as well-formed XML; load errors
            // become false.
            if (!File.Exists(filePath))
            {
                return false;
            }
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(filePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// groupID is parsed with a default of 0. Without it, the id is one more than the last
        /// group in the list, so a last id of 4 gives 5, and an empty list gives 0; the list itself
        /// is not changed. displayBar is true only for 1, and LayOrGraph is true when layOrGraph is
        /// 0 or absent. align and value are required, and a missing one makes the method return
        /// null.
        /// </summary>
        public LayGroup GetLayGroup(XmlNode parentNode, List<LayGroup> list)
        {
            try
            {
                LayGroup group = new LayGroup();
                if (parentNode.Attributes["groupID"] != null)
                {
                    group.GroupID = DTSTools.ConvertToInt(parentNode.Attributes["groupID"].Value.ToString(), 0);
                }
                else
                {
                    
                    // 把Id改成从list里面取
                    if (list.Count == 0)
                    {
                        group.GroupID = 0;
                    }
                    else
                    {
                        group.GroupID = (list[list.Count - 1] as LayGroup).GroupID + 1;
                    }
                    
                }
                if (parentNode.Attributes["displayBar"] != null)
                {
                    group.DisplayBar = (DTSTools.ConvertToInt(parentNode.Attributes["displayBar"].Value.ToString(), 0) == 1);
                }
                else
                {
                    group.DisplayBar = false;
                }
                if (parentNode.Attributes["layOrGraph"] != null)
                {
                    group.LayOrGraph = (DTSTools.ConvertToInt(parentNode.Attributes["layOrGraph"].Value.ToString(), 0) == 0);
                }
                else
                {
                    group.LayOrGraph = true;
                }
                group.Align = parentNode.Attributes["align"].Value.ToString();
                group.Value = parentNode.Attributes["value"].Value.ToString();
                return group;
            }
            catch
            {
                return null;
            }
        }
        #region xml帮助函数
        /// <summary>
        /// The element is created by this.xmlDoc, so parentNode must belong to that document, or
        /// AppendChild throws. A null value leaves the element empty.
        /// </summary>
        public XmlNode AppendXmlNode(string name, string value, XmlNode parentNode)
        {
            XmlNode xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, name, "");
            parentNode.AppendChild(xmlNode);
            if (value != null)
            {
                xmlNode.InnerText = value;
            }
            return xmlNode;
        }

        public XmlNode AppendXmlNode(string name, XmlNode parentNode)
        {
            XmlNode xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, name, "");
            parentNode.AppendChild(xmlNode);
            return xmlNode;
        }


        /// <summary>
        /// Keys are matched against upper-cased child names, so only upper-case keys can match.
        /// Each matched key is removed from the caller's dictionary, and the keys still left are
        /// appended as new elements; with {A:1, B:2} and a child &lt;a&gt;, &lt;a&gt; gets 1 and a
        /// new &lt;B&gt;2&lt;/B&gt; is added. A key matches only the first child with that name.
        /// </summary>
        public void UpdateValueToNode(Dictionary<string, string> valueList, XmlNode parentNode)
        {
            if (valueList != null)
            {
                foreach (XmlNode childNode in parentNode.ChildNodes)
                {
                    string name = childNode.Name.ToUpper();
                    if (valueList.ContainsKey(name))
                    {
                        childNode.InnerText = valueList[name];
                        valueList.Remove(name);
                    }
                }
                foreach (string name in valueList.Keys)
                {
                    XmlNode childNode = AppendXmlNode(name, parentNode);
                    childNode.InnerText = valueList[name];
                }
            }
        }

        /// <summary>
        /// Collects the trimmed text of each QUANTITYVALUE child in document order, keeping
        /// duplicates and empty values.
        /// </summary>
        public List<string> GetQuantityValuesConfig(XmlNode parentNode)
        {
            List<string> quantityValuesConfigList = new List<string>();
            foreach (XmlNode node in parentNode.ChildNodes)
            {
                string name = node.Name.ToUpper();
                string innerText = node.InnerText.Trim();
                if (innerText.StartsWith("\n"))
                {
                    innerText = innerText.Substring(1);
                }
                switch (name)
                {
                    case "QUANTITYVALUE":
                        quantityValuesConfigList.Add(innerText);
                        break;
                    default:
                        break;
                }
            }
            return quantityValuesConfigList;

        }
        #region 字段声明
       /// <summary>
       /// Static, so these paths are shared by every XmlHandler instance rather than held per guid.
       /// </summary>
       public static string configFilePath = string.Empty;

        public static string outputFilePath = string.Empty;

        #endregion
        #endregion
	}



}
