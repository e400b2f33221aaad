using System.Diagnostics;
using System.Windows.Forms;

namespace LuaFrameWork.SMGui.CustomerControls
{
    /// <summary>
    /// Shows a help page: the user manual of a workspace or the client's help document. The page
    /// opens in the system's browser; a failure to start it reaches the caller, which reports it.
    /// </summary>
    public static class HelpForm
    {
        public static void ShowHelp(string url, IWin32Window owner)
        {
            Process.Start(url);
        }
    }
}
