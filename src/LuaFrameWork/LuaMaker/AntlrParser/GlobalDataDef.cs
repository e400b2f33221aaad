using System;

namespace LuaMaker.AntlrParser
{
    /// <summary>
    /// A global variable found by the analysis: its name and the text of its first value token.
    /// Instances sort by _globalDataID.
    /// </summary>
    public class GlobalDataDef : IComparable
    {
        private string globalDataID;
        private string globalDataValue;

        public string _globalDataID
        {
            get { return globalDataID; }
            set { globalDataID = value; }
        }

        public string _globalDataValue
        {
            get { return globalDataValue; }
            set { globalDataValue = value; }
        }

        public int CompareTo(object obj)
        {
            if (!(obj is GlobalDataDef))
                return -1;
            GlobalDataDef gdd = (GlobalDataDef)obj;
            return _globalDataID.CompareTo(gdd._globalDataID);
        }
    }
}
