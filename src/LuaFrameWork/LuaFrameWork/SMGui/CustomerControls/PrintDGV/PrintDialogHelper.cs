/*
 * Offers handlers for a print preview dialog's closing and for its bounds; both bodies are empty.
 */
namespace LuaFrameWork.SMGui.CustomerControls.PrintDGV
{
    using System.Windows.Forms;

    internal class PrintDialogHelper
    {
        public void PrintPreviewClosedEvent(object sender, FormClosedEventArgs e)
        {
        }

        public void SetPrintPreviewDialogBounds(PrintPreviewDialog ppvw)
        {
        }
    }
}
