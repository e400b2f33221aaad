/*
 * Finds the SM install folder and builds Lua source and config lookups from it. GetSMExePath
 * strips a trailing LuaJIT folder from the startup path, and the path and config helpers build on
 * its result. GetLuaInitialPath and AddStrategyPath return Lua statements as text, with paths
 * quoted by ToLuaString, and SendMessage wraps the LuaFrameWork call.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using COPYDATASTRUCT = LuaFrameWork.SystemFile.MethodFormCppDll.COPYDATASTRUCT;

namespace VMSSLua
{
    public static class Tools
    {
        /// <summary>
        ///  LuaFrameWork's SendMessage: Mono reads no VMSSLua.exe.config for the VM started by a Windows path, so user32
        ///  is reached through LuaFrameWork.dll, whose config maps it
        /// </summary>
        public static int SendMessage(IntPtr hWnd, int msg, int wParam, ref COPYDATASTRUCT lParam)
        {
            return LuaFrameWork.SystemFile.MethodFormCppDll.SendMessage(hWnd, msg, wParam, ref lParam);
        }

        /// <summary>
        ///  SM的安装目录，即VMSSLua.exe所在LuaJIT目录的上一级
        /// </summary>
        public static string GetSMExePath()
        {
            string path = Application.StartupPath;
            // Case-insensitive check of the last folder name: X\LuaJIT gives X, while any other
            // folder is returned unchanged.
            if (string.Equals(Path.GetFileName(path), "LuaJIT", StringComparison.OrdinalIgnoreCase))
            {
                path = Path.GetDirectoryName(path);
            }
            return path;
        }

        /// <summary>
        ///  设置package.path（lua\user、lua\system、lua\backtest、lua\sysss、lua\lualibs）和
        ///  package.cpath（lua\clibs）的lua脚本
        /// </summary>
        public static string GetLuaInitialPath()
        {
            string luaPath = Path.Combine(GetSMExePath(), "lua");
            string path = string.Empty;
            foreach (string folder in new string[] { "user", "system", "backtest", "sysss", "lualibs" })
            {
                // Every entry ends in ';', so the five folders give five ?.lua patterns in this
                // search order.
                path += Path.Combine(luaPath, folder) + Path.DirectorySeparatorChar + "?.lua;";
            }
            // The separator decides the extension: '\\' gives .dll, anything else gives .so.
            string cpath = Path.Combine(luaPath, "clibs") + Path.DirectorySeparatorChar + "?" + (Path.DirectorySeparatorChar == '\\' ? ".dll;" : ".so;");
            // package.path is replaced outright, while the clibs pattern is placed in front of the
            // existing package.cpath.
            return "package.path = " + ToLuaString(path) + " package.cpath = " + ToLuaString(cpath) + " .. package.cpath";
        }

        /// <summary>
        ///  把策略lua文件所在目录加到package.path最前面的lua脚本
        /// </summary>
        public static string AddStrategyPath(string luaFileName)
        {
            // Backslashes become the platform separator first, so a Windows-style name still
            // splits into folder and file here.
            string folder = Path.GetDirectoryName(luaFileName.Replace('\\', Path.DirectorySeparatorChar));
            return "package.path = " + ToLuaString(folder + Path.DirectorySeparatorChar + "?.lua;") + " .. package.path";
        }

        /// <summary>
        ///  取Data\CommonConfig\CommonConfig.xml中CommonConfig/name的内容，没有时为空串
        /// </summary>
        public static string GetCommonConfigMsg(string name)
        {
            // Both a missing file and a missing node give an empty string; name goes straight into
            // the XPath.
            string file = Path.Combine(Path.Combine(Path.Combine(GetSMExePath(), "Data"), "CommonConfig"), "CommonConfig.xml");
            if (File.Exists(file))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(file);
                XmlNode node = doc.SelectSingleNode("CommonConfig/" + name);
                if (node != null)
                {
                    return node.InnerText;
                }
            }
            return string.Empty;
        }

        private static string ToLuaString(string text)
        {
            // Escapes backslashes before quotes so that added escapes are not doubled: a\b"c
            // becomes "a\\b\"c".
            return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
