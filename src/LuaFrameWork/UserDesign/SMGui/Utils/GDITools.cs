/*
 * Static System.Drawing helpers: two rectangle outlines with rounded or cut corners, centre points
 * in float and truncated int form, and a gradient fill. DrawRoundRect fills with a
 * LinearGradientBrush whose Blend comes from GetBlend. Only the point-list outline applies the
 * MaxRoundRadius and MinBorderLength limits; the path builder uses its radius as given.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace UserDesign.SMGui.Utils
{
    public class GDITools
    {
        protected static readonly int MaxRoundRadius = 3;
        protected static readonly int MinBorderLength = 20;

        /// <summary>
        /// Goes clockwise from the top-left: each corner is a quarter arc in a square of side 2 ×
        /// cornerRadius, joined by straight lines, and CloseFigure returns to the start. For rect
        /// (0,0,100,50) and radius 5 the top-left arc lies in (0,0,10,10), the top-right in
        /// (90,0,10,10).
        /// </summary>
        public static GraphicsPath CreateRoundedRectanglePath(Rectangle rect, int cornerRadius)
        {
            GraphicsPath roundedRect = new GraphicsPath();

            roundedRect.AddArc(rect.X, rect.Y, cornerRadius * 2, cornerRadius * 2, 180, 90);

            roundedRect.AddLine(rect.X + cornerRadius, rect.Y, rect.Right - cornerRadius * 2, rect.Y);

            roundedRect.AddArc(rect.X + rect.Width - cornerRadius * 2, rect.Y, cornerRadius * 2, cornerRadius * 2, 270, 90);

            roundedRect.AddLine(rect.Right, rect.Y + cornerRadius * 2, rect.Right, rect.Y + rect.Height - cornerRadius * 2);

            roundedRect.AddArc(rect.X + rect.Width - cornerRadius * 2, rect.Y + rect.Height - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 0, 90);

            roundedRect.AddLine(rect.Right - cornerRadius * 2, rect.Bottom, rect.X + cornerRadius * 2, rect.Bottom);

            roundedRect.AddArc(rect.X, rect.Bottom - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 90, 90);

            roundedRect.AddLine(rect.X, rect.Bottom - cornerRadius * 2, rect.X, rect.Y + cornerRadius * 2);

            roundedRect.CloseFigure();

            return roundedRect;
        }

        /// <summary>
        /// Returns nine points: an octagon whose corners are cut diagonally by round pixels, with
        /// the first point repeated to close it.
        /// </summary>
        public static List<Point> CreateRoundedRectanglePTList(Rectangle rect, int round)
        {
            int left = rect.Left;
            int top = rect.Top;
            int right = rect.Right;
            int bottom = rect.Bottom;

            if (round > MaxRoundRadius)
            {
                round = MaxRoundRadius;
            }
            else if (round < 0)
            {
                round = 0;
            }

            // Applies only when both sides are under 20 and overrides even 0, so small rectangles
            // always get a 1-pixel cut.
            if (System.Math.Abs(right - left) < MinBorderLength && System.Math.Abs(bottom - top) < MinBorderLength)
            {
                round = 1;
            }

            // Right and bottom points sit one pixel out. Example: rect (10,10,30,30) with round 5
            // clamps to 3, giving (13,10), (38,10), (41,13), (41,37), (37,41), (13,41), (10,37),
            // (10,13).
            Point p1 = new Point(left + round, top);
            Point p2 = new Point(right - round + 1, top);
            Point p3 = new Point(right + 1, top + round);
            Point p4 = new Point(right + 1, bottom - round);
            Point p5 = new Point(right - round, bottom + 1);
            Point p6 = new Point(left + round, bottom + 1);
            Point p7 = new Point(left, bottom - round);
            Point p8 = new Point(left, top + round);

            List<Point> point = new List<Point>() { p1, p2, p3, p4, p5, p6, p7, p8, p1 };

            return point;
        }

        /// <summary>
        /// 求一个矩形中心点
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        public static PointF GetCenterPoint(RectangleF rect)
        {
            float x = (float)(rect.X + rect.Width / 2.0);
            float y = (float)(rect.Y + rect.Height / 2.0);
            PointF midPoint = new PointF(x, y);
            return midPoint;
        }
        /// <summary>
        /// 求一个矩形中心点 取整
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        public static Point GetCenterPoint2(RectangleF rect)
        {
            // The cast truncates toward zero: 12.5 becomes 12 and -2.5 becomes -2.
            int x = (int)(rect.X + rect.Width / 2.0);
            int y = (int)(rect.Y + rect.Height / 2.0);
            Point midPoint = new Point(x, y);
            return midPoint;
        }

        /// <summary>
        /// Fills the whole rectangle, corners included, with a primaryColor-to-secondaryColor
        /// gradient reshaped by GetBlend(50, 50).
        /// </summary>
        public static void DrawRoundRect(Graphics graphics, Rectangle rect, Color primaryColor, Color secondaryColor, LinearGradientMode linearMode)
        {
            LinearGradientBrush myBrush = new LinearGradientBrush(rect, primaryColor, secondaryColor, linearMode);
            myBrush.Blend = GetBlend(50, 50);
            graphics.FillRectangle(myBrush, rect);
        }

        /// <summary>
        /// Coverage picks the index where the factor peaks; smoothness sets the peak height and the
        /// ramps around it. Unassigned factors stay 0, the start colour.
        /// </summary>
        private static Blend GetBlend(byte coverage, byte smoothness)
        {
            // 使用8段子区间来产生光的效果
            // 一般认为这样可以得到平滑的光滑
            // 子区间的个数可以增减
            // 调制因子
            Blend blend = new Blend(9);
            // 子区间分割点
            short i = 0;
            blend.Positions[i] = (float)0.0;
            for (i = 1; i < 9; i++)
            {
                blend.Positions[i] = blend.Positions[i - 1] + 0.125f;
            }
            // Convert.ToByte rounds: coverage 50 gives 51 / 100 × 8 = 4.08, so index 4.
            byte maxIndex = Convert.ToByte((coverage + 1) / 100f * 8);
            // 计算光滑过渡的部分
            float controller = smoothness / 100f / (8 - maxIndex);
            // With smoothness 50 the peak is 0.5, and controller is 0.5 / (8 - 4) = 0.125.
            blend.Factors[maxIndex] = (100 - smoothness) / 100f;
            // 根据光滑度和覆盖度来生成调制因子数组
            if (smoothness > 0 && maxIndex != 0)
            {
                // Reached only when smoothness > 0 and the peak is not at index 0; otherwise only
                // the peak is set, e.g. smoothness 0 gives a single factor of 1.
                short minIndex;
                if (smoothness == 100)
                {
                    minIndex = 0;
                }
                else
                {
                    minIndex = Convert.ToInt16((1 - smoothness / 100f) * maxIndex);
                }
                // For the defaults minIndex is 2, so unit is 0.5 / 3 ≈ 0.167: Factors[2] and [3]
                // become 0.167 and 0.333, Factors[0] and [1] stay 0.
                float unit = blend.Factors[maxIndex] / (maxIndex - minIndex + 1);
                blend.Factors[minIndex] = unit;
                for (i = (short)(minIndex + 1); i < maxIndex; i++)
                {
                    blend.Factors[i] = blend.Factors[i - 1] + unit;
                }
                // After the peak factors rise by controller: 0.625, 0.75, 0.875, 1.0 for the
                // defaults; with the peak at index 8 this loop does not run.
                for (i = (short)(maxIndex + 1); i < 9; i++)
                {
                    blend.Factors[i] = blend.Factors[i - 1] + controller;
                }
            }
            return blend;
        }
    }
}
