using System.Drawing;
using System.Drawing.Imaging;

namespace DesignView.Util
{
    /// <summary>Small image helpers for the navigator trees.</summary>
    public static class DesignImageHelper
    {
        /// <summary>
        /// Returns a copy of the image with its red, green, blue and alpha channels multiplied by
        /// the given factors (1 keeps a channel; 0.6 on red tones a highlight image towards
        /// cyan). A null image gives null.
        /// </summary>
        public static Image TransformImage(Image image, float red, float green, float blue, float alpha)
        {
            if (image == null)
            {
                return null;
            }
            Bitmap result = new Bitmap(image.Width, image.Height);
            ColorMatrix matrix = new ColorMatrix(new float[][]
            {
                new float[] { red, 0, 0, 0, 0 },
                new float[] { 0, green, 0, 0, 0 },
                new float[] { 0, 0, blue, 0, 0 },
                new float[] { 0, 0, 0, alpha, 0 },
                new float[] { 0, 0, 0, 0, 1 }
            });
            using (ImageAttributes attributes = new ImageAttributes())
            using (Graphics g = Graphics.FromImage(result))
            {
                attributes.SetColorMatrix(matrix);
                g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
            return result;
        }
    }
}
