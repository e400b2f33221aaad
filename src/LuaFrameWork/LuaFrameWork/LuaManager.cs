using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using LuaFrameWork.SMGui;
using StrategyMonitor.SMGui;
using LuaFrameWork.SollaZo.CustomerControls.LuaScript;

namespace LuaFrameWork
{
    /// <summary>
    /// The workspace Lua scripts the code editor lists, opens and saves. Common scripts are shared by
    /// every monitor and lie in lua\user (on the scripts' package path); private ones belong to one
    /// monitor's strategy and lie in lua\user\PortfolioID$StrategyID. Scripts are named by their path
    /// below that folder.
    /// </summary>
    public class LuaManager
    {
        private static readonly LuaManager instance = new LuaManager();

        public static LuaManager GetInstance()
        {
            return instance;
        }

        public static string CommonLuaDirectory
        {
            get { return Path.Combine(Application.StartupPath, "lua", "user"); }
        }

        /// <summary>
        /// The folder of the private scripts of the monitor of guid.
        /// </summary>
        public string GetPrivateLuaDirectory(string guid)
        {
            SystemDataHanlder sdh = BaseForm.GetSystemDataHandler(guid);
            return Path.Combine(CommonLuaDirectory, sdh == null ? "$" : sdh.PortfolioID + "$" + sdh.StrategyID);
        }

        private string GetDirectory(string guid, LuaType luaType)
        {
            return luaType == LuaType.Common ? CommonLuaDirectory : GetPrivateLuaDirectory(guid);
        }

        /// <summary>
        /// The common scripts: name (path without ".lua") to file.
        /// </summary>
        public Dictionary<string, string> GetCommonLuaList(string guid)
        {
            return List(CommonLuaDirectory, SearchOption.TopDirectoryOnly);
        }

        public Dictionary<string, string> GetPrivateLuaList(string guid)
        {
            return List(GetPrivateLuaDirectory(guid), SearchOption.AllDirectories);
        }

        private static Dictionary<string, string> List(string directory, SearchOption option)
        {
            Dictionary<string, string> scripts = new Dictionary<string, string>();
            if (Directory.Exists(directory))
            {
                foreach (string file in Directory.GetFiles(directory, "*.lua", option))
                {
                    string name = file.Substring(directory.Length).TrimStart(Path.DirectorySeparatorChar, '\\');
                    scripts[name.Substring(0, name.Length - 4)] = file;
                }
            }
            return scripts;
        }

        /// <summary>
        /// The text of every common and then every private script of the monitor of guid, each ended
        /// by CRLF: what the monitor's workspace runs after its own script.
        /// </summary>
        public string GetAllLocalLua(string guid)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Dictionary<string, string> scripts in new[] { GetCommonLuaList(guid), GetPrivateLuaList(guid) })
            {
                foreach (string file in scripts.Values)
                {
                    sb.Append(File.ReadAllText(file, Encoding.Default)).Append("\r\n");
                }
            }
            return sb.ToString();
        }

        public string ReadLua(string guid, string fileName, LuaType luaType)
        {
            string file = Path.Combine(GetDirectory(guid, luaType), fileName);
            return File.Exists(file) ? File.ReadAllText(file, Encoding.Default) : string.Empty;
        }

        public void WriteLua(string guid, string fileName, string text, LuaType luaType)
        {
            string file = Path.Combine(GetDirectory(guid, luaType), fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text, Encoding.Default);
        }

        public void DeleteLua(string guid, string fileName, LuaType luaType)
        {
            string file = Path.Combine(GetDirectory(guid, luaType), fileName);
            if (File.Exists(file))
            {
                File.Delete(file);
            }
        }

        public void RenameLua(string guid, string oldFileName, string newFileName, LuaType luaType)
        {
            string directory = GetDirectory(guid, luaType);
            string newFile = Path.Combine(directory, newFileName);
            Directory.CreateDirectory(Path.GetDirectoryName(newFile));
            File.Move(Path.Combine(directory, oldFileName), newFile);
        }

        /// <summary>
        /// The text of a script file the user imports.
        /// </summary>
        public string InPutLua(string fileName)
        {
            return File.ReadAllText(fileName, Encoding.Default);
        }

        /// <summary>
        /// Writes a script to a file the user exports to.
        /// </summary>
        public void OutPutLua(string fileName, string text)
        {
            File.WriteAllText(fileName, text, Encoding.Default);
        }
    }
}
