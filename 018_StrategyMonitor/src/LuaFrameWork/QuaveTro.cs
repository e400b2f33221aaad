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
        /// Members number up from zero, paired as Admin then Client, so each Client value is odd;
        /// inserting a member shifts every later value.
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
    }
}
