using System.Windows.Forms;

namespace dalnoZa.Tools.ImageProcess
{
	partial class FormProgress
	{
		private ProgressBar progressBar1;
		private Button button1;
		private Timer timer1;
	}
}
