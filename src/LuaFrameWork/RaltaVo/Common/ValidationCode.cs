using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;

namespace RaltaVo.Common
{
    /// <summary>
    /// The captcha of the login dialog: a random code drawn on a hatched image with some noise.
    /// </summary>
    public class ValidationCode
    {
        // Letters and digits that cannot be mistaken for each other.
        private const string Chars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
        private static readonly Random random = new Random();

        /// <summary>
        /// The code of the last image, upper case.
        /// </summary>
        public string validationCode = "";

        /// <summary>
        /// Draws a new code of the given length; withNoise adds lines over it.
        /// </summary>
        public Bitmap NextImage(int length, HatchStyle hatchStyle, bool withNoise)
        {
            StringBuilder code = new StringBuilder();
            lock (random)
            {
                for (int i = 0; i < length; i++)
                {
                    code.Append(Chars[random.Next(Chars.Length)]);
                }
            }
            validationCode = code.ToString();
            Bitmap image = new Bitmap(length * 18 + 10, 26);
            using (Graphics g = Graphics.FromImage(image))
            using (HatchBrush background = new HatchBrush(hatchStyle, Color.LightGray, Color.White))
            using (Font font = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold))
            {
                g.FillRectangle(background, 0, 0, image.Width, image.Height);
                lock (random)
                {
                    for (int i = 0; i < length; i++)
                    {
                        using (Brush brush = new SolidBrush(Color.FromArgb(random.Next(120), random.Next(120), random.Next(120))))
                        {
                            g.DrawString(validationCode[i].ToString(), font, brush, 5 + i * 18, random.Next(3));
                        }
                    }
                    if (withNoise)
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            g.DrawLine(Pens.Gray, random.Next(image.Width), random.Next(image.Height), random.Next(image.Width), random.Next(image.Height));
                        }
                    }
                }
            }
            return image;
        }
    }
}
