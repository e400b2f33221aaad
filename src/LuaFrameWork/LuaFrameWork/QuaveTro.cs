/*
 * Edition selector whose members are numbered implicitly in declaration order, starting from
 * DH_Admin = 0. The fifteen Admin/Client pairs fill 0 to 29, so each Admin value is even and its
 * Client value follows it. The named editions then run from ADMIN = 30 to ZhongJin = 91.
 */
namespace LuaFrameWork
{
    /// <summary>
    /// QuaveTro
    /// </summary>
    public enum QuaveTro
    {
        //统一版A（不同行情编译--统一内核）
        DH_Admin = 0,
        /// <summary>
        /// Implicitly 1. Each Client is its Admin plus one; for example, BRIVIFEN_Admin is 28 and
        /// BRIVIFEN_Client is 29.
        /// </summary>
        DH_Client,

        Braroza_Admin,
        Braroza_Client,

        XC_Admin,
        XC_Client,

        Common_Admin,
        Common_Client,

        SX_Admin,
        SX_Client,

        CJ_Admin,
        CJ_Client,

        PA_Admin,
        PA_Client,

        BS_Admin,
        BS_Client,

        MZ_Admin,
        MZ_Client,

        HY_Admin,
        HY_Client,

        HC_Admin,
        HC_Client,

        HX_Admin,
        HX_Client,

        DZH_Admin,
        DZH_Client,

        GSP_Admin,
        GSP_Client,

        BRIVIFEN_Admin,
        BRIVIFEN_Client,

        // The editions a build is made for (help pages, log-in texts, menus); they come after the
        // Admin/Client pairs.
        ADMIN,
        ADMIN_New,
        B41,
        B46,
        BrokerDMA,
        BrokerFIFO,
        BrokerFeeBilling,
        BrokerFutureFIFO,
        BrokerReport,
        BrokerShortTermRiskControl,
        BrokerWithBigOrderMonitor,
        BrokerinfoStockQuery,
        /// <summary>
        /// CJ is 42, a value separate from CJ_Admin (10) and CJ_Client (11); in the same way DH
        /// (45) and XC (84) differ from their pairs.
        /// </summary>
        CJ,
        CJ_New,
        CSF,
        DH,
        DPT,
        DPTLocal,
        DPTTrade,
        DPT_New,
        DT,
        DTS,
        DTSForFuture,
        EDIT,
        EDIT_New,
        EM,
        ENinvesting,
        Edition_Securities,
        Edition_Securities_PA,
        FENZHONG,
        FengHuo,
        FutureOrderToSGITMonitor,
        HF,
        JH,
        JS,
        KK,
        Normal,
        Normal_New,
        OC,
        PM,
        QC,
        QUALANOR,
        RPT,
        RPT_New,
        SD,
        SK,
        Simulated,
        Standard2008Corporation,
        Standard2008Member,
        SztsTg,
        TH,
        TX,
        TransactionPlatform,
        TransactionPlatform_New,
        XC,
        ZJ,
        ZSHB,
        ZXQH,
        ZXQH_De,
        ZgjYhxNoTg,
        ZgjYhxTg,
        ZhongJin,
    }
}
