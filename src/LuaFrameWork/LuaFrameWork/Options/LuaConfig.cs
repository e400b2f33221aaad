/*
 * Loads and saves the editor's remembered tabs as XML through one shared instance. ReadConfig
 * replaces the whole table from the file, callers read or change it through DicConfig, and
 * WriteConfig writes the current table back over the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using LuaFrameWork.SollaZo.CustomerControls.LuaScript;

namespace LuaFrameWork.Options
{
    /// <summary>
    /// The Lua editor's remembered tabs: for each monitor ("PortfolioID$StrategyID") the scripts it had
    /// open, their kind ("1" common, "2" private) and which one was selected. Kept in Data\LuaConfig.xml.
    /// </summary>
    public class LuaConfig
    {
        private static readonly LuaConfig instance = new LuaConfig();
        /// <summary>
        /// ReadConfig assigns a new dictionary here, so a reference taken from DicConfig before
        /// that call keeps pointing at the old table.
        /// </summary>
        private Dictionary<string, List<OpenedLua>> dicConfig = new Dictionary<string, List<OpenedLua>>();

        public static LuaConfig GetInstance()
        {
            return instance;
        }

        public Dictionary<string, List<OpenedLua>> DicConfig
        {
            get { return dicConfig; }
        }

        public static string ConfigFile
        {
            get { return Path.Combine(Application.StartupPath, "Data", "LuaConfig.xml"); }
        }

        /// <summary>
        /// Replaces the remembered tabs by those of the file (none when there is no file).
        /// </summary>
        public void ReadConfig()
        {
            // Reset happens before the file check, so a missing file leaves an empty table rather
            // than the previous entries.
            dicConfig = new Dictionary<string, List<OpenedLua>>();
            if (!File.Exists(ConfigFile))
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(ConfigFile);
            // Only Layout elements directly under the root LuaConfig element are read.
            foreach (XmlElement layout in doc.SelectNodes("LuaConfig/Layout"))
            {
                List<OpenedLua> list = new List<OpenedLua>();
                foreach (XmlElement lua in layout.SelectNodes("Lua"))
                {
                    OpenedLua opened = new OpenedLua();
                    opened.Path = lua.GetAttribute("path");
                    opened.Type = lua.GetAttribute("type");
                    // Only the exact text "1" counts as selected; a missing attribute reads as an
                    // empty string, so it gives false, and a missing path or type becomes an empty
                    // string.
                    opened.Selected = lua.GetAttribute("selected") == "1";
                    list.Add(opened);
                }
                // When two layouts share a key, the later one in the file replaces the earlier.
                dicConfig[layout.GetAttribute("key")] = list;
            }
        }

        public void WriteConfig()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("LuaConfig");
            doc.AppendChild(root);
            foreach (KeyValuePair<string, List<OpenedLua>> pair in dicConfig)
            {
                XmlElement layout = doc.CreateElement("Layout");
                layout.SetAttribute("key", pair.Key);
                foreach (OpenedLua opened in pair.Value)
                {
                    XmlElement lua = doc.CreateElement("Lua");
                    lua.SetAttribute("path", opened.Path);
                    lua.SetAttribute("type", opened.Type);
                    // Writes "1" or "0", the values ReadConfig's "1" test reads back.
                    lua.SetAttribute("selected", opened.Selected ? "1" : "0");
                    layout.AppendChild(lua);
                }
                root.AppendChild(layout);
            }
            // Creates the Data folder when absent; Save then overwrites the whole file, and an
            // empty table leaves only the root element.
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigFile));
            doc.Save(ConfigFile);
        }
    }
}
