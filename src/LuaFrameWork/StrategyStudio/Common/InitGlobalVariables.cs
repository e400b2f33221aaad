/*
 * Fills the shared static dictionaries on DesignView.Util.Strings (LuaKeyWords, Keywords,
 * XmlKeywords and DzhChsKeyWords) from XML files under the application startup folder and from the
 * function list returned by FunctionTrasfor. InitLuaKeywords and InitDzhChsFiledName both read
 * their files through LoadKeyWords, which picks the target dictionary from the file name. The XML
 * loaders keep keys that are already present, while InitKeywords overwrites them. A bad single
 * entry is logged at Info level and the remaining entries still load.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using FunTextService;
using DesignView.Util;
using log4net;
using System.Reflection;

namespace StrategyStudio.Common
{
    public class InitGlobalVariables
    {
        #region 初始化全局常量
        public InitGlobalVariables()
        {
        }

        public void InitLuaKeywords()
        {
            string xmlkeywordpath = System.Windows.Forms.Application.StartupPath + DesignView.Util.Strings.LuaKeywordsPath;
            // If the file does not exist, LoadKeyWords returns without changing anything.
            LoadKeyWords(xmlkeywordpath);
        }

        public void InitKeywords()
        {
            FunctionTrasfor ft = new FunctionTrasfor();
            List<string[]> sl = new List<string[]>();
            // Each array is read by position: element 0 is the keyword and element 2 is the text
            // stored for it. Element 1 is not used here.
            sl = ft.GetAllFuncsWithSample();
            if (sl.Count == 0)
            {
                return;
            }
            string key = string.Empty;
            for (int i = 0; i < sl.Count; i++)
            {
                key = sl[i][0].ToString();
                try
                {
                    // Removing before adding lets a later entry replace an earlier one with the
                    // same name, so the last entry wins instead of Add throwing.
                    if (DesignView.Util.Strings.Keywords.ContainsKey(key))
                    {
                        DesignView.Util.Strings.Keywords.Remove(key);
                    }
                    DesignView.Util.Strings.Keywords.Add(key, sl[i][2].ToString());
                }
                catch (Exception ex)
                {
                    // An entry that fails, such as an array with fewer than three elements, is
                    // logged with its key and the loop moves on to the next entry.
                    ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
                    log.Info(ex.Message.ToString() + " Key:" + key);
                }
            }
        }

        public void InitXMLKeyword()
        {
            string xmlkeywordpath = System.Windows.Forms.Application.StartupPath + DesignView.Util.Strings.XmlKeyWordsPath;
            if (File.Exists(xmlkeywordpath))
            {
                XmlDocument xd = new XmlDocument();
                // With no resolver, external DTDs and entities named in the file are not fetched.
                xd.XmlResolver = null;
                xd.Load(xmlkeywordpath);
                // The first Keywords element is used. Each child element's name becomes a key and
                // its trimmed text becomes the value. The first occurrence of a name is kept and
                // later ones are ignored.
                XmlNodeList xn = xd.SelectNodes("Keywords")[0].ChildNodes;
                foreach (XmlNode xh in xn)
                {
                    if (!DesignView.Util.Strings.XmlKeywords.ContainsKey(xh.Name.Trim()))
                    {
                        DesignView.Util.Strings.XmlKeywords.Add(xh.Name.Trim(), xh.InnerText.Trim());
                    }
                }
            }
        }


        public void InitDzhChsFiledName()
        {
            string xmlkeywordpath = System.Windows.Forms.Application.StartupPath + @"\Lib\ZdhChsKeyWords.xml";
            // A missing file is created as an empty Keywords document, and nothing is loaded on
            // this call.
            if (!File.Exists(xmlkeywordpath))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                sb.Append("<Keywords>");
                sb.Append("</Keywords>");

                XmlDocument xd = new XmlDocument();
                xd.LoadXml(sb.ToString());
                xd.Save(xmlkeywordpath);
            }
            else
            {
                // "{Key}" serves as a marker that the fixed entries were already added, so later
                // calls neither add them again nor reload the file.
                if (!DesignView.Util.Strings.DzhChsKeyWords.ContainsKey("{Key}"))
                {
                    DesignView.Util.Strings.DzhChsKeyWords.Add("{Key}", "行");
                    DesignView.Util.Strings.DzhChsKeyWords.Add("obj", "证券代码");
                    DesignView.Util.Strings.DzhChsKeyWords.Add("time", "时间");
                    DesignView.Util.Strings.DzhChsKeyWords.Add("date", "日期");
                    DesignView.Util.Strings.DzhChsKeyWords.Add("{KeyX}", "Key");
                    DesignView.Util.Strings.DzhChsKeyWords.Add("{ValueX}", "值");
                    // The file name matches "zdhchskeywords" regardless of case, so its entries go
                    // into DzhChsKeyWords rather than LuaKeyWords.
                    LoadKeyWords(xmlkeywordpath);
                }
            }
        }

        /// <summary>
        /// Each child of Keywords is an entry with an optional type attribute, one or more Para
        /// elements and a Value element. Every Para becomes a key that maps to the same Value text.
        /// For Lua files the type is appended as a marker, so Para "print", Value "prints text" and
        /// type "function" give "prints text&lt;!--function--&gt;".
        /// </summary>
        private void LoadKeyWords(string filePath)
        {
            if (File.Exists(filePath))
            {
                XmlDocument xd = new XmlDocument();
                xd.XmlResolver = null;
                xd.Load(filePath);
                XmlNodeList xn = xd.SelectNodes("Keywords")[0].ChildNodes;
                string paraType = string.Empty;
                foreach (XmlNode xh in xn)
                {
                    // When an element has any attribute, the type attribute is read. When it has
                    // none, the type is empty and the marker becomes "<!---->".
                    if (xh.Attributes.Count > 0)
                    {
                        paraType = xh.Attributes["type"].InnerText;
                    }
                    else
                    {
                        paraType = "";
                    }
                    // The skip test checks only the entry's first Para, and it always checks
                    // LuaKeyWords, even while the Chinese-name file is being loaded.
                    if (!DesignView.Util.Strings.LuaKeyWords.ContainsKey(xh.SelectSingleNode("Para").InnerText))
                    {
                        XmlNode value = xh.SelectSingleNode("Value");
                        foreach (XmlNode xhc in xh.ChildNodes)
                        {
                            if (xhc.Name == "Para")
                            {
                                try
                                {
                                    if (Path.GetFileNameWithoutExtension(filePath).ToLower() == "zdhchskeywords")
                                    {
                                        DesignView.Util.Strings.DzhChsKeyWords.Add(xhc.InnerText.Trim(), value.InnerText.Trim());
                                    }
                                    else
                                    {
                                        DesignView.Util.Strings.LuaKeyWords.Add(xhc.InnerText.Trim(), value.InnerText.Trim() + "<!--" + paraType + "-->");
                                    }
                                }
                                catch (Exception ex)
                                {
                                    ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
                                    log.Info(ex.Message.ToString() + "Key:" + xhc.InnerText.Trim());
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
