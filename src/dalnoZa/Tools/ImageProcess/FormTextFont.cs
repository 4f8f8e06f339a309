using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;


namespace dalnoZa.Tools.ImageProcess
{
    public partial class FormTextFont : iTunes.FormBaseSmall
    {
        /// <summary>
        /// Sets the dialog title only. Fonts, sizes and the preview are prepared when the form
        /// loads.
        /// </summary>
        public FormTextFont()
        {
            InitializeComponent();
            SetTitle(ML.Tool.Post.text100);
        }

        public void SetPhotoViewer(PhotoViewer _photoviewer, CRectTrackerCS _TestRubberBand)
        {

        }

        void FormTextFont_Load(object sender, EventArgs e)
        {
            SetIconx16("text_change");

            SetupMultiLanguageControls(
                panelLang, this,
                comboLanguage,
                panelTopCenter, panelContent,
                panelTextOut,
                labelText, labelFont,
                checkBoxPrivate, buttonAdd,
                labelTextColor, labelPosition,
                buttonApply, buttonOk, buttonCancel,
                0xFF000000
                );

            SetBackgroundToAlphaPanelsWithWallpaper(Color.DarkGray,
                panelTopMain, panelLang, panelContent, panelTopCenter, panelTextOut,
                panelHeaderResizer);

            CreateToolTip("Modify the fonts type to match the one you need", "change the text size to match the text you need",
                "Choose create a new layer for effect", "Add new text layer",
                "Select the Fonts color", "Selecte the text position");

            // Lists every installed family. The entry matching the form's current font is
            // selected. If none matches, the selection is left unchanged.
            comboFont.Items.Clear();
            foreach (FontFamily f in FontFamily.Families)
            {
                comboFont.Items.Add(f.Name);
                if (f.Name == Font.FontFamily.Name)
                    comboFont.SelectedIndex = comboFont.Items.Count - 1;
            }
            // Starts at the second size entry and position 0, the only position that draws a
            // preview.
            comboFontSize.SelectedIndex = 1;
            comboPosition.SelectedIndex = 0;
            UpdateTextShow();
        }

        void buttonColor_Click(object sender, EventArgs e)
        {
            ColorDialog cDialog = new ColorDialog();
            cDialog.Color = Color;
            if (cDialog.ShowDialog() == DialogResult.OK)
            {
                Color = cDialog.Color;
                labelColor.BackColor = Color;
                UpdateTextShow();
            }
        }



        void textBox1_KeyUp(object sender, KeyEventArgs e)
        {
            UpdateTextShow();
        }

        public bool AddText = true;
        public Color Color = Color.Black;
        /// <summary>
        /// Redraws the text preview over the selected area. It does nothing until there is a draw
        /// context, a photo and some text, so an empty box never builds a font or bitmap.
        /// </summary>
        private void UpdateTextShow()
        {
            if (DrawContext == null)
                return;
            if (DrawContext.PhotoFrame.photoImage == null)
                return;
            if (textBox1.Text.Length == 0)
                return;

            // Stops unless the size is a positive number. The style index maps onto FontStyle, where
            // 0 is Regular, 1 is Bold and 2 is Italic, matching the three style buttons.
            double size;
            if (!double.TryParse(comboFontSize.Text, out size) || size <= 0)
                return;
            Font = new Font(comboFont.Text, (float)size,
                (FontStyle)comboStyle.SelectedIndex);

            Size SSize = TextRenderer.MeasureText(textBox1.Text, Font);
            // The bitmap is 100 px larger each way than the measured text. For example, 120x30
            // text gives a 220x130 bitmap. The text is drawn only into the top-left measured area.
            Image testImage = new Bitmap(SSize.Width + 100, SSize.Height + 100);
            Graphics G = Graphics.FromImage(testImage);
            G.FillRectangle(Brushes.Transparent, new RectangleF(0, 0, SSize.Width, SSize.Height));
            G.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            G.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            G.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.GammaCorrected;
            using (SolidBrush brush = new SolidBrush(Color))
                G.DrawString(textBox1.Text, Font, brush, new RectangleF(0, 0, SSize.Width, SSize.Height));
            G.Dispose();
            // The pixel format is saved here and put back after drawing, so the preview leaves it
            // as it was.
            System.Drawing.Imaging.PixelFormat S = DrawContext.PixelFormat;
            if (comboPosition.SelectedIndex == 0)
            {
                DrawContext.DrawDestinationImage(testImage, DrawContext.TestRubberBand.TrackerRect);
            }
            testImage.Dispose();

            DrawContext.PixelFormat = S;
        }

        /// <summary>
        /// Stopping first makes each start of the timer give a single redraw.
        /// </summary>
        void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            UpdateTextShow();
        }

        void comboFont_TextChanged(object sender, EventArgs e)
        {
            UpdateTextShow();
        }

        void comboFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateTextShow();
        }

        void button2_Click(object sender, EventArgs e)
        {
            comboStyle.SelectedIndex = 0;
            UpdateTextShow();
        }

        void button3_Click(object sender, EventArgs e)
        {
            comboStyle.SelectedIndex = 1;
            UpdateTextShow();
        }

        void button4_Click(object sender, EventArgs e)
        {
            comboStyle.SelectedIndex = 2;
            UpdateTextShow();
        }

        void buttonCancel_Click(object sender, EventArgs e)
        {
            UpdateTextShow();
        }

        void FormTextFont_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        void Reset()
        {
            textBox1.Text = "";
            comboStyle.SelectedIndex = 0;
        }

        /// <summary>
        /// After applying, the text and style are cleared. The redraw that follows then returns
        /// early because the text is empty.
        /// </summary>
        void buttonApply_Click(object sender, EventArgs e)
        {
            PerfromAction();
            Reset();
            UpdateTextShow();
        }

        void buttonOk_Click(object sender, EventArgs e)
        {
            PerfromAction();
            this.Close();
        }

        /// <summary>
        /// The pixel format must come from the active layer's surface before the action runs. The
        /// delegate redraws and then records undo for that same layer.
        /// </summary>
        private void PerfromAction()
        {
            Applicationx.LLPLFwWB();

            DrawContext.PixelFormat = DrawContext.PhotoShopFile.Layers[
                        DrawContext.PhotoShopFile.ActiveLayerIndex].ImageSurface.Format;
            this.PerfromAction(
                delegate ()
                {
                    UpdateTextShow();
                    UndoMe(DrawContext.PhotoShopFile.ActiveLayerIndex);
                });

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                globalUtilities.CleanUpControlCollection(this.Controls);
            base.Dispose(disposing);
        }
    }
}
