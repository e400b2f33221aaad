/*
 * Holds the saved monitor layouts in two in-memory dictionaries and keeps both in one XML file.
 * GetInstance hands out one shared object. LoadFromXml fills the dictionaries at most once, and
 * SavePureLuaSMLayout and WriteXml call it first, so a save made before any explicit load still
 * keeps what is already on disk. WriteXml rebuilds the whole file from both dictionaries, so
 * anything not in them is gone after the next save. Loading and writing lock on the instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using StrategyMonitor.SMGui.Common;

namespace StrategyMonitor.SMGui.Utils
{
    /// <summary>
    /// The monitors' saved layouts, kept in Data\SMLayout.xml: the panel layout of each server-run
    /// monitor (by "PortfolioID#StrategyID", as FORMSIZE nodes that FormLayOut reads) and the window
    /// of each local pure-Lua monitor (by "StrategyGUID:version", the text MainForm.GetFormInfo gives).
    /// </summary>
    public class LayoutConfig
    {
        /// <summary>
        /// Created with the class; layouts are shared only among callers that reach them through
        /// GetInstance.
        /// </summary>
        private static readonly LayoutConfig instance = new LayoutConfig();
        private readonly Dictionary<string, FormLayOut> dicFormSize = new Dictionary<string, FormLayOut>();
        private readonly Dictionary<string, string> dicPureLuaSMLayout = new Dictionary<string, string>();
        /// <summary>
        /// Set by the first LoadFromXml call and never cleared, so this instance reads the file at
        /// most once.
        /// </summary>
        private bool loaded;

        public static LayoutConfig GetInstance()
        {
            return instance;
        }

        public static string ConfigFile
        {
            get { return Path.Combine(Application.StartupPath, "Data", "SMLayout.xml"); }
        }

        /// <summary>
        /// Hands out the live dictionary, so changes callers make here are what WriteXml saves.
        /// </summary>
        public Dictionary<string, FormLayOut> DicFormSize
        {
            get { return dicFormSize; }
        }

        public Dictionary<string, string> DicPureLuaSMLayout
        {
            get { return dicPureLuaSMLayout; }
        }

        /// <summary>
        /// Reads the saved layouts (once; later calls keep what is in memory).
        /// </summary>
        public void LoadFromXml()
        {
            lock (this)
            {
                if (loaded)
                {
                    return;
                }
                // Marked before the file checks, so when the file is missing the dictionaries stay
                // empty and a file created later is not read by this instance.
                loaded = true;
                if (!File.Exists(ConfigFile))
                {
                    return;
                }
                XmlDocument doc = new XmlDocument();
                doc.Load(ConfigFile);
                foreach (XmlNode node in doc.SelectNodes("SMLAYOUT/FORMSIZE"))
                {
                    FormLayOut layout = new FormLayOut(node, string.Empty);
                    // A FORMSIZE node that yields an empty key is skipped; when keys repeat, the
                    // later node replaces the earlier one.
                    if (!string.IsNullOrEmpty(layout.Key))
                    {
                        dicFormSize[layout.Key] = layout;
                    }
                }
                foreach (XmlElement node in doc.SelectNodes("SMLAYOUT/PURELUA"))
                {
                    // An element with no key attribute is stored under the empty string, since
                    // GetAttribute returns that for a missing attribute; repeated keys keep the
                    // last text.
                    dicPureLuaSMLayout[node.GetAttribute("key")] = node.InnerText;
                }
            }
        }

        public void InitialPureLuaSMLayout()
        {
            LoadFromXml();
        }

        public void SavePureLuaSMLayout(string key, string formInfo)
        {
            // Loading first matters because WriteXml writes only what the dictionaries hold, so a
            // save before loading would drop every stored layout but this one.
            LoadFromXml();
            lock (this)
            {
                dicPureLuaSMLayout[key] = formInfo;
            }
            WriteXml();
        }

        public void WriteXml()
        {
            LoadFromXml();
            lock (this)
            {
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("SMLAYOUT");
                doc.AppendChild(root);
                // Each layout becomes a FORMSIZE element holding KEY, FULLSCREENKEY and one
                // FIELDMAP per entry of FieldMaps.
                foreach (FormLayOut layout in dicFormSize.Values)
                {
                    XmlElement node = Append(root, "FORMSIZE", null);
                    Append(node, "KEY", layout.Key);
                    Append(node, "FULLSCREENKEY", layout.FullScressKey);
                    foreach (FormLayOut.FieldMap map in layout.FieldMaps)
                    {
                        XmlElement mapNode = Append(node, "FIELDMAP", null);
                        Append(mapNode, "SUBID", map.SubId);
                        Append(mapNode, "VALUE", map.Value);
                        Append(mapNode, "INPOPUPFORM", map.InPopupForm ? "1" : "0");
                        // POSITION is written only when Position, its Upleft and its Size are all
                        // set; otherwise FORMID comes right after INPOPUPFORM.
                        if (map.Position != null && map.Position.Upleft != null && map.Position.Size != null)
                        {
                            XmlElement positionNode = Append(mapNode, "POSITION", null);
                            XmlElement upleftNode = Append(positionNode, "UPLEFT", null);
                            Append(upleftNode, "X", map.Position.Upleft.X.ToString());
                            Append(upleftNode, "Y", map.Position.Upleft.Y.ToString());
                            XmlElement sizeNode = Append(positionNode, "SIZE", null);
                            Append(sizeNode, "W", map.Position.Size.W.ToString());
                            Append(sizeNode, "H", map.Position.Size.H.ToString());
                        }
                        Append(mapNode, "FORMID", map.FormId);
                    }
                }
                foreach (KeyValuePair<string, string> pair in dicPureLuaSMLayout)
                {
                    // The key goes into the key attribute and the form text into the element body,
                    // the same shape LoadFromXml reads back.
                    Append(root, "PURELUA", pair.Value).SetAttribute("key", pair.Key);
                }
                // Creates the Data folder if needed, so that Save has a directory to write into.
                Directory.CreateDirectory(Path.GetDirectoryName(ConfigFile));
                doc.Save(ConfigFile);
            }
        }

        private static XmlElement Append(XmlElement parent, string name, string text)
        {
            XmlElement node = parent.OwnerDocument.CreateElement(name);
            // A null text leaves the element empty; FORMSIZE, FIELDMAP and the position containers
            // use this so they can hold child elements instead.
            if (text != null)
            {
                node.InnerText = text;
            }
            parent.AppendChild(node);
            return node;
        }
    }
}
