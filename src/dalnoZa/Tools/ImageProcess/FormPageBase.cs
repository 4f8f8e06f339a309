using System;
using System.Drawing;

namespace dalnoZa.Tools.ImageProcess
{
    /// <summary>
    /// Base of the adjustment windows: each runs a colour matrix over the whole photoImage and commits it.
    /// </summary>
    public class FormPageBase : iTunes.FormBaseSmall
    {
        public delegate void FuncBrightness();
        public delegate void FuncColorRenderd();
        public bool IsContinue;

        public void PerfromAction(Delegate action)
        {
            base.PerfromAction(delegate { action.DynamicInvoke(); });
            UndoMe(DrawContext.PhotoShopFile.ActiveLayerIndex);
        }

        /// <summary>
        /// Contrast about mid grey, brightness/255 added, saturation towards grey (0 grey, 1 unchanged),
        /// hue turned about the grey axis by degrees, then gamma.
        /// </summary>
        public void AdjustBrightness(int brightness, float contrast, float gamma, float saturation, float hue)
        {
            double[] weight = { 0.213, 0.715, 0.072 };
            double[,] turn = { { -0.213, -0.715, 0.928 }, { 0.143, 0.140, -0.283 }, { -0.787, 0.715, 0.072 } };
            double angle = hue * Math.PI / 180, cos = saturation * Math.Cos(angle), sin = saturation * Math.Sin(angle);
            float offset = 0.5f - 0.5f * contrast + brightness / 255f;
            float[][] matrix = ScaleMatrix(0, offset, offset, offset);
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    matrix[j][i] = contrast * (float)(weight[j] + cos * ((i == j ? 1 : 0) - weight[j]) + sin * turn[i, j]);
            ApplyColorMatrix(matrix, gamma);
        }

        /// <summary>
        /// Each channel becomes photo * (1 - alpha) + color * alpha.
        /// </summary>
        public void Overlay(Color color, float alpha)
        {
            ApplyColorMatrix(ScaleMatrix(1 - alpha, color.R * alpha / 255, color.G * alpha / 255, color.B * alpha / 255), 1);
        }

        /// <summary>
        /// Each channel c becomes c * scale + its offset (offsets in 0..1).
        /// </summary>
        protected static float[][] ScaleMatrix(float scale, float red, float green, float blue)
        {
            return new float[][] {
                new float[] { scale, 0, 0, 0, 0 }, new float[] { 0, scale, 0, 0, 0 }, new float[] { 0, 0, scale, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 }, new float[] { red, green, blue, 0, 1 } };
        }

        /// <summary>
        /// Each channel (0..1) becomes its matrix product held to 0..1, raised to gamma; alpha is kept.
        /// Worked out here, as libgdiplus turns results below 0 into bright values.
        /// </summary>
        protected void ApplyColorMatrix(float[][] matrix, float gamma)
        {
            Bitmap photo = DrawContext.PhotoFrame.photoImage, result = new Bitmap(photo.Width, photo.Height, DrawContext.PixelFormat);
            int[] channel = new int[3];
            for (int x = 0; x < photo.Width; x++)
                for (int y = 0; y < photo.Height; y++)
                {
                    Color pixel = photo.GetPixel(x, y);
                    for (int i = 0; i < 3; i++)
                        channel[i] = (int)Math.Round(255 * Math.Pow(Math.Max(0, Math.Min(1,
                            (pixel.R * matrix[0][i] + pixel.G * matrix[1][i] + pixel.B * matrix[2][i]) / 255 + matrix[4][i])), gamma));
                    result.SetPixel(x, y, Color.FromArgb(pixel.A, channel[0], channel[1], channel[2]));
                }
            DrawContext.Show(result);
        }
    }
}
