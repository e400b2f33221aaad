/*
 * Turns several keyword dictionaries from Strings into a sorted, owner-drawn autocomplete popup
 * whose rows are MyItem records holding a display text, a tag and a source label. Callers first
 * fill the static API and Lua keyword cache through InitKeyWords, InitLuaEditorStaticKeyItem or
 * AddNewAddFuncKeyWords, then rebuild the visible Items with AddDyncFuncKeyWords,
 * AddNewAddFuncKeyWords, AddNewAddXmlKeyWords or AddTargetScopeKeyWords. Those rebuilds share the
 * four public MyItem lists, so what appears depends on which lists earlier calls left filled.
 * Selecting a row resolves its text against the same dictionaries and shows a Balloon tip beside
 * the list with a description parsed from an embedded XML document. A left double-click raises
 * OnWordAdded with the chosen text, and leaving or hiding the list clears the selection and closes
 * the tip.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime;

using DesignView.CustomControls;
using DesignView.Util;

using StrategyStudio.Properties;
using System.Collections.Generic;

namespace DesignView.CustomControls
{
    /// <summary>
    /// AutoComplementList 的摘要说明。
    /// </summary>
    public class AutoComplementList : ListBox
    {
        /// <summary>
        /// Designer container; stays null unless InitializeComponent or the designer assigns it,
        /// which Dispose allows for.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Releases the designer container and the Balloon tip only on explicit disposal, before
        /// the ListBox base frees its own handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                tip.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Default constructor: runs the designer setup, prepares the tip and sizes the popup as a
        /// 250 by 110 list of 16-pixel rows, then fills TagList.
        /// </summary>
        public AutoComplementList()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            if (tip == null)
            {
                tip = new StrategyStudio.CustomControls.Balloon();
            }
            tip.ShowCloseButton = false;
            // Owner drawing with fixed rows is what makes OnDrawItem run for every row, so icons
            // and custom highlight colours depend on this setting.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.ItemHeight = 16;
            this.Width = 250;
            this.Height = 110;
            // TagList has to be filled here, because the Add methods test raw dictionary values
            // against it to decide whether a value is already a tag name.
            InitTagList();
        }

        /// <summary>
        /// Adds the ten tag names that OnDrawItem maps to icons; a dictionary value equal to one of
        /// these is used directly as the row's tag.
        /// </summary>
        private void InitTagList()
        {
            this.TagList.Add("Function");
            this.TagList.Add("LocalFunction");
            this.TagList.Add("XmlItem");
            this.TagList.Add("GlobalVar");
            this.TagList.Add("LocalVar");
            this.TagList.Add("Class");
            this.TagList.Add("Event");
            this.TagList.Add("CodePart");
            this.TagList.Add("Code");
            this.TagList.Add("WorkSpace");
        }

        /// <summary>
        /// Rebuilds the static cache from two sources: API functions from Strings.Keywords whose
        /// XML Category is LAPI or LAPI_NOGW, then every built-in Lua keyword from
        /// Strings.LuaKeyWords; the result is unsorted.
        /// </summary>
        public void InitLuaEditorStaticKeyItem()
        {
            LuaEditorStaticKeyItem.Clear();
            string strFormat = string.Empty;
            string strCategory = string.Empty;

            foreach (string strFunctionName in Strings.Keywords.Keys)
            {
                strFormat = Strings.Keywords[strFunctionName];
                // Only values that begin with this exact XML declaration are parsed; any other
                // Keywords entry is never added to the cache.
                if (strFormat.StartsWith("<?xml version=\"1.0\" encoding=\"UTF-8\"?>"))
                {
                    try
                    {
                        System.Xml.XmlDocument subXMLDoc = new System.Xml.XmlDocument();
                        // A value that fails to parse or has no body/Category node throws, and the
                        // empty catch drops just that entry so the loop continues.
                        subXMLDoc.LoadXml(strFormat);
                        System.Xml.XmlNode docElement = subXMLDoc.SelectSingleNode("body");
                        strCategory = docElement.SelectSingleNode("Category").InnerText;

                        if (strCategory == "LAPI" || strCategory == "LAPI_NOGW")
                        {
                            LuaEditorStaticKeyItem.Add(new MyItem(strFunctionName, "Function", "Api"));
                        }
                    }
                    catch
                    {
                    }
                }
            }

            {//获取内置Lua关键字
                string strLuaKeyword = string.Empty;
                string tagstr = string.Empty;
                foreach (string strLuaName in Strings.LuaKeyWords.Keys)
                {
                    strLuaKeyword = Strings.LuaKeyWords[strLuaName];
                    // A value ending in a comment carries its tag inside it; values without one,
                    // or with an empty comment, fall back to the Code tag.
                    if (strLuaKeyword.EndsWith("-->"))
                    {
                        // Takes the text between the last comment opener and the three-character
                        // closer: for "x<!--Code-->" the length is 12 and the opener sits at 1, so
                        // Substring(5, 12 - 1 - 7 = 4) yields "Code".
                        tagstr = strLuaKeyword.Substring(strLuaKeyword.LastIndexOf("<!--") + 4, strLuaKeyword.Length - strLuaKeyword.LastIndexOf("<!--") - 7).Trim();
                        tagstr = string.IsNullOrEmpty(tagstr) ? "Code" : tagstr;
                    }
                    else
                    {
                        tagstr = "Code";
                    }
                    LuaEditorStaticKeyItem.Add(new MyItem(strLuaName, tagstr, "SysApi"));
                }
            }
        }

        /// <summary>
        /// Loads and sorts the static cache at most once; while the cache already holds items,
        /// further calls do nothing.
        /// </summary>
        public void InitKeyWords()
        {
            if (LuaEditorStaticKeyItem.Count == 0)
            {
                InitLuaEditorStaticKeyItem();
                // string.CompareTo is culture-sensitive, so this ordering follows the current
                // culture rather than plain ordinal order.
                LuaEditorStaticKeyItem.Sort(delegate(MyItem a, MyItem b) { return a.Text.CompareTo(b.Text); });
            }
        }

        /// <summary>
        /// Empties only the visible rows; the cached MyItem lists are kept for the next rebuild.
        /// </summary>
        public void ClearItems()
        {
            this.Items.Clear();
        }
        /// <summary>
        /// 添加数据到显示列表(添加)
        /// </summary>
        public void AddTargetScopeKeyWords(string key, string source)
        {
            // Appends one row tagged WorkSpace without sorting or deduplicating, so rows appear in
            // call order after whatever Items already holds.
            this.Items.Add(new MyItem(key, "WorkSpace", source));
 
        }
        /// <summary>
        /// 添加数据到显示列表(菜单)
        /// </summary>
        public void AddDyncFuncKeyWords()
        {
            // Rebuilds the user-defined and workspace lists from the dictionaries, reuses the
            // static and Other lists as they currently stand, and replaces Items with the sorted
            // union.
            string strFunctionInfo = string.Empty;
            string tagstr = string.Empty;
            LuaEditorShowKeyItem.Clear();
            LuaEditorDyncKeyItem.Clear();
            // Tag resolution for each entry: a value that is itself a TagList name becomes the
            // tag, otherwise a trailing comment supplies it, otherwise the default Function
            // applies.
            foreach (string strDyncFuncName in Strings.DyncKeyWords.Keys)
            {
                strFunctionInfo = Strings.DyncKeyWords[strDyncFuncName];
                if (this.TagList.Contains(strFunctionInfo))
                {
                    tagstr = strFunctionInfo;
                }
                else if (strFunctionInfo.EndsWith("-->"))
                {
                    tagstr = strFunctionInfo.Substring(strFunctionInfo.LastIndexOf("<!--") + 4, strFunctionInfo.Length - strFunctionInfo.LastIndexOf("<!--") - 7).Trim();
                    tagstr = string.IsNullOrEmpty(tagstr) ? "Function" : tagstr;
                }
                else
                {
                    tagstr = "Function";
                }
                LuaEditorDyncKeyItem.Add(new MyItem(strDyncFuncName, tagstr, "User"));
            }

            // Workspace entries are resolved the same way but default to WorkSpace, and they go
            // straight into the show list with source Xml.
            foreach (string strDyncFuncName in Strings.WorkSpceKeyWords.Keys)
            {
                strFunctionInfo = Strings.WorkSpceKeyWords[strDyncFuncName];
                if (this.TagList.Contains(strFunctionInfo))
                {
                    tagstr = strFunctionInfo;
                }
                else if (strFunctionInfo.EndsWith("-->"))
                {
                    tagstr = strFunctionInfo.Substring(strFunctionInfo.LastIndexOf("<!--") + 4, strFunctionInfo.Length - strFunctionInfo.LastIndexOf("<!--") - 7).Trim();
                    tagstr = string.IsNullOrEmpty(tagstr) ? "WorkSpace" : tagstr;
                }
                else
                {
                    tagstr = "WorkSpace";
                }
                LuaEditorShowKeyItem.Add(new MyItem(strDyncFuncName, tagstr, "Xml"));
            }

            // LuaEditorStaticKeyItem and LuaEditorOtherKeyItem are not refreshed here; if
            // InitKeyWords or AddNewAddFuncKeyWords has not run yet they contribute nothing.
            foreach (MyItem tempItem in LuaEditorStaticKeyItem)
            {
                LuaEditorShowKeyItem.Add(tempItem);
            }
            foreach (MyItem tempItem in LuaEditorOtherKeyItem)
            {
                LuaEditorShowKeyItem.Add(tempItem);
            }
            // The same name found in several dictionaries is added once per list, so the merged
            // display can show duplicate rows.
            if (LuaEditorDyncKeyItem.Count > 0)
            {
                foreach (MyItem tempItem in LuaEditorDyncKeyItem)
                {
                    LuaEditorShowKeyItem.Add(tempItem);
                }
            }
            // Items is cleared before the sorted show list is copied in, so earlier rows,
            // including ones from AddTargetScopeKeyWords, do not survive.
            this.Items.Clear();
            LuaEditorShowKeyItem.Sort(delegate(MyItem a, MyItem b) { return a.Text.CompareTo(b.Text); });
            foreach (MyItem tempItem in LuaEditorShowKeyItem)
            {
                Items.Add(tempItem);
            }
        }
        /// <summary>
        /// 添加数据到显示列表(菜单)
        /// </summary>
        public void AddNewAddFuncKeyWords()
        {
            // Same rebuild as AddDyncFuncKeyWords, but it also loads the static cache if it is
            // empty and regenerates the Other list from Strings.NewFuncKeyWords first.
            string strFunctionInfo = string.Empty;
            string tagstr = string.Empty;
            // Unlike InitKeyWords this leaves the static cache unsorted; only the merged show list
            // is sorted below.
            if (LuaEditorStaticKeyItem.Count == 0)
            {
                InitLuaEditorStaticKeyItem();
            }
            // NewFuncKeyWords entries default to the Function tag and are labelled with source
            // Other.
            LuaEditorOtherKeyItem.Clear();
            foreach (string newFuncName in Strings.NewFuncKeyWords.Keys)
            {
                strFunctionInfo = Strings.NewFuncKeyWords[newFuncName];
                if (this.TagList.Contains(strFunctionInfo))
                {
                    tagstr = strFunctionInfo;
                }
                else if (strFunctionInfo.EndsWith("-->"))
                {
                    tagstr = strFunctionInfo.Substring(strFunctionInfo.LastIndexOf("<!--") + 4, strFunctionInfo.Length - strFunctionInfo.LastIndexOf("<!--") - 7).Trim();
                    tagstr = string.IsNullOrEmpty(tagstr) ? "Function" : tagstr;
                }
                else
                {
                    tagstr = "Function";
                }
                LuaEditorOtherKeyItem.Add(new MyItem(newFuncName, tagstr, "Other"));
            }

            LuaEditorDyncKeyItem.Clear();
            foreach (string dynFuncName in Strings.DyncKeyWords.Keys)
            {
                strFunctionInfo = Strings.DyncKeyWords[dynFuncName];
                if (this.TagList.Contains(strFunctionInfo))
                {
                    tagstr = strFunctionInfo;
                }
                else if (strFunctionInfo.EndsWith("-->"))
                {
                    tagstr = strFunctionInfo.Substring(strFunctionInfo.LastIndexOf("<!--") + 4, strFunctionInfo.Length - strFunctionInfo.LastIndexOf("<!--") - 7).Trim();
                    tagstr = string.IsNullOrEmpty(tagstr) ? "Function" : tagstr;
                }
                else
                {
                    tagstr = "Function";
                }
                LuaEditorDyncKeyItem.Add(new MyItem(dynFuncName, tagstr, "User"));
            }

            // The show list is cleared only after the Other and user lists are rebuilt, and is
            // then filled in this order: workspace, static, Other, user, before sorting.
            LuaEditorShowKeyItem.Clear();
            foreach (string strName in Strings.WorkSpceKeyWords.Keys)
            {
                strFunctionInfo = Strings.WorkSpceKeyWords[strName];
                if (this.TagList.Contains(strFunctionInfo))
                {
                    tagstr = strFunctionInfo;
                }
                else if (strFunctionInfo.EndsWith("-->"))
                {
                    tagstr = strFunctionInfo.Substring(strFunctionInfo.LastIndexOf("<!--") + 4, strFunctionInfo.Length - strFunctionInfo.LastIndexOf("<!--") - 7).Trim();
                    tagstr = string.IsNullOrEmpty(tagstr) ? "WorkSpace" : tagstr;
                }
                else
                {
                    tagstr = "WorkSpace";
                }
                LuaEditorShowKeyItem.Add(new MyItem(strName, tagstr, "Xml"));
            }
            foreach (MyItem tempItem in LuaEditorStaticKeyItem)
            {
                LuaEditorShowKeyItem.Add(tempItem);
            }

            foreach (MyItem tempItem in LuaEditorOtherKeyItem)
            {
                LuaEditorShowKeyItem.Add(tempItem);
            }

            if (LuaEditorDyncKeyItem.Count > 0)
            {
                foreach (MyItem tempItem in LuaEditorDyncKeyItem)
                {
                    LuaEditorShowKeyItem.Add(tempItem);
                }
            }
            // Sorting the merged list is the one step that makes the popup alphabetical, whatever
            // order the sources were added in.
            LuaEditorShowKeyItem.Sort(delegate(MyItem a, MyItem b) { return a.Text.CompareTo(b.Text); });

            this.Items.Clear();
            foreach (MyItem tempItem in LuaEditorShowKeyItem)
            {
                Items.Add(tempItem);
            }
        }

        /// <summary>
        /// 添加数据到显示列表(XML)
        /// </summary>
        public void AddNewAddXmlKeyWords()
        {
            List<string> list = new List<string>();
            foreach (string xmlKeyName in Strings.XmlKeywords.Keys)
            {
                list.Add(xmlKeyName);
            }
            list.Sort();
            this.Items.Clear();
            foreach (string item in list)
            {
                this.Items.Add(new MyItem(item, "XmlItem", "Xml"));
            }
        }

        /// <summary>
        /// Designer constructor: registers the control with the container and runs
        /// InitializeComponent only, so DrawMode, sizing, tip options and TagList are not set up on
        /// this path.
        /// </summary>
        public AutoComplementList(System.ComponentModel.IContainer container)
        {
            ///
            /// Windows.Forms 类撰写设计器支持所必需的
            ///
            container.Add(this);
            InitializeComponent();
        }

        /// 
		/// 构件设计器生成的代码
		/// 
		private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Size = new System.Drawing.Size(120, 120);
            this.Visible = false;
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.AutoComplementList_MouseDoubleClick);
            this.VisibleChanged += new System.EventHandler(this.AutoComplementList_VisibleChanged);
            this.SelectedIndexChanged += new System.EventHandler(this.AutoComplementList_SelectedIndexChanged);
            this.Leave += new System.EventHandler(this.AutoComplementList_Leave);
            this.MouseEnter += new System.EventHandler(this.AutoComplementList_MouseEnter);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Losing focus hides the popup through Disappear, so it never stays open after the editor
        /// regains focus.
        /// </summary>
        private void AutoComplementList_Leave(object sender, System.EventArgs e)
        {
            this.Disappear();
        }

        /// <summary>
        /// A left double-click on a selected row commits that word; rows that are not MyItem fall
        /// back to their ToString text.
        /// </summary>
        private void AutoComplementList_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && this.SelectedItem != null)
            {
                this.OnWordAdd(new AddWordEventArgs(this.SelectedItem is MyItem ? ((MyItem)this.SelectedItem).Text : this.SelectedItem.ToString()));
            }
        }


        /// <summary>
        /// 添加一个单词的事件
        /// </summary>
        public event AddWord OnWordAdded;

        /// <summary>
        /// 触发执行添加一个单词的方法
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnWordAdd(AddWordEventArgs e)
        {
            // Handlers are optional; with no subscriber the double-click does nothing further.
            if (this.OnWordAdded != null)
            {
                this.OnWordAdded(this, e);
            }
        }

        /// <summary>
        /// 添加一个单词的代理
        /// </summary>
        public delegate void AddWord(object sender, AddWordEventArgs e);

        /// <summary>
        /// 添加一个单词的事件参数
        /// </summary>
        public class AddWordEventArgs : EventArgs
        {
            private string addWord;
            /// <summary>
            /// Read-only word captured when the event argument is built.
            /// </summary>
            public string AddWord
            {
                get { return addWord; }
            }
            public AddWordEventArgs(string word)
            {
                addWord = word;
            }
        }

        /// <summary>
        /// Signature text of the last selected row, set by the selection handler from the XML
        /// FuncMorphology node or, failing that, the row text.
        /// </summary>
        public string Funcmorphology
        {
            get { return funcmorphology; }
            set { funcmorphology = value; }
        }

        /// <summary>
        /// Source label (such as Api, SysApi, User, Xml or Other) of the last selected row, updated
        /// on every selection change.
        /// </summary>
        public string Source
        {
            get { return source; }
            set { source = value; }
        }

        /// <summary>
        /// This string property hides the object-typed Control.Tag, so code holding the list as a
        /// Control still reads the base property instead of this one.
        /// </summary>
        public string Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        /// <summary>
        /// Row backgrounds: white for normal rows, blue for the selected row; OnDrawItem paints
        /// them to the right of the icon column.
        /// </summary>
        private System.Drawing.Color RowBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        private System.Drawing.Color RowBackColorSel = System.Drawing.Color.FromArgb(51, 153, 255);
        /// <summary>
        /// Tag names that dictionary values may carry verbatim; filled by InitTagList in the
        /// default constructor.
        /// </summary>
        public List<string> TagList = new List<string>();
        /// <summary>
        /// Four shared caches: static API and Lua keywords, the merged list most recently shown,
        /// user-defined names, and NewFuncKeyWords entries.
        /// </summary>
        public List<MyItem> LuaEditorStaticKeyItem = new List<MyItem>();
        public List<MyItem> LuaEditorShowKeyItem = new List<MyItem>();
        public List<MyItem> LuaEditorDyncKeyItem = new List<MyItem>();
        public List<MyItem> LuaEditorOtherKeyItem = new List<MyItem>();

        private string funcmorphology = string.Empty;
        private string source = string.Empty;
        private string tag = string.Empty;
        /// <summary>
        /// Balloon used for the description popup; it is created here, disposed in Dispose and
        /// closed by Disappear and by VisibleChanged.
        /// </summary>
        private StrategyStudio.CustomControls.Balloon tip = new StrategyStudio.CustomControls.Balloon();
        

        /// <summary>
        /// Resets the pointer when it enters the list, so a text cursor inherited from the editor
        /// does not stay over the rows.
        /// </summary>
        private void AutoComplementList_MouseEnter(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// 选中项变化时执行的操作时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void AutoComplementList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SelectedIndex is -1 after ClearSelected, which Disappear calls, so clearing the
            // selection shows no tip.
            if (this.SelectedIndex > -1)
            {
                // Point (Width, 0) converted to screen coordinates is the list's top-right corner,
                // which becomes the anchor for the tip.
                Point rightBottom = new Point();
                rightBottom.X = this.Width;
                rightBottom = this.PointToScreen(rightBottom);
                // Every row is assumed to be a MyItem; the row's source and tag are also stored in
                // the Source and Tag properties.
                string strFunction = (Items[this.SelectedIndex] as MyItem).Text;
                string tagstr = (Items[this.SelectedIndex] as MyItem).Tag;
                source = (Items[this.SelectedIndex] as MyItem).Source;
                tag = tagstr;
                string strFormat = string.Empty;
                string strDesc = string.Empty;
                string strCategory = string.Empty;
                string strTempDesc = string.Empty;
                string strExampleDesc = string.Empty;
                string strKeywordsVal = string.Empty;
                // Description lookup stops at the first non-empty value in this order: Keywords,
                // LuaKeyWords, NewFuncKeyWords, XmlKeywords, then DyncKeyWords; variable tags skip
                // all but the last.
                if (Strings.Keywords.ContainsKey(strFunction) && !string.IsNullOrEmpty(Strings.Keywords[strFunction]) && tagstr != "LocalVar" && tagstr != "GlobalVar")
                {
                    strKeywordsVal = Strings.Keywords[strFunction];
                }
                if (string.IsNullOrEmpty(strKeywordsVal) && Strings.LuaKeyWords.ContainsKey(strFunction) && !string.IsNullOrEmpty(Strings.LuaKeyWords[strFunction]) && tagstr != "LocalVar" && tagstr != "GlobalVar")
                {
                    strKeywordsVal = Strings.LuaKeyWords[strFunction];
                }
                if (string.IsNullOrEmpty(strKeywordsVal) && Strings.NewFuncKeyWords.ContainsKey(strFunction) && !string.IsNullOrEmpty(Strings.NewFuncKeyWords[strFunction]) && tagstr != "LocalVar" && tagstr != "GlobalVar")
                {
                    strKeywordsVal = Strings.NewFuncKeyWords[strFunction];
                }
                if (string.IsNullOrEmpty(strKeywordsVal) && Strings.XmlKeywords.ContainsKey(strFunction) && !string.IsNullOrEmpty(Strings.XmlKeywords[strFunction]) && tagstr != "LocalVar" && tagstr != "GlobalVar")
                {
                    strKeywordsVal = Strings.XmlKeywords[strFunction];
                }
                // DyncKeyWords is consulted for every tag, so local and global variables get their
                // description only from here.
                if (string.IsNullOrEmpty(strKeywordsVal) && Strings.DyncKeyWords.ContainsKey(strFunction) && !string.IsNullOrEmpty(Strings.DyncKeyWords[strFunction]))
                {
                    strKeywordsVal = Strings.DyncKeyWords[strFunction];
                }
                // Strips a trailing tag comment so it is not shown: "desc <!--LocalVar-->" becomes
                // "desc".
                if (strKeywordsVal.EndsWith("-->"))
                {
                    strKeywordsVal = strKeywordsVal.Substring(0, strKeywordsVal.LastIndexOf("<!--")).Trim();
                }
                if (!string.IsNullOrEmpty(strKeywordsVal))
                {
                    funcmorphology = (Items[this.SelectedIndex] as MyItem).Text.ToString();
                    // Values carrying an XML declaration are function documents; body must contain
                    // FuncMorphology and FuncDesc, while Category, Params, Returns and Sample are
                    // optional.
                    if (strKeywordsVal.StartsWith("<?xml version=\"1.0\" encoding=\"UTF-8\"?>"))
                    {
                        try
                        {
                            System.Xml.XmlDocument subXMLDoc = new System.Xml.XmlDocument();
                            subXMLDoc.LoadXml(strKeywordsVal);
                            System.Xml.XmlNode docElement = subXMLDoc.SelectSingleNode("body");
                            // The signature from the document replaces the plain row text as the
                            // tip title.
                            funcmorphology = docElement.SelectSingleNode("FuncMorphology").InnerText;
                            if (docElement.SelectSingleNode("Category") != null)
                            {
                                strCategory = docElement.SelectSingleNode("Category").InnerText;
                                if (!string.IsNullOrEmpty(strCategory))
                                {
                                    strDesc += "包：" + strCategory;
                                }
                            }
                            // The description lines are joined with newlines in this order:
                            // category, function text, parameters, returns, example; the newline
                            // before the function text is left out when there is no category.
                            strDesc += string.IsNullOrEmpty(strDesc) ? "功能：" + docElement.SelectSingleNode("FuncDesc").InnerText : "\n功能：" + docElement.SelectSingleNode("FuncDesc").InnerText;

                            // Each Para needs a Name attribute and ParamsDesc, ParamsType and
                            // ParamsDefault children; a missing one throws into the empty catch,
                            // which leaves the text built so far.
                            System.Xml.XmlNodeList xmlNl = docElement.SelectNodes("Params/Para");
                            if (xmlNl != null)
                            {
                                if (xmlNl.Count > 0)
                                {
                                    strDesc += "\n参数：";
                                }
                                string strParaName = string.Empty;
                                string strParaDesc = string.Empty;
                                string strParaType = string.Empty;
                                string strParaDefault = string.Empty;
                                for (int i = 0; i < xmlNl.Count; i++)
                                {
                                    strParaName = xmlNl[i].Attributes["Name"].InnerText;
                                    strParaDesc = xmlNl[i].SelectSingleNode("ParamsDesc").InnerText;
                                    strParaType = xmlNl[i].SelectSingleNode("ParamsType").InnerText;
                                    strParaDefault = xmlNl[i].SelectSingleNode("ParamsDefault").InnerText;
                                    // Produces an indented line such as "  x number count" with
                                    // the default shown after an example label; type any is
                                    // printed as an empty slot.
                                    strDesc += "\n" + string.Format("{0}{1} {2} {3} {4} ", "  ", strParaName, strParaType == "any" ? "" : strParaType, strParaDesc, string.IsNullOrEmpty(strParaDefault) ? "" : "例如：" + strParaDefault);
                                }
                            }
                            if (docElement.SelectSingleNode("Returns") != null)
                            {
                                strTempDesc = docElement.SelectSingleNode("Returns").InnerText.Trim(); 
                                //某些函数有返回值描述但未赋值。【只有一个回车和跳格符号的视为没有内容】
                                if (string.IsNullOrEmpty(strTempDesc.Replace("\r\n", "").Replace("\t", "")))
                                {
                                    strTempDesc = "";
                                }

                                strDesc += string.IsNullOrEmpty(strTempDesc) ? "" : string.Format("\n返回：\n{0}", strTempDesc);
                            }
                            if (docElement.SelectSingleNode("Sample") != null)
                            {
                                strExampleDesc = docElement.SelectSingleNode("Sample").InnerText;
                                strDesc += string.IsNullOrEmpty(strExampleDesc) ? "" : string.Format("\n\n例子：\n{0}", strExampleDesc);
                            }
                        }
                        catch
                        {
                        }
                    }
                    else  if (tagstr == "LocalVar")
                    {
                        // Local variable descriptions get a closing reminder that the variable may
                        // no longer be valid at the cursor, followed by a separator line.
                        strDesc = string.Format("{0}\n\n 请自行判断该局部变量是否有效 \n+++++++++++++++++++++++++++++++++", strKeywordsVal);
                    }
                    else if (tagstr == "GlobalVar")
                    {
                        strDesc = string.Format("{0}", strKeywordsVal);
                    }
                    else
                    {
                        strDesc = string.Format("{0}", strKeywordsVal);
                    }
                    // The tip gets the anchor, title, description, the list's Left, the free width
                    // between the list's right edge and its parent's right edge, its Top, its size
                    // and the tag; Parent must not be null here.
                    tip.ShowOnlyTextAt(rightBottom.X, rightBottom.Y, funcmorphology, strDesc, Left, this.Parent.Width - this.Right,  this.Top, new Point(this.Width, this.Height), tagstr);
                }
                else
                {
                    // In this branch no description was found, so the tip title falls back to the
                    // row text.
                    funcmorphology = (Items[this.SelectedIndex] as MyItem).Text.ToString();

                    // Rows without a description close and empty the tip, unless they are
                    // variables, which still show a tip built from the empty value.
                    if (string.IsNullOrEmpty(strKeywordsVal) && (tagstr != "LocalVar" && tagstr != "GlobalVar"))
                    {
                        tip.Content = string.Empty;
                        tip.Disappear();
                        return;
                    }
                    if (tagstr == "LocalVar")
                    {
                        strDesc = string.Format("{0}\n\n 请自行判断该局部变量是否有效 \n+++++++++++++++++++++++++++++++++", strKeywordsVal);
                    } else if (tagstr == "GlobalVar")
                    {
                        strDesc = string.Format("{0}", strKeywordsVal);
                    }
                    else
                    {
                        strDesc = "";
                    }
                    tip.ShowOnlyTextAt(rightBottom.X, rightBottom.Y, funcmorphology, strDesc, Left, this.Parent.Width - this.Right, this.Top, new Point(this.Width, this.Height), tagstr);
                }
            }
        }

        private void AutoComplementList_VisibleChanged(object sender, System.EventArgs e)
        {
            // Hiding the list by any means, including Hide in Disappear, also closes the tip so it
            // cannot outlive the popup.
            if (!this.Visible)
            {
                tip.Disappear();
            }
        }

        /// <summary>
        /// 清空当前提示状态
        /// </summary>
        public void Disappear()
        {
            // Clearing the selection first stops the selection handler from reopening the tip
            // while the list is being hidden.
            this.ClearSelected();
            tip.Disappear();
            this.Hide();
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            // The index is -1 when the list redraws with no row, so only real rows are painted.
            if (e.Index != -1 && this.Items.Count > 0)
            {
                //注意:如果是template.Txt模版,最好把Name换行和TAB键换成空字符
                string strLine = (Items[e.Index] as MyItem).Text;
                // Line breaks are removed so that a multi-line item text still fits on its single
                // fixed-height row.
                if (strLine.Contains("\r") || strLine.Contains("\n"))
                {
                    strLine = strLine.Replace("\r", "").Replace("\n", "");
                }
                string strTag = (Items[e.Index] as MyItem).Tag;
                // Picks the row icon by tag; unknown tags, including the Event tag, keep the
                // user-function image set here.
                Image image = Resources.userfunction;
                if (strTag == "GlobalVar")
                {
                    image = Resources.var;
                }
                else if (strTag == "XmlItem")
                {
                    image = Resources.property;
                }
                else if (strTag == "LocalVar")
                {
                    image = Resources.subvar;
                }
                else if (strTag == "Class")
                {
                    image = Resources.vars;
                }
                else if (strTag == "Code")
                {
                    image = Resources.code;
                }
                else if (strTag == "CodePart")
                {
                    image = Resources.codepart;
                }
                else if (strTag == "LocalFunction")
                {
                    image = Resources.localfunction;
                }
                else if (strTag == "Function")
                {
                    image = Resources.userfunction;
                }
                else if (strTag == "WorkSpace")
                {
                    image = Resources.callstack;
                }

                Graphics g = e.Graphics;
                Rectangle rectangle1 = e.Bounds;
                // The background is filled from 18 pixels to the right of the row's left edge, so
                // the selection highlight leaves the icon column unpainted.
                Rectangle rectangle2 = new Rectangle(e.Bounds.X + 18, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    using (SolidBrush brush = new SolidBrush(this.RowBackColorSel))
                    {
                        e.Graphics.FillRectangle(brush, rectangle2);
                    }
                }
                else
                {
                    using (SolidBrush brush = new SolidBrush(RowBackColor))
                    {
                        e.Graphics.FillRectangle(brush, rectangle2);
                    }
                }
                // The icon keeps its natural size at the row origin, and the text starts 2 pixels
                // after it and fills the remaining width.
                Rectangle imageRect = new Rectangle(rectangle1.X, rectangle1.Y, image.Width, image.Height);
                Rectangle textRect = new Rectangle(imageRect.Right + 2, rectangle1.Y, rectangle1.Width - imageRect.Right, rectangle1.Height);
                TextFormatFlags flags = TextFormatFlags.VerticalCenter;

                // For right-to-left layout both rectangles are mirrored inside the row and the
                // text is right-aligned and drawn right-to-left.
                if (this.RightToLeft == RightToLeft.Yes)
                {
                    imageRect.X = rectangle1.Right - imageRect.Right;
                    textRect.X = rectangle1.Right - textRect.Right;
                    flags |= TextFormatFlags.RightToLeft;
                    flags |= TextFormatFlags.Right;
                }
                if (image != null)
                {
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
                    g.DrawImage(image, imageRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
                }

                // A new font is created on every draw call; the font size is independent of the
                // control's Font property.
                Font font = new Font("宋体", 10, FontStyle.Regular);
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    // Selected rows draw their text in the control's BackColor so it contrasts
                    // with the blue highlight; other rows use ForeColor.
                    TextRenderer.DrawText(g, strLine, font, textRect, this.BackColor, flags);
                }
                else
                {
                    TextRenderer.DrawText(g, strLine, font, textRect, this.ForeColor, flags);
                }
            }
        }

        /// <summary>
        /// One popup row: Text is what is shown and inserted, Tag chooses the icon and description
        /// rules, Source names the dictionary group it came from.
        /// </summary>
        public class MyItem
        {
            public string Text;
            public string Tag;
            public string Source;
            public MyItem(string text, string tag, string source)
            {
                this.Text = text;
                this.Tag = tag;
                this.Source = source;
            }
        }
    }
}
