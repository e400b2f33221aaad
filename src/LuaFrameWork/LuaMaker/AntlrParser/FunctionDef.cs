/*
 * Holds a parsed function's name and its list of parameter names, and orders instances by name so
 * collections of them can be sorted.
 */
using System;
using System.Collections.Generic;
using LuaMaker.AntlrParser.Struct;

namespace LuaMaker.AntlrParser
{
    public class FunctionDef : LuaPrgObjectBase, IComparable
    {
        public List<String> _paramNames = new List<string>();

        private string funName;
        public string _funName
        {
            set {
                this.funName = value;
            }
            get
            {
                return this.funName;
            }
        }


        #region IComparable 成员

        public int CompareTo(object obj)
        {
            // Any argument that is not a FunctionDef, null included, makes this instance sort
            // first.
            if (!(obj is FunctionDef)) return -1;
            FunctionDef fd = (FunctionDef)obj;
            return this._funName.CompareTo(fd._funName);
        }

        #endregion
    }
}
