namespace ZentaTix.WebService.Framework.DataUtility
{
    /// <summary>
    /// Names shared by the web services and their callers: the database tables that a service's
    /// DataSet tables stand for, and the key columns read from their rows.
    /// </summary>
    public static class WebServiceConstant
    {
        public const string GUIField = "GUIFields";
        public const string GUIPage = "GUIPages";
        public const string GUIPageLayout = "GUIPageControl";
        public const string ProjectID = "ProjectID";
        public const string PageID = "PageID";
    }
}
