/*
 * A plain List of DesignControl with no members of its own; the constructor creates an empty list.
 */
using System.Collections.Generic;
using ZentaTix.Admin.Windows.Module.UserDesign.CutomControl;


namespace ZentaTix.Admin.Windows.Module.UserDesign.Design
{
    /// <summary>
    /// DesignControlCollection管理设计器中的所有控件对象
    /// </summary>
    public class DesignControlCollection : List<DesignControl>
    {
        public DesignControlCollection()
            : base()
        {
        }
    }
}
