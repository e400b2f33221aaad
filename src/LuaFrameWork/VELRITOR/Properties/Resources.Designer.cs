using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Text;

namespace VELRITOR.Properties
{
    /// <summary>
    /// The control bar's resources: the default agreement (written to the download folder when the
    /// server has none) and the images of its dialogs, which are blank placeholders.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("VELRITOR.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// The default agreement page (MHT), as the bytes written to Agreement.mht.
        /// </summary>
        internal static byte[] DTS_Agreement
        {
            get { return Encoding.UTF8.GetBytes(ResourceManager.GetString("DTS_Agreement", Culture)); }
        }

        internal static Bitmap ButtonNormal
        {
            get { return new Bitmap(80, 24); }
        }

        internal static Bitmap ButtonSelected
        {
            get { return new Bitmap(80, 24); }
        }

        internal static Bitmap process
        {
            get { return new Bitmap(32, 32); }
        }

        internal static Bitmap CheckGrammer
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
