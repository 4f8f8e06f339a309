using System.Windows.Forms;

namespace dalnoZa.Tools.ImageProcess
{
	partial class FormRedEye
	{
		private ComboBox comboBoxColor;
		private TrackBar trackBarValue;
		private Button buttonOk, buttonApply, buttonCancel;
		private Timer timer1;
	}
}
