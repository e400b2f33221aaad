/*
 * Supplies the framework's images as transparent 16x16 bitmaps and icons, built in code. Every
 * property call builds a new object, so each caller owns the one it gets and is responsible for
 * disposing it.
 */
using System.Drawing;
using System.IO;

namespace LuaFrameWork.Properties
{
    /// <summary>
    /// The framework's images. Their pictures are not part of the sources, so each is a blank
    /// (transparent) placeholder of 16x16 pixels.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank()
        {
            // A new Bitmap of this size uses 32-bit ARGB with every pixel zeroed, so alpha is 0
            // and the whole image is transparent.
            return new Bitmap(16, 16);
        }

        /// <summary>
        /// A blank 16x16 icon, read from an icon file (32-bit pixels, all transparent) made in memory.
        /// </summary>
        private static Icon BlankIcon()
        {
            // Builds a one-image .ico file in memory, following the standard ICO layout: a 6-byte
            // header, one 16-byte directory entry, then a 40-byte BITMAPINFOHEADER, the colour
            // pixels and the AND mask.
            MemoryStream ico = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ico);
            // Colour data is 16*16 pixels times 4 bytes = 1024 bytes. Each AND-mask row of 16 bits
            // is padded to 4 bytes, so the mask is 16*4 = 64 bytes.
            int pixels = 16 * 16 * 4, mask = 16 * 4;
            w.Write((short)0); w.Write((short)1); w.Write((short)1);
            w.Write((byte)16); w.Write((byte)16); w.Write((byte)0); w.Write((byte)0);
            // The entry's image size is 40 + 1024 + 64 = 1128 bytes, and its data starts at offset
            // 22 = 6 + 16, right after the header and the single entry.
            w.Write((short)1); w.Write((short)32); w.Write(40 + pixels + mask); w.Write(22);
            // The height is written as 32 because an icon's bitmap height counts both the colour
            // image and the mask stacked together.
            w.Write(40); w.Write(16); w.Write(32); w.Write((short)1); w.Write((short)32);
            w.Write(0); w.Write(pixels + mask); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
            w.Write(new byte[pixels]);
            // Mask bits set to 1 let the background show through, which matches the zeroed pixels
            // above.
            for (int i = 0; i < mask; i++) w.Write((byte)0xFF);
            // The stream has to be rewound first, otherwise Icon would start reading at the end of
            // the written data.
            ico.Position = 0;
            return new Icon(ico);
        }

        internal static Bitmap CheckGrammer { get { return Blank(); } }
        internal static Bitmap Keyboard { get { return Blank(); } }
        internal static Bitmap LinkState1 { get { return Blank(); } }
        internal static Bitmap LinkState2 { get { return Blank(); } }
        internal static Bitmap LinkState4 { get { return Blank(); } }
        internal static Bitmap Run { get { return Blank(); } }
        internal static Bitmap Stop { get { return Blank(); } }
        internal static Bitmap code_ESC { get { return Blank(); } }
        internal static Bitmap code_NextMarket { get { return Blank(); } }
        internal static Bitmap code_SelectAll1 { get { return Blank(); } }
        internal static Bitmap code_addMarket { get { return Blank(); } }
        internal static Bitmap code_copy1 { get { return Blank(); } }
        internal static Bitmap code_cut { get { return Blank(); } }
        internal static Bitmap code_find { get { return Blank(); } }
        internal static Bitmap code_findNext1 { get { return Blank(); } }
        internal static Bitmap code_parse { get { return Blank(); } }
        internal static Bitmap code_parse1 { get { return Blank(); } }
        internal static Bitmap code_preMarket { get { return Blank(); } }
        internal static Bitmap code_redu { get { return Blank(); } }
        internal static Bitmap code_replace { get { return Blank(); } }
        internal static Bitmap code_toLeft { get { return Blank(); } }
        internal static Bitmap code_toLine1 { get { return Blank(); } }
        internal static Bitmap code_toRight { get { return Blank(); } }
        internal static Bitmap code_undo { get { return Blank(); } }
        internal static Bitmap highlight { get { return Blank(); } }
        internal static Bitmap information { get { return Blank(); } }
        internal static Bitmap numericDown { get { return Blank(); } }
        internal static Bitmap numericUp { get { return Blank(); } }
        internal static Bitmap popdown { get { return Blank(); } }
        internal static Bitmap popup { get { return Blank(); } }
        internal static Bitmap process { get { return Blank(); } }
        internal static Bitmap status_ng { get { return Blank(); } }
        internal static Icon DTSClient_Client_Login_KIIIK { get { return BlankIcon(); } }
        internal static Icon DTSClient_Client_Login_SX { get { return BlankIcon(); } }
        internal static Icon DTSClient_Client_Login_XC_Index { get { return BlankIcon(); } }
    }
}
