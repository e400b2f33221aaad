using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
    /// <summary>
    /// Property-grid editor for a control's image path (Src): a file dialog that offers image files.
    /// </summary>
    public class CustomFileNameEditor : FileNameEditor
    {
        protected override void InitializeDialog(OpenFileDialog openFileDialog)
        {
            base.InitializeDialog(openFileDialog);
            openFileDialog.Filter = "图片文件(*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.ico)|*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.ico|所有文件(*.*)|*.*";
        }
    }
}
