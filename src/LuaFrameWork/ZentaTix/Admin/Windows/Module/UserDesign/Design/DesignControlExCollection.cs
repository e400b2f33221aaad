/*
 * Declares a serializable list type that holds DesignControlEx items and adds no members of its
 * own to List.
 */
namespace ZentaTix.Admin.Windows.Module.UserDesign.Design
{
    using System;
    using System.Collections.Generic;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using Controls;

    [Serializable]
    public class DesignControlExCollection : List<DesignControlEx>
    {
    }
}
