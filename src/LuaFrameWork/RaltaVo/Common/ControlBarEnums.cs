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

    /// <summary>
    /// The ReplyStatus of the log-in strategy's reply: 0 the user is valid, 1 no such user.
    /// </summary>
    public enum MESSAGE_OP_FUNCRTION_RESULT
    {
        MESSAGE_OP_FUNCRTION_RESULT__SUCCESS = 0,
        MESSAGE_OP_FUNCRTION_RESULT__FAILURE = 1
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
    /// What controlGUISCS does with the editor-GUI connection: 0 disconnect, 1 connect.
    /// </summary>
    public enum GUIType
    {
        DISCONNECT = 0,
        CONNECT = 1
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

namespace RaltaVo.Dialogs
{
    /// <summary>
    /// Whether an order-basket or account-map dialog adds a row or edits one.
    /// </summary>
    public enum ActionType
    {
        New,
        Edit
    }

    /// <summary>
    /// What the strategy assignment wizard does: set up a new trading scheme or edit one.
    /// </summary>
    public enum StrategyManagerActionType
    {
        New,
        Edit
    }

    /// <summary>
    /// The operation codes that ModifyTableSyncDBLib takes, as the callers write them.
    /// </summary>
    public static class DataTableOperationType
    {
        public const int INSERT = 1;
        public const int UPDATE = 2;
        public const int DELETE = 3;
    }
}
