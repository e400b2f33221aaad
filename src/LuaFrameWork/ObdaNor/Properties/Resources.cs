/*
 * Serves the launcher's background bitmaps and window icons as static read-only properties with no
 * state between reads: each bitmap property calls Blank for a new 1x1 image, and each icon
 * property hands back SystemIcons.Application.
 */
namespace ObdaNor.Properties
{
    using System.Drawing;

    /// <summary>
    /// The launcher's images and icons. The pictures themselves are not in the repository, so each
    /// one is a blank placeholder: an empty bitmap, or the system's application icon.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Builds a new 1x1 Bitmap on every call with nothing cached, so each caller owns its
        /// result and disposing it leaves later reads unaffected.
        /// </summary>
        private static Bitmap Blank()
        {
            return new Bitmap(1, 1);
        }

        /// <summary>
        /// Two reads of this or any other bitmap property give two distinct objects, so a reference
        /// equality check between reads is always false, and each read allocates a new GDI+ bitmap.
        /// </summary>
        internal static Bitmap OBDANOR_BACK_BRAROZA
        {
            get { return Blank(); }
        }

        internal static Bitmap OBDANOR_BACK_BRIVIFEN
        {
            get { return Blank(); }
        }

        internal static Bitmap OBDANOR_BACK_BS
        {
            get { return Blank(); }
        }

        internal static Bitmap OBDANOR_BACK_COMMON_ADMIN
        {
            get { return Blank(); }
        }

        internal static Bitmap OBDANOR_BACK_COMMON_CLIENT
        {
            get { return Blank(); }
        }

        internal static Bitmap OBDANOR_BACK_DH
        {
            get { return Blank(); }
        }

        internal static Bitmap OBDANOR_BACK_MZ_Admin
        {
            get { return Blank(); }
        }

        internal static Bitmap OBDANOR_BACK_MZ_Client
        {
            get { return Blank(); }
        }

        internal static Bitmap OBDANOR_BACK_PA
        {
            get { return Blank(); }
        }

        internal static Bitmap OBDANOR_BACK_SX_Admin
        {
            get { return Blank(); }
        }

        internal static Bitmap OBDANOR_BACK_SX_Client
        {
            get { return Blank(); }
        }

        internal static Bitmap OBDANOR_BACK_XC_Futures
        {
            get { return Blank(); }
        }

        internal static Bitmap OBDANOR_BACK_XC_Index
        {
            get { return Blank(); }
        }

        /// <summary>
        /// Returns the same 1x1 size as the background images, so a control that sizes itself to
        /// this image ends up one pixel wide and one pixel high.
        /// </summary>
        internal static Bitmap process
        {
            get { return Blank(); }
        }

        /// <summary>
        /// Like every icon property below, this returns the icon from SystemIcons rather than one
        /// created here, so the caller does not own it and should not dispose it; all windows given
        /// any of these icons show the same one.
        /// </summary>
        internal static Icon DTSClient_Admin_ICON_Common
        {
            get { return SystemIcons.Application; }
        }

        internal static Icon DTSClient_Admin_ICON_Common_SX
        {
            get { return SystemIcons.Application; }
        }

        internal static Icon DTSClient_Client_ICON_Common_1
        {
            get { return SystemIcons.Application; }
        }

        internal static Icon DTSClient_Client_ICON_Common_SX
        {
            get { return SystemIcons.Application; }
        }

        internal static Icon DTSClient_ICON_ADMIN_BS
        {
            get { return SystemIcons.Application; }
        }

        internal static Icon DTSClient_ICON_BRIVIFEN
        {
            get { return SystemIcons.Application; }
        }

        internal static Icon DTSClient_ICON_CLIENT_BS
        {
            get { return SystemIcons.Application; }
        }

        internal static Icon DTSClient_ICON_DH
        {
            get { return SystemIcons.Application; }
        }

        internal static Icon DTSClient_ICON_MZ
        {
            get { return SystemIcons.Application; }
        }

        internal static Icon DTSClient_ICON_PA
        {
            get { return SystemIcons.Application; }
        }

        internal static Icon DTSClient_ICON_XC
        {
            get { return SystemIcons.Application; }
        }

        internal static Icon OBDANOR_ICON_BRAROZA
        {
            get { return SystemIcons.Application; }
        }
    }
}
