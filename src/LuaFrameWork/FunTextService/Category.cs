/*
 * Stores a category's descriptive fields plus the FunctionText entries it owns and its RequireList
 * strings; both lists start empty, not null.
 */
using System.Collections.Generic;

namespace FunTextService
{
    public class Category
    {
        public int CategoryID;
        public string Name;
        public string NameZH;
        public string DisplayVersion;
        public string Description;
        public string Publisher;
        public string Text;
        public List<FunctionText> OwnedFunctions = new List<FunctionText>();
        public List<string> RequireList = new List<string>();
    }
}
