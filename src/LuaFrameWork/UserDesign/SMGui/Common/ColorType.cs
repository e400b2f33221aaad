/*
 * Collects, as string constants, the name for the single colour and the names for the eleven
 * numbered colours from Color0 to Color10.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Web;
using UserDesign.SMGui.Common;
using UserDesign.SMGui.Utils;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using StrategyStudio.UserDesign.Language;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// Property and element names used for the single colour and the numbered colours 0 to 10.
    /// </summary>
    public static class ColorType
    {
        /// <summary>
        /// Each value is the constant's own name in mixed case, and the numbered names run from 0
        /// to 10 without gaps.
        /// </summary>
        public const string COLOR = "Color";
        public const string COLOR0 = "Color0";
        public const string COLOR1 = "Color1";
        public const string COLOR2 = "Color2";
        public const string COLOR3 = "Color3";
        public const string COLOR4 = "Color4";
        public const string COLOR5 = "Color5";
        public const string COLOR6 = "Color6";
        public const string COLOR7 = "Color7";
        public const string COLOR8 = "Color8";
        public const string COLOR9 = "Color9";
        public const string COLOR10 = "Color10";
    }
}
