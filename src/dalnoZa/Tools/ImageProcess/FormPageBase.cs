using System;
using System.Drawing;
using System.Drawing.Imaging;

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

        protected void ApplyColorMatrix(float[][] matrix, float gamma)
        {
            Bitmap photo = DrawContext.PhotoFrame.photoImage, result = new Bitmap(photo.Width, photo.Height, DrawContext.PixelFormat);
            ImageAttributes attributes = new ImageAttributes();
            attributes.SetColorMatrix(new ColorMatrix(matrix));
            attributes.SetGamma(gamma);
            using (Graphics g = Graphics.FromImage(result))
                g.DrawImage(photo, new Rectangle(Point.Empty, photo.Size), 0, 0, photo.Width, photo.Height, GraphicsUnit.Pixel, attributes);
            DrawContext.Show(result);
        }
    }
}
