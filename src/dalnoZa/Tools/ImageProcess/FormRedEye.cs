using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using pshape;

namespace dalnoZa.Tools.ImageProcess
{
	/// <summary>
	/// Summary description for FormRedEye.
	/// </summary>
	public partial class FormRedEye : iTunes.FormBaseSmall
	{
		protected override void Dispose( bool disposing )
		{
            if (disposing)
                globalUtilities.CleanUpControlCollection(this.Controls);
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Text = "Red Eye";
			ClientSize = new Size(300, 110);
			comboBoxColor = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(10, 10), Width = 120 };
			trackBarValue = new TrackBar { Maximum = 100, TickStyle = TickStyle.None, Location = new Point(140, 10), Width = 150 };
			buttonOk = new Button { Text = "OK", Location = new Point(10, 70) };
			buttonApply = new Button { Text = "Apply", Location = new Point(100, 70) };
			buttonCancel = new Button { Text = "Cancel", Location = new Point(190, 70) };
			timer1 = new Timer();
			Controls.AddRange(new Control[] { comboBoxColor, trackBarValue, buttonOk, buttonApply, buttonCancel });
			Load += FormRedEye_Load;
			FormClosed += FormRedEye_FormClosed;
			comboBoxColor.SelectedIndexChanged += comboBoxColor_SelectedIndexChanged;
			buttonOk.Click += buttonOk_Click;
			buttonApply.Click += buttonApply_Click;
			buttonCancel.Click += buttonCancel_Click;
			timer1.Tick += timer1_Tick;
			trackBarValue.MouseUp += trackBarValue_MouseUp;
		}
		#endregion


		public FormRedEye()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		CRectTrackerCS TestRubberBand;
		Bitmap now_pixel_window;
		string _ActiveColor = "Black";
		int DefaultRedEyeTolerance;

		public void SetPhotoViewer( PhotoViewer _photoviewer , CRectTrackerCS _TestRubberBand )
		{
			TestRubberBand = _TestRubberBand;
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			timer1.Stop();
			UpdateShow();
		}

		/// <summary>
		/// Selects the entry equal to _ActiveColor, falling back to the first entry, White, when
		/// none matches.
		/// </summary>
		private void FormRedEye_Load(object sender, System.EventArgs e)
		{
			comboBoxColor.Items.Clear();
			comboBoxColor.Items.Add( "White" );
			comboBoxColor.Items.Add( "Black" );
			comboBoxColor.Items.Add( "Red" );
			comboBoxColor.Items.Add( "Yellow" );
			comboBoxColor.Items.Add( "Blue" );
			comboBoxColor.Items.Add( "Green" );

			for ( int i = 0 ; i < comboBoxColor.Items.Count ; i++ )
			{
				if ( ((string)comboBoxColor.Items[i]) == _ActiveColor )
				{
					comboBoxColor.SelectedIndex =i;
				}
			}

			if ( comboBoxColor.SelectedIndex < 0 )
				comboBoxColor.SelectedIndex = 0;
                if (DrawContext != null)
                {
                // Copies the selected area in the context's pixel format. UpdateShow does nothing
                // until this copy exists, so without a context there is no preview.
                now_pixel_window = DrawContext.SeelctImage.Clone(TestRubberBand.TrackerRect, DrawContext.PixelFormat);

                // The threshold is stored as a 0-1 fraction. For example, 0.4 with a maximum of
                // 100 sets the bar to 40.
                trackBarValue.Value = (int)(DrawContext.RedeyeThreshold*trackBarValue.Maximum);
		        UpdateShow();
                }
             // 0.4*255+1 is 103.
             DefaultRedEyeTolerance=(int)(0.4*255+1) ; 
		}

		private void comboBoxColor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateShow();
		}

		private void UpdateShow()
		{
            if (now_pixel_window == null)
                return;
            RemoveRedEye();
            DrawContext.DrawDestinationImage(DrawContext.SeelctImage, TestRubberBand.TrackerRect);	
			
		}

		/// <summary>
		/// Restores the original image on close, but only when a context exists.
		/// </summary>
		private void FormRedEye_FormClosed(object sender, FormClosedEventArgs e)
		{
            if (DrawContext != null)
			DrawContext.SetImageOrgin();
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
            if (now_pixel_window == null)
                return;
            // The cast throws if the tools form is not a TbAction.
            TbAction tbaction = (TbAction)DrawContext.AppToolsForm;
            tbaction.LLPLFwWB();
			Cursor = Cursors.WaitCursor;
            // Reverse of the load mapping: 40 of 100 gives 0.4.
            double threshold = (double)trackBarValue.Value / trackBarValue.Maximum ;

	
			RemoveRedEye();
		    DrawContext.RedeyeThreshold = threshold;

			// The selection is re-cut from OriginImage at the tracker rectangle before the second
			// pass.
			DrawContext.SeelctImage = DrawContext.OriginImage.Clone(TestRubberBand.TrackerRect, DrawContext.PixelFormat);

			RemoveRedEye();
			Cursor = Cursors.Arrow;
			// Undo is recorded for the active layer only after both passes.
			pShape.AddUndoInformation( DrawContext.PhotoShopFile.ActiveLayerIndex );
			this.Close();
		}

		private void buttonApply_Click(object sender, EventArgs e)
		{
			PerfromAction();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			UpdateShow();
		}

		private void PerfromAction()
		{
            if ((DrawContext == null) || (now_pixel_window == null))
                return;
			Cursor = Cursors.WaitCursor;
            double threshold = (double)trackBarValue.Value / trackBarValue.Maximum ;

            RemoveRedEye();
            DrawContext.RedeyeThreshold = threshold;

			DrawContext.SeelctImage = DrawContext.OriginImage.Clone(TestRubberBand.TrackerRect, DrawContext.PixelFormat);
            // OriginImage becomes a full-size copy of the current photo, so the next apply starts
            // from this result.
            DrawContext.OriginImage = DrawContext.Copy(DrawContext.PhotoFrame.photoImage);

			RemoveRedEye();
			Cursor = Cursors.Arrow;
			pShape.AddUndoInformation( DrawContext.PhotoShopFile.ActiveLayerIndex );
			
		}

		/// <summary>
		/// SeelctImage becomes now_pixel_window with each pixel whose red exceeds the larger of its
		/// green and blue by more than RedeyeThreshold * 255 in the chosen colour; it is drawn at the selection.
		/// </summary>
		private void RemoveRedEye()
		{
			Bitmap image = (Bitmap)now_pixel_window.Clone();
			Color color = Color.FromName((string)comboBoxColor.SelectedItem);
			for ( int x = 0 ; x < image.Width ; x++ )
				for ( int y = 0 ; y < image.Height ; y++ )
				{
					Color pixel = image.GetPixel(x, y);
					if ( pixel.R - Math.Max(pixel.G, pixel.B) > DrawContext.RedeyeThreshold * 255 )
						image.SetPixel(x, y, color);
				}
			DrawContext.SeelctImage = image;
			DrawContext.DrawDestinationImage(image, TestRubberBand.TrackerRect);
		}

		private void trackBarValue_MouseUp(object sender, MouseEventArgs e)
		{
		}

	}
}
