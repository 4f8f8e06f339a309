using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections.Generic;

namespace dalnoZa.Tools.ImageProcess
{
	/// <summary>
	/// Summary description for FormProgress.
	/// </summary>
	public partial class FormProgress : iTunes.FormBaseSmall
	{
		protected override void Dispose( bool disposing )
		{
            globalUtilities.CleanUpControlCollection(this.Controls);
            base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion

        public FormProgress()
		{
		}
        /// <summary>
        /// Clears the list first so entries from an earlier batch are not kept.
        /// </summary>
        public FormProgress(string[] _files)
        {
            InitializeComponent();
            File.Clear();
            File.AddRange(_files);
        }

		/// <summary>
		/// Stopping makes the timer fire once per start.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			timer1.Stop();
		}

        void doWork()
        {
            
        }

		private void FormProgress_Load(object sender, System.EventArgs e)
		{
		}

		private void FinishSend( object sender , EventArgs e )
		{
		   
		}

		public void UpdateValue(int i, int length)
		{
		}

        /// <summary>
        /// Adding "Stop" to the file list is the stop request. The button and closing both add it,
        /// so it can appear twice.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            File.Add("Stop");
        }

        void FormProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            File.Add("Stop");
        }

	}
}
