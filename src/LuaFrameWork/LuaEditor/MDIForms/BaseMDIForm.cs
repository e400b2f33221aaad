namespace LuaEditor.MDIForms
{
    using WeifenLuo.WinFormsUI.Docking;

    /// <summary>
    /// Base of the editor's child windows: a docking content, so each one carries a tab text; the
    /// editor shows them as MDI children of LuaMainForm.
    /// </summary>
    public class BaseMDIForm : DockContent
    {
        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
