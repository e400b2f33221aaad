namespace ObdaNor.BRIVIFENGui
{
    /// <summary>
    /// How the client files are updated: in the background (SilentDownload) or with the progress
    /// dialog (InformationDialog).
    /// </summary>
    public enum UpdateMode
    {
        Silent,
        Dialog
    }
}
