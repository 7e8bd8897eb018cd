/*
 * Renders battery history as a chart bitmap. The four sample lists are read only up to Count, and
 * GetBatteryDiagram passes each chosen series to DrawLine as its own line. Every series is scaled
 * to its own minimum and maximum, so all lines share the x axis but not a y scale. DrawLine
 * returns where the next legend name starts, so the names are laid out left to right in call
 * order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MobadiSystemCore.BatteryDiagram
{
    public class BatteryDiagram
    {
        public enum BackgroundColor { Black, White }
        public enum Size { LowResolution, MiddleHighResolution }
        public enum Mode { all, latest }

        // the samples, added on another thread while the diagram is drawn
        public List<int> percent = new List<int>();
        public List<double> volt = new List<double>();
        public List<double> temperatur = new List<double>();
        public List<int> ampere = new List<int>();

        private const int LatestStep = 4;                                   // Mode.latest: pixels a sample

        // a sample is added list by list: the samples that stand in all four
        public int Count
        {
            // A sample stands only once all four lists have it. For example, with counts 5, 5, 4
            // and 5 this returns 4.
            get { return Math.Min(Math.Min(percent.Count, volt.Count), Math.Min(temperatur.Count, ampere.Count)); }
        }

        public Bitmap GetBatteryDiagram(BackgroundColor color, Size size, Mode mode, bool showVolt, bool showTemperatur, bool showPercentage, bool showAmpere)
        {
            // The two sizes are 200x130 and 400x260, both 20:13. The font (height/13) is then 10
            // or 20 px.
            int width = (size == Size.LowResolution ? 200 : 400);
            int height = (size == Size.LowResolution ? 130 : 260);

            // Count is read once, so samples appended while drawing don't change the range in the
            // middle of a draw.
            int count = Count;
            // Latest keeps the last width/LatestStep samples: 50 at 200 px, 100 at 400 px. With 30
            // samples, first is max(0, -20) = 0, so all are shown. DrawLine stretches whatever
            // range it gets across the full width.
            int first = (mode == Mode.latest ? Math.Max(0, count - width / LatestStep) : 0);

            Bitmap bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, height / 13f, GraphicsUnit.Pixel))
            {
                g.Clear(color == BackgroundColor.Black ? Color.Black : Color.White);
                g.DrawRectangle(Pens.Gray, 0, 0, width - 1, height - 1);

                // The first legend name starts 2 px from the left edge.
                float legend = 2;
                if (showVolt)
                    legend = DrawLine(g, font, legend, "V", Color.Orange, i => volt[i], first, count, width, height);
                if (showTemperatur)
                    legend = DrawLine(g, font, legend, "°C", Color.Red, i => temperatur[i], first, count, width, height);
                if (showPercentage)
                    legend = DrawLine(g, font, legend, "%", Color.Green, i => percent[i], first, count, width, height);
                if (showAmpere)
                    DrawLine(g, font, legend, "mA", Color.DodgerBlue, i => ampere[i], first, count, width, height);
            }
            return bmp;
        }

        // One value's name in the legend, and its samples first..count-1 as a line scaled to fit.
        private static float DrawLine(Graphics g, Font font, float legend, string name, Color color, Func<int, double> value, int first, int count, int width, int height)
        {
            // The pen is height/130 wide: 1 px at 130 and 2 px at 260.
            using (Pen pen = new Pen(color, height / 130f))
            using (Brush brush = new SolidBrush(color))
            {
                g.DrawString(name, font, brush, legend, 2);

                // At least two samples are needed, because x divides by count-first-1 and
                // DrawLines needs two points. With zero or one sample, only the legend name is
                // drawn.
                if (count - first >= 2)
                {
                    // Both start at the opposite extreme, so the first sample replaces both.
                    double min = double.MaxValue, max = double.MinValue;
                    for (int i = first; i < count; i++)
                    {
                        min = Math.Min(min, value(i));
                        max = Math.Max(max, value(i));
                    }

                    // The margin is 16 px at 130 (integer division) and 32 px at 260. It keeps the
                    // line between margin and height-margin.
                    int margin = height / 8;
                    PointF[] points = new PointF[count - first];
                    for (int i = first; i < count; i++)
                    {
                        // Samples are spread evenly from 0 to width-1. For example, 3 samples at
                        // width 200 give x = 0, 99.5 and 199.
                        float x = (float)(i - first) * (width - 1) / (count - first - 1);
                        // The minimum maps to the bottom (height-margin) and the maximum to the
                        // top (margin). A flat series sits at mid-height. At height 130, a value
                        // halfway up gives 130-16-0.5*98 = 65.
                        float y = (max == min ? height / 2f : (float)(height - margin - (value(i) - min) / (max - min) * (height - 2 * margin)));
                        points[i - first] = new PointF(x, y);
                    }
                    g.DrawLines(pen, points);
                }
                // The next name starts after this one's measured width plus a 4 px gap.
                return legend + g.MeasureString(name, font).Width + 4;
            }
        }
    }
}
