using System;
using System.Drawing;

namespace dalnoZa.Tools.ImageProcess
{
    /// <summary>
    /// RGB (0..255) to HSV (hue 0..359 degrees, saturation and value 0..100) and back.
    /// </summary>
    public class ColorHandler
    {
        public struct RGB
        {
            public int Red, Green, Blue;

            public RGB(int red, int green, int blue)
            {
                Red = red;
                Green = green;
                Blue = blue;
            }
        }

        public struct HSV
        {
            public int Hue, Saturation, Value;

            public HSV(int hue, int saturation, int value)
            {
                Hue = hue;
                Saturation = saturation;
                Value = value;
            }
        }

        public HSV RGBtoHSV(Color color)
        {
            return RGBtoHSV(new RGB(color.R, color.G, color.B));
        }

        public HSV RGBtoHSV(RGB rgb)
        {
            // Hue depends on which channel is largest; delta 0 (grey) leaves hue 0. For
            // RGB(255,128,0): max 255, delta 255, hue 60 * 128 / 255 ≈ 30.
            double max = Math.Max(rgb.Red, Math.Max(rgb.Green, rgb.Blue)), delta = max - Math.Min(rgb.Red, Math.Min(rgb.Green, rgb.Blue)), hue = 0;
            if (delta > 0 && max == rgb.Red)
                hue = 60 * (rgb.Green - rgb.Blue) / delta;
            else if (delta > 0 && max == rgb.Green)
                hue = 60 * (rgb.Blue - rgb.Red) / delta + 120;
            else if (delta > 0)
                hue = 60 * (rgb.Red - rgb.Green) / delta + 240;
            // Adding 360 folds negative hues back into range, e.g. -20 to 340, and a rounded 360
            // to 0. Black (max 0) gets saturation 0. The example gives HSV(30,100,100).
            return new HSV(((int)Math.Round(hue) + 360) % 360, max == 0 ? 0 : (int)Math.Round(100 * delta / max), (int)Math.Round(100 * max / 255));
        }

        public RGB HSVtoRGB(HSV hsv)
        {
            // Value is scaled to 0..255, and chroma is its saturated part. Each 60 degrees of hue
            // is one sector.
            double value = 255 * hsv.Value / 100.0, chroma = value * hsv.Saturation / 100, sector = hsv.Hue / 60.0;
            double x = chroma * (1 - Math.Abs(sector % 2 - 1)), grey = value - chroma;
            double[] red = { chroma, x, 0, 0, x, chroma }, green = { x, chroma, chroma, x, 0, 0 }, blue = { 0, 0, x, chroma, chroma, x };
            // Truncation and % 6 map hue 360..719 back to the first sector; hue is expected to be
            // 0 or more. HSV(30,100,100) gives sector 0.5 and x 127.5, so RGB(255,128,0).
            int i = (int)sector % 6;
            return new RGB((int)Math.Round(red[i] + grey), (int)Math.Round(green[i] + grey), (int)Math.Round(blue[i] + grey));
        }
    }
}
