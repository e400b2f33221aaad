/*
 * A serializable name/value pair of strings. Both fields start empty and the parameterless
 * constructor leaves them so, while the two-argument constructor stores whatever it is given.
 */
using System;

namespace LuaFrameWork.DataAccessBase
{
    [Serializable]
    public class DTSWebParameter
    {
        private string m_name = "";
        private string m_value = "";

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        public string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        public DTSWebParameter(string name, string value)
        {
            this.m_name = name;
            this.m_value = value;
        }
        public DTSWebParameter() { }
    }

}
