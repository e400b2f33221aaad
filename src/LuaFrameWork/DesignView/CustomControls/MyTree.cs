/*
 * A plain tree node holding a name, a workspace ID value and a list of child nodes.
 */
using System.Collections.Generic;

namespace DesignView.CustomControls
{
    public class MyTree
    {
        public string nodeName;
        public string workSpaceIDValue;
        public List<MyTree> childs = new List<MyTree>();
        public MyTree() { }
    }
}
