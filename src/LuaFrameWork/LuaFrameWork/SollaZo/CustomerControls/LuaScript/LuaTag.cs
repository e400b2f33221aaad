/*
 * Holds the state kept for one Lua file in the editor: its path, its LuaType, the
 * ScintillaNETPanel it is bound to and a read-only flag. Each property only reads or writes its
 * backing field with no checks, so callers must keep the values consistent.
 */
using System;
using LuaInterface;
using System.IO;
using LuaFrameWork.SMGui.CustomerControls.LuaScript;

namespace LuaFrameWork.SollaZo.CustomerControls.LuaScript
{
    public class LuaTag
    {
        /// <summary>
        /// Starts as an empty string rather than null, so Path reads as empty text until something
        /// is assigned.
        /// </summary>
        string path = String.Empty;
        LuaType luaType;
        ScintillaNETPanel codePanel;
        bool readOnly;

        public string Path
        {
            get { return path; }
            set { path = value; }
        }
        
        /// <summary>
        /// 这个Lua文件的类型
        /// </summary>
        public LuaType LuaType
        {
            set { luaType = value; }
            get { return luaType; }
        }

        
        /// <summary>
        /// 绑定的scintilla panel
        /// </summary>
        public ScintillaNETPanel CodePanel
        {
            set { codePanel = value; }
            get { return codePanel; }
        }

        /// <summary>
        /// 是否只读
        /// </summary>
        public bool ReadOnly
        {
            set { readOnly = value; }
            get { return readOnly; }
        }
    }
}
