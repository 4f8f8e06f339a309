using System;
using System.Windows.Forms;
using System.ComponentModel;


namespace dalnoZa.Tools.ImageProcess
{
    public partial class FormBrightnessPage : FormPageBase
    {
        public FormBrightnessPage()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Contrast, gamma and saturation are divided by 100, so 150 gives 1.5. Brightness and hue
        /// are passed unscaled.
        /// </summary>
        private void PerformAction()
        {
            FuncBrightness func = delegate()
            {
                this.AdjustBrightness(BrightnessTrackBar.Value,
                    ContrastTrackBar.Value / 100f, GammaTrackBar.Value / 100f,
                    SaturationTrackBar.Value / 100f, HueTrackBar.Value);
            };
            PerfromAction(func);  
        }

		private void buttonOk_Click(object sender, EventArgs e)
		{
			PerformAction();
			this.Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		private void ContrastTrackBar_ValueChanged(object sender, EventArgs e)
		{
            // The box shows the bar value divided by 10, so 150 shows 15.0. The reverse handler
            // multiplies by 10. Each side raises its event only on a real change, so the pair does
            // not loop.
            numericContrast.Value = ContrastTrackBar.Value / 10m;
		}

		private void BrightnessTrackBar_ValueChanged(object sender, EventArgs e)
		{
            numericBrightness.Value = BrightnessTrackBar.Value;
		}

		private void SaturationTrackBar_ValueChanged(object sender, EventArgs e)
		{
            numericSaturation.Value = SaturationTrackBar.Value / 10m;
		}

		private void HueTrackBar_ValueChanged(object sender, EventArgs e)
		{
            numericHue.Value = HueTrackBar.Value;
		}

        private void GammaTrackBar_ValueChanged(object sender, EventArgs e)
        {
            numericGamma.Value = GammaTrackBar.Value / 10m;
        }

		/// <summary>
		/// Stopping first makes each timer start apply once.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			timer1.Stop();
			PerformAction();
		}

        private void numericContrast_ValueChanged(object sender, EventArgs e)
        {
            // The cast truncates, so 1.55 sets 15. A value outside the bar's range throws.
            ContrastTrackBar.Value = (int)(numericContrast.Value * 10);
        }

        private void numericBrightness_ValueChanged(object sender, EventArgs e)
        {
            BrightnessTrackBar.Value = (int)numericBrightness.Value;
        }

        private void numericSaturation_ValueChanged(object sender, EventArgs e)
        {
            SaturationTrackBar.Value = (int)(numericSaturation.Value * 10);
        }

        private void numericHue_ValueChanged(object sender, EventArgs e)
        {
            HueTrackBar.Value = (int)numericHue.Value;
        }

        private void numericGamma_ValueChanged(object sender, EventArgs e)
        {
            GammaTrackBar.Value = (int)(numericGamma.Value * 10);
        }

        private void FormBrightnessPage_Load(object sender, EventArgs e)
        {

        }

        private void panel2_MouseMove(object sender, MouseEventArgs e)
        {
            // The label is refreshed only when the mouse moves over the panel.
            label6.Text = "Hue: " + HueTrackBar.Value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                globalUtilities.CleanUpControlCollection(this.Controls);
            base.Dispose(disposing);
        }
    }
}
