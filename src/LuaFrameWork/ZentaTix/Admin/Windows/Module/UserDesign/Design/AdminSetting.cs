using System.Collections.Generic;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Design
{
    /// <summary>
    /// Design-session state shared by the page editors: the names of the pages open in the
    /// designer (kept unique by PageProperty when a page is renamed) and the page being edited.
    /// </summary>
    public static class AdminSetting
    {
        private static readonly List<string> pageInfo = new List<string>();

        /// <summary>Names of the pages in the design; a name appears at most once.</summary>
        public static List<string> PageInfo
        {
            get { return pageInfo; }
        }

        /// <summary>Name of the page being edited.</summary>
        public static string NowPageName { get; set; }
    }
}
