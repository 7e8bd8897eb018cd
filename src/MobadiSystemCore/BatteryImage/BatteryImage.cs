/*
 * Draws a battery icon: an outlined body, a solid tip on the right, and a fill bar whose width
 * follows the percentage. All sizes are derived from width and height.
 */
using System;
using System.Drawing;

namespace MobadiSystemCore.BatteryImage
{
    public class BatteryImage
    {
        public enum BackgroundColor { Black, White }

        // A battery on the background, filled in proportion to percent.
        public Bitmap GetBatteryImage(int percent, int width, int height, BackgroundColor color)
        {
            Bitmap bmp = new Bitmap(width, height);
            Color back = color == BackgroundColor.Black ? Color.Black : Color.White;
            Color fore = color == BackgroundColor.Black ? Color.White : Color.Black;
            // The border is height/20 but never under 2 px. It sets the pen width and the inner
            // inset.
            int border = Math.Max(2, height / 20);
            int tip = width / 12;
            int bodyWidth = width - tip - border;
            int full = bodyWidth - 3 * border;
            // The percent is clamped to 0..100 here. For example, width 120 and height 60 give
            // border 3, tip 10, body 107 and full 98, so 50% fills 49 px.
            int fill = full * Math.Max(0, Math.Min(100, percent)) / 100;

            using (Graphics g = Graphics.FromImage(bmp))
            using (Pen pen = new Pen(fore, border))
            using (Brush brush = new SolidBrush(percent > 20 ? Color.LimeGreen : Color.Red))
            {
                g.Clear(back);
                g.DrawRectangle(pen, border / 2, border / 2, bodyWidth, height - border);
                using (Brush tipBrush = new SolidBrush(fore))
                    g.FillRectangle(tipBrush, width - tip, height / 3, tip, height / 3);
                // The fill starts 2*border inside the outline, so it clears the pen drawn at
                // border/2.
                g.FillRectangle(brush, 2 * border, 2 * border, fill, height - 4 * border);
            }
            return bmp;
        }
    }
}
