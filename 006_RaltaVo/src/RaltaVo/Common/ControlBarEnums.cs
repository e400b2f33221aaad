namespace RaltaVo
{
    /// <summary>
    /// Who asked the control bar for an action: the strategy studio or the DZH terminal.
    /// </summary>
    public enum ActionSource
    {
        StrategyStudio,
        ByStrategyStudio = StrategyStudio,
        DZH
    }
}

namespace RaltaVo.Dialogs
{
    /// <summary>
    /// How NewImportDialog fills an order basket.
    /// </summary>
    public enum ImportType
    {
        NewImport,
        Template,
        Custom,
        CustomImport
    }

    /// <summary>
    /// The ClamAV runs of the login dialog: database update, memory scan, folder scan.
    /// </summary>
    public enum ClamType
    {
        update,
        clam_memory,
        clam_folder
    }
}
