/*
 * Stand-in for DFIXWizard_CLI, the market-data vendor's data wizard (an outside tool with its own
 * dialogs, not part of this suite). The layout scripts call it through LuaTools (DZHSelectObjs,
 * RegistDZHDataCallBack) to let the user pick securities, series or blocks and get back the
 * wizard's request string. The wizard isn't on this machine, so each call answers as a wizard the
 * user closed without choosing: an empty string, which the callers take as "nothing chosen".
 */
namespace DFIXWizard_CLI
{
    public static class DFIXWizard_CLI_Helper
    {
        /// <summary>The data objects the user picked.</summary>
        public static string SelectObjs()
        {
            return string.Empty;
        }

        /// <summary>The request string of real-time securities data.</summary>
        public static string ReqStrFromDFIXWizard()
        {
            return string.Empty;
        }

        /// <summary>The request string of time-series data.</summary>
        public static string ReqHisStrFromDFIXWizard()
        {
            return string.Empty;
        }

        /// <summary>The request string of block data.</summary>
        public static string ReqBDStrFromDFIXWizard()
        {
            return string.Empty;
        }

        /// <summary>The request string of block time-series data.</summary>
        public static string ReqBDHisStrFromDFIXWizard()
        {
            return string.Empty;
        }
    }
}
