/*
 * Keeps one process-wide map from a "portfolio-strategy" key to that strategy's shortcuts, and
 * moves it to and from an XML file. LoadFromXml builds a fresh map and swaps it in under a lock,
 * while WriteXml rebuilds the whole file from that map. GetVkKeyInfoByGuid first resolves the guid
 * to a data handler, then looks up the handler's key. Edits made through DicVkKey only reach the
 * file when WriteXml is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using LuaFrameWork.SMGui;

namespace LuaFrameWork.SMGui.Utils
{
    /// <summary>
    /// The shortcuts the user gave a strategy's workspace actions, in-events and buttons in the
    /// option dialog, kept per strategy ("portfolio-strategy") in Data\VkKeyConfig.xml.
    /// </summary>
    public class VkKeyConfig
    {
        /// <summary>
        /// LoadFromXml uses PrimaryKey as this entry's map key, so after loading the two are equal.
        /// </summary>
        public class VkKeyInfo
        {
            public string PrimaryKey = string.Empty;
            /// <summary>
            /// Workspace ID to the keys of its KEYACTIONs, in their order.
            /// </summary>
            public Dictionary<string, List<string>> WorkSpaceKeyAction = new Dictionary<string, List<string>>();
            /// <summary>
            /// Maps an in-event name to its key text; if the file repeats a name, the later element
            /// wins.
            /// </summary>
            public Dictionary<string, string> InEventKeyAction = new Dictionary<string, string>();
            public Dictionary<string, string> ButtonKeyAction = new Dictionary<string, string>();
        }

        private static readonly VkKeyConfig instance = new VkKeyConfig();
        /// <summary>
        /// LoadFromXml replaces this map as a whole and never edits it in place.
        /// </summary>
        private Dictionary<string, VkKeyInfo> dicVkKey = new Dictionary<string, VkKeyInfo>();

        public static VkKeyConfig GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Returns the live map, not a copy; a reference taken before LoadFromXml keeps pointing at
        /// the old map.
        /// </summary>
        public Dictionary<string, VkKeyInfo> DicVkKey
        {
            get { return dicVkKey; }
        }

        private static string FilePath
        {
            // Resolved against the application's startup folder, giving
            // StartupPath\Data\VkKeyConfig.xml.
            get { return Path.Combine(Path.Combine(Application.StartupPath, "Data"), "VkKeyConfig.xml"); }
        }

        /// <summary>
        /// The shortcuts of the strategy the monitor guid shows; null when it has none.
        /// </summary>
        public VkKeyInfo GetVkKeyInfoByGuid(string guid)
        {
            StrategyMonitor.SMGui.SystemDataHanlder sdh = BaseForm.GetSystemDataHandler(guid);
            if (sdh == null)
            {
                return null;
            }
            VkKeyInfo info;
            lock (this)
            {
                // The key matches PrimaryKey; for example, portfolio "P1" and strategy "S2" give
                // "P1-S2". A missing key leaves info null.
                dicVkKey.TryGetValue(sdh.PortfolioID + "-" + sdh.StrategyID, out info);
            }
            return info;
        }

        public void LoadFromXml()
        {
            Dictionary<string, VkKeyInfo> dic = new Dictionary<string, VkKeyInfo>();
            // If the file is missing, the map becomes empty, so loading clears any shortcuts
            // already held.
            if (File.Exists(FilePath))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(FilePath);
                foreach (XmlElement strategy in doc.DocumentElement.SelectNodes("Strategy"))
                {
                    VkKeyInfo info = new VkKeyInfo();
                    info.PrimaryKey = strategy.GetAttribute("PrimaryKey");
                    foreach (XmlElement ws in strategy.SelectNodes("WorkSpace"))
                    {
                        List<string> keys = new List<string>();
                        foreach (XmlElement key in ws.SelectNodes("Key"))
                        {
                            keys.Add(key.InnerText);
                        }
                        // Assigning through the indexer means a repeated workspace ID replaces the
                        // earlier list.
                        info.WorkSpaceKeyAction[ws.GetAttribute("ID")] = keys;
                    }
                    foreach (XmlElement e in strategy.SelectNodes("InEvent"))
                    {
                        info.InEventKeyAction[e.GetAttribute("Name")] = e.InnerText;
                    }
                    foreach (XmlElement b in strategy.SelectNodes("Button"))
                    {
                        info.ButtonKeyAction[b.GetAttribute("Name")] = b.InnerText;
                    }
                    // A later Strategy element with the same PrimaryKey overwrites the earlier
                    // one.
                    dic[info.PrimaryKey] = info;
                }
            }
            // One assignment under the lock means GetVkKeyInfoByGuid sees either the old map or
            // the complete new one.
            lock (this)
            {
                dicVkKey = dic;
            }
        }

        public void WriteXml()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("VkKeyConfig");
            doc.AppendChild(root);
            lock (this)
            {
                // Holding the lock stops LoadFromXml from swapping the map while it is being
                // written out.
                foreach (VkKeyInfo info in dicVkKey.Values)
                {
                    XmlElement strategy = doc.CreateElement("Strategy");
                    strategy.SetAttribute("PrimaryKey", info.PrimaryKey);
                    foreach (KeyValuePair<string, List<string>> ws in info.WorkSpaceKeyAction)
                    {
                        XmlElement wsNode = doc.CreateElement("WorkSpace");
                        wsNode.SetAttribute("ID", ws.Key);
                        foreach (string key in ws.Value)
                        {
                            XmlElement keyNode = doc.CreateElement("Key");
                            // A null key is saved as empty text, so after a reload it comes back
                            // as "" rather than null.
                            keyNode.InnerText = key ?? string.Empty;
                            wsNode.AppendChild(keyNode);
                        }
                        strategy.AppendChild(wsNode);
                    }
                    AppendPairs(doc, strategy, "InEvent", info.InEventKeyAction);
                    AppendPairs(doc, strategy, "Button", info.ButtonKeyAction);
                    root.AppendChild(strategy);
                }
            }
            // Creates the Data folder if it is absent, because Save would fail without it; the
            // file is then rewritten whole.
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            doc.Save(FilePath);
        }

        /// <summary>
        /// Writes one element per pair, with the key in the Name attribute and the value as its
        /// text, which is the form LoadFromXml reads for both InEvent and Button.
        /// </summary>
        private static void AppendPairs(XmlDocument doc, XmlElement parent, string name, Dictionary<string, string> pairs)
        {
            foreach (KeyValuePair<string, string> pair in pairs)
            {
                XmlElement node = doc.CreateElement(name);
                node.SetAttribute("Name", pair.Key);
                node.InnerText = pair.Value ?? string.Empty;
                parent.AppendChild(node);
            }
        }
    }
}
