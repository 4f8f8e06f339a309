using System;
using System.Drawing;
using System.Windows.Forms;

namespace dalnoZa.Tools.ImageProcess
{
    /// <summary>
    /// OK adds each bar's value (-255..255) to its channel over the whole photo.
    /// </summary>
    public class RGBChannelControl : FormPageBase
    {
        private TrackBar trackBarRed, trackBarGreen, trackBarBlue;
        private Button buttonOk, buttonCancel;

        public RGBChannelControl(PhotoViewer photoViewer)
        {
            Text = "RGB";
            ClientSize = new Size(300, 165);
            trackBarRed = AddBar(0, "Red");
            trackBarGreen = AddBar(1, "Green");
            trackBarBlue = AddBar(2, "Blue");
            buttonOk = new Button { Text = "OK", Location = new Point(120, 130) };
            buttonOk.Click += buttonOk_Click;
            buttonCancel = new Button { Text = "Cancel", Location = new Point(210, 130) };
            buttonCancel.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { buttonOk, buttonCancel });
        }

        private TrackBar AddBar(int row, string text)
        {
            // The full -255..255 range can push a channel all the way to black or white.
            TrackBar bar = new TrackBar { Minimum = -255, Maximum = 255, TickStyle = TickStyle.None, Location = new Point(70, 10 + 40 * row), Width = 220 };
            Controls.AddRange(new Control[] { new Label { Text = text, AutoSize = true, Location = new Point(10, 14 + 40 * row) }, bar });
            return bar;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            PerfromAction(new FuncColorRenderd(delegate
            {
                // Bar values become offsets of value/255: red +51 adds 0.2, so 100 becomes 151.
                // Results are held to 0..255.
                ApplyColorMatrix(ScaleMatrix(1, trackBarRed.Value / 255f, trackBarGreen.Value / 255f, trackBarBlue.Value / 255f), 1);
            }));
            Close();
        }
    }
}
