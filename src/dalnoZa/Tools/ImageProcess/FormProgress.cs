using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;

namespace dalnoZa.Tools.ImageProcess
{
	/// <summary>
	/// Summary description for FormProgress.
	/// </summary>
	public partial class FormProgress : iTunes.FormBaseSmall
	{
		protected override void Dispose( bool disposing )
		{
            if (disposing)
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
			Text = "Sending";
			ClientSize = new Size(300, 70);
			progressBar1 = new ProgressBar { Location = new Point(10, 10), Width = 280 };
			button1 = new Button { Text = "Stop", Location = new Point(215, 40) };
			timer1 = new Timer();
			Controls.AddRange(new Control[] { progressBar1, button1 });
			button1.Click += button1_Click;
			timer1.Tick += timer1_Tick;
			Load += FormProgress_Load;
			FormClosing += FormProgress_FormClosing;
		}
		#endregion

        static List<string> File = new List<string>();
        public string Address;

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

        /// <summary>
        /// Uploads each file to Address + its name, until "Stop" is in the list.
        /// </summary>
        void doWork()
        {
            string[] files = File.ToArray();
            WebClient client = new WebClient();
            for (int i = 0; i < files.Length && !File.Contains("Stop"); i++)
            {
                client.UploadData(Address + Path.GetFileName(files[i]), "POST", System.IO.File.ReadAllBytes(files[i]));
                UpdateValue(i + 1, files.Length);
            }
            Invoke(new EventHandler(FinishSend));
        }

		private void FormProgress_Load(object sender, System.EventArgs e)
		{
			new System.Threading.Thread(doWork) { IsBackground = true }.Start();
		}

		private void FinishSend( object sender , EventArgs e )
		{
			Close();
		}

		public void UpdateValue(int i, int length)
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(delegate { UpdateValue(i, length); }));
				return;
			}
			progressBar1.Maximum = length;
			progressBar1.Value = i;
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
