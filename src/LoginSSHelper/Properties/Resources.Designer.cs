using System.Drawing;

namespace LoginSSHelper.Properties
{
    /// <summary>
    /// The images of the account dialogs; the keyboard button's image is a blank placeholder.
    /// </summary>
    internal class Resources
    {
        internal static Bitmap Keyboard
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
