using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;


namespace dalnoZa.Tools.ImageProcess
{
	/// <summary>
	/// Summary description for FormColorRenderPage.
	/// </summary>
	public partial class FormColorRenderPage : FormPageBase
	{
		public FormColorRenderPage()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// IsContinue is reset before every run. The overlay is skipped when alpha is zero.
		/// Alpha 0-100 becomes a 0-1 factor, for example 40 gives 0.4.
		/// </summary>
		private void PerformAction()
		{
            IsContinue = true;
			FuncColorRenderd funcColorRend = delegate()
			{
                if ((myColorWheel.Alpha != 0) && IsContinue)
				    this.Overlay( this.Color ,(float)myColorWheel.Alpha/100);
			};
			PerfromAction( funcColorRend );
		}


		/// <summary>
		/// Forces full strength, alpha 100, before applying.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			myColorWheel.Alpha = 100;
			PerformAction();
		}


		bool mouseCaptured = false;
		Point lastMouseLocation;
		private void FormColorRenderPage_Load(object sender, System.EventArgs e)
		{
		}
		
		private void HandleMouse(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void panel4_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if((e.Button == MouseButtons.Left) && mouseCaptured)
			{
				mouseCaptured = false;
			}
		}
		
		private void panel4_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void panel4_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				mouseCaptured = true;
				lastMouseLocation.X = e.X;//remember initial mouse down value to see if user use
				lastMouseLocation.Y = e.Y;//left or right movement from this point
			}
		}
		ColorHandler m_ColorHandler = new ColorHandler();
		private bool m_bInUpdate;
		
		
		private void HandleRGBChange(object sender, EventArgs e)
		{
			
			ColorHandler.RGB RGB = new ColorHandler.RGB((int)mNUDRed.Value, (int)mNUDGreen.Value, (int)mNUDBlue.Value);
			SetRGB(RGB);
		}
		private void HandleHSVChange(object sender, EventArgs e)
		{
			ColorHandler.HSV HSV = new ColorHandler.HSV((int)mNUDHue.Value, (int)mNUDSaturation.Value, (int)mNUDValue.Value);
			SetHSV(HSV);
		}
		private void SetRGB(ColorHandler.RGB RGB)
		{
			
			ColorHandler.HSV HSV = m_ColorHandler.RGBtoHSV(RGB);
			SetHSV(HSV);
		}
		/// <summary>
		/// The flag stops re-entry. The RefreshValue calls below can raise change events that lead
		/// back here. It is cleared only at the end, so an exception here would leave later updates
		/// ignored.
		/// </summary>
		private void SetHSV(ColorHandler.HSV HSV)
		{
			if (m_bInUpdate) return;
			m_bInUpdate = true;
			ColorHandler.RGB RGB = m_ColorHandler.HSVtoRGB(HSV);
			
			int a = (int)mNUDAlpha.Value;
			Color tempColor = Color.FromArgb(a, RGB.Red, RGB.Green, RGB.Blue);
			myColorWheel.Alpha = a;
			// The Color getter reads index 3, so the chosen colour must stay in that slot.
			myColorWheel.Colors = new Color[] { tempColor, Color.White, Color.Black, tempColor };


			RefreshValue(mNUDHue, HSV.Hue);
			RefreshValue(mNUDSaturation, HSV.Saturation);
			RefreshValue(mNUDValue, HSV.Value);
			RefreshValue(mNUDRed, RGB.Red);
			RefreshValue(mNUDGreen, RGB.Green);
			RefreshValue(mNUDBlue, RGB.Blue);
			RefreshValue(mNUDAlpha, myColorWheel.Alpha);

			m_bInUpdate = false;
		}
		private void HandleTextChanged(object sender, EventArgs e)
		{
			NumericUpDown nud = ((NumericUpDown)sender);
			// An empty box counts as 0. Other text that is not an integer is left as it is, and a
			// number out of range is held to the box's limits.
			int value;
			if (nud.Text == "")
				nud.Value = 0;
			else if (int.TryParse(nud.Text, out value))
				nud.Value = Math.Max(nud.Minimum, Math.Min(nud.Maximum, value));
		}
		/// <summary>
		/// The handler is detached so a programmatic update is not parsed back from the text.
		/// </summary>
		private void RefreshValue(NumericUpDown nud, int value)
		{
			nud.TextChanged -= HandleTextChanged;
			nud.Value = value;
			nud.TextChanged += HandleTextChanged;
		}

		public Color Color
		{
            get
            {
                return myColorWheel.Colors[3];
			}
			set
			{
				
				  ColorHandler.RGB RGB = new ColorHandler.RGB(value.R, value.G, value.B);
				   ColorHandler.HSV HSV = m_ColorHandler.RGBtoHSV(value);
				   SetRGB( RGB );
				   SetHSV( HSV );
			}
		}

		private void myColorWheel_ColorChanged(object sender, ColorChangedEventArgs e)
		{
		}


		void panel4_Paint(object sender, PaintEventArgs e)
		{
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

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			timer1.Stop();
			// Re-syncs the numeric boxes from the wheel colour before applying.
			SetRGB( new ColorHandler.RGB( Color.R , Color.G , Color.B ));
			PerformAction();
		}

		private void groupBox1_MouseHover(object sender, EventArgs e)
		{
		}

        private void panel2_MouseHover(object sender, EventArgs e)
        {
        }

        private void panel2_MouseMove(object sender, MouseEventArgs e)
        {
        }

		protected override void Dispose( bool disposing )
		{
            if (disposing)
                globalUtilities.CleanUpControlCollection(this.Controls);
			base.Dispose( disposing );
		}
	}
}
