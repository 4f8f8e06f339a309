using System;
using System.Drawing;
using System.Windows.Forms;

namespace dalnoZa.Tools.ImageProcess
{
    /// <summary>
    /// A colour disc, hue by angle and saturation by distance from the centre; a click picks the colour there.
    /// </summary>
    public class ColorWheel : Control
    {
        public int Alpha = 50;
        public Color[] Colors = { Color.FromArgb(50, 255, 0, 0), Color.White, Color.Black, Color.FromArgb(50, 255, 0, 0) };
        public event EventHandler<ColorChangedEventArgs> ColorChanged;
        ColorHandler colorHandler = new ColorHandler();
        Bitmap disc;

        private ColorHandler.HSV HSVAt(int x, int y)
        {
            // The disc fills the smaller side, and its centre is (radius, radius).
            int radius = Math.Min(Width, Height) / 2;
            // Y is flipped so hue runs counter-clockwise from 0 degrees at the right.
            double angle = Math.Atan2(radius - y, x - radius) * 180 / Math.PI;
            // Saturation is the distance from the centre as a truncated percentage of the radius;
            // over 100 means outside the disc. Value is always 100.
            return new ColorHandler.HSV(((int)angle + 360) % 360, (int)(100 * Math.Sqrt((x - radius) * (x - radius) + (y - radius) * (y - radius)) / radius), 100);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Built once, at the size of the first paint.
            if (disc == null)
            {
                disc = new Bitmap(Width, Height);
                for (int x = 0; x < Width; x++)
                    for (int y = 0; y < Height; y++)
                    {
                        ColorHandler.HSV hsv = HSVAt(x, y);
                        ColorHandler.RGB rgb = colorHandler.HSVtoRGB(hsv);
                        // Points outside the disc take the background colour.
                        disc.SetPixel(x, y, hsv.Saturation > 100 ? BackColor : Color.FromArgb(rgb.Red, rgb.Green, rgb.Blue));
                    }
            }
            e.Graphics.DrawImage(disc, 0, 0);
            // The top-left swatch shows the picked colour fully opaque.
            using (Brush brush = new SolidBrush(Color.FromArgb(255, Colors[3])))
                e.Graphics.FillRectangle(brush, 0, 0, 20, 20);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            ColorHandler.HSV hsv = HSVAt(e.X, e.Y);
            // Clicks outside the disc change nothing.
            if (hsv.Saturation > 100)
                return;
            ColorHandler.RGB rgb = colorHandler.HSVtoRGB(hsv);
            // Entries 0 and 3 both take the picked colour, with the Alpha field as its alpha.
            Colors[0] = Colors[3] = Color.FromArgb(Alpha, rgb.Red, rgb.Green, rgb.Blue);
            Invalidate();
            if (ColorChanged != null)
                ColorChanged(this, new ColorChangedEventArgs(rgb, hsv));
        }
    }
}
