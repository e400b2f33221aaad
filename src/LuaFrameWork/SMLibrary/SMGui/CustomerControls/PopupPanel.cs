namespace SMLibrary.SMGui.CustomerControls
{
    /// <summary>
    /// The monitor's drop-down panel (a Panel hosted in a ToolStripDropDown): the studio's
    /// PopupPanel under the name the monitor's controls use.
    /// </summary>
    public class PopupPanel : ZentaTix.Admin.Windows.Module.UserDesign.SMControls.PopupPanel
    {
    }
}
