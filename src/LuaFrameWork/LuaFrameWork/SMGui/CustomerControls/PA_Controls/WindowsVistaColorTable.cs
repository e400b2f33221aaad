using System.Windows.Forms;

namespace LuaFrameWork.SMGui.CustomerControls.PA_Controls
{
    /// <summary>
    /// The colour table of the monitor's glossy buttons and their drop-down menus: the
    /// professional (Windows Vista) colours.
    /// </summary>
    public class WindowsVistaColorTable : ProfessionalColorTable
    {
    }
}
