/*
 * A collection editor dialog that behaves like its base but hides the up and down reorder buttons.
 */
namespace ZentaTix.Admin.Windows.Module.UserDesign.Dialogs
{
    public class ArrayCollectionEditorDialog : BaseCollectionEditorDialog
    {
        public ArrayCollectionEditorDialog()
        {
            this.btnUp.Visible = false;
            this.btnDown.Visible = false;
        }
    }
}
