/*
 * Lists the .ico files in the Images folder under the startup directory as 32×32 icons, after a
 * first "(none)" entry. SelectImage returns the selected item's text. Activating an item or
 * pressing OK closes the dialog with DialogResult.OK.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DesignView.Dialogs
{
    /// <summary>
    /// 选图标：列出启动目录 Images 下的图标（.ico，工具条与右键菜单用的那些），第一项“(none)”表示不要图标。SelectImage 为选中的文件名。
    /// </summary>
    public class ImageSelectForm : NewBaseDialog
    {
        public const string None = "(none)";
        private readonly ListView listView = new ListView();
        private readonly ImageList images = new ImageList();

        public ImageSelectForm()
        {
            Text = "选择图标";
            ClientSize = new Size(420, 320);
            images.ImageSize = new Size(32, 32);
            listView.LargeImageList = images;
            listView.MultiSelect = false;
            listView.Dock = DockStyle.Fill;
            // Added before any file, so "(none)" is the first item and has no picture.
            listView.Items.Add(None);
            string dir = Application.StartupPath + "\\Images";
            if (Directory.Exists(dir))
            {
                foreach (FileInfo file in new DirectoryInfo(dir).GetFiles("*.ico"))
                {
                    try
                    {
                        // The file name serves as both the image key and the item's image key,
                        // which ties each item to its picture. A file that fails to load as an
                        // icon gets no item.
                        images.Images.Add(file.Name, new Icon(file.FullName).ToBitmap());
                        listView.Items.Add(file.Name, file.Name);
                    }
                    catch (System.Exception)
                    {
                        // not a readable icon
                    }
                }
            }
            listView.ItemActivate += delegate { DialogResult = DialogResult.OK; };
            Button ok = new Button();
            ok.Text = "确定";
            ok.Dock = DockStyle.Bottom;
            ok.DialogResult = DialogResult.OK;
            // Adding the list before the bottom-docked button lets the button take the bottom
            // strip while the list fills the rest.
            Controls.Add(listView);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        /// <summary>The picked file name, or "(none)".</summary>
        public string SelectImage
        {
            // With nothing selected, including after Cancel, this reports "(none)".
            get { return listView.SelectedItems.Count > 0 ? listView.SelectedItems[0].Text : None; }
        }
    }
}
