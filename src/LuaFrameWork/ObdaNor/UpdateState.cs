namespace ObdaNor
{
    /// <summary>
    /// Where a client update stands, in the order the stages run: download, back up, replace.
    /// </summary>
    public enum UpdateState
    {
        BeginDownload,
        Downloading,
        Downloaded,
        Backuping,
        Backuped,
        Replaceing,
        Replaced
    }
}
