/*
 * Describes one opened logic file as a path, a run-type string and a selection flag, each exposed
 * through a plain get/set property with no validation.
 */
using System;
using LuaInterface;

namespace LuaFrameWork.SollaZo.CustomerControls.LuaScript
{
    /// <summary>
    /// 代表当前打开的logic 文件
    /// </summary>
    public class OpenedLua
    {
        /// <summary>
        /// Path and Type both start as empty strings, so an unset entry reads as empty text rather
        /// than null.
        /// </summary>
        string path = String.Empty;
        string type = String.Empty;
        bool selected;
        /// <summary>
        /// 文件路径
        /// </summary>
        public string Path
        {
            set { path = value; }
            get { return path; }
        }
        /// <summary>
        /// 运行类型
        /// </summary>
        public string Type
        {
            set { type = value; }
            get { return type; }
        }

        public bool Selected
        {
            set { selected = value; }
            get { return selected; }
        }
    }
}
