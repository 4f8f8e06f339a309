using System;
using System.Drawing;
using System.Windows.Forms;

namespace dalnoZa.Tools.ImageProcess
{
    partial class FormBrightnessPage
    {
        private TrackBar BrightnessTrackBar, ContrastTrackBar, GammaTrackBar, SaturationTrackBar, HueTrackBar;
        private NumericUpDown numericBrightness, numericContrast, numericGamma, numericSaturation, numericHue;
        private Label label6;
        private Panel panel2;
        private Timer timer1;
        private Button buttonOk, buttonCancel;

        private void InitializeComponent()
        {
            Text = "Brightness";
            ClientSize = new Size(400, 280);
            BrightnessTrackBar = AddRow(0, "Brightness", -100, 100, 0, 0, BrightnessTrackBar_ValueChanged, out numericBrightness, numericBrightness_ValueChanged);
            ContrastTrackBar = AddRow(1, "Contrast", 0, 200, 100, 1, ContrastTrackBar_ValueChanged, out numericContrast, numericContrast_ValueChanged);
            GammaTrackBar = AddRow(2, "Gamma", 10, 500, 100, 1, GammaTrackBar_ValueChanged, out numericGamma, numericGamma_ValueChanged);
            SaturationTrackBar = AddRow(3, "Saturation", 0, 200, 100, 1, SaturationTrackBar_ValueChanged, out numericSaturation, numericSaturation_ValueChanged);
            HueTrackBar = AddRow(4, "Hue", -180, 180, 0, 0, HueTrackBar_ValueChanged, out numericHue, numericHue_ValueChanged);
            label6 = new Label { Text = "Hue: 0", AutoSize = true, Location = new Point(4, 8) };
            panel2 = new Panel { Location = new Point(10, 210), Size = new Size(200, 30) };
            panel2.Controls.Add(label6);
            panel2.MouseMove += panel2_MouseMove;
            buttonOk = new Button { Text = "OK", Location = new Point(230, 240) };
            buttonOk.Click += buttonOk_Click;
            buttonCancel = new Button { Text = "Cancel", Location = new Point(315, 240) };
            buttonCancel.Click += buttonCancel_Click;
            timer1 = new Timer();
            timer1.Tick += timer1_Tick;
            Controls.AddRange(new Control[] { panel2, buttonOk, buttonCancel });
            Load += FormBrightnessPage_Load;
        }

        /// <summary>
        /// A labelled bar and its box; with one decimal place the box shows the bar divided by 10.
        /// </summary>
        private TrackBar AddRow(int row, string text, int minimum, int maximum, int value, int decimalPlaces,
            EventHandler barChanged, out NumericUpDown box, EventHandler boxChanged)
        {
            decimal scale = decimalPlaces == 0 ? 1 : 10m;
            TrackBar bar = new TrackBar { Minimum = minimum, Maximum = maximum, Value = value, TickStyle = TickStyle.None,
                Location = new Point(90, 10 + 40 * row), Width = 220 };
            box = new NumericUpDown { DecimalPlaces = decimalPlaces, Minimum = minimum / scale, Maximum = maximum / scale,
                Value = value / scale, Increment = 1 / scale, Location = new Point(320, 10 + 40 * row), Width = 70 };
            bar.ValueChanged += barChanged;
            box.ValueChanged += boxChanged;
            Controls.AddRange(new Control[] { new Label { Text = text, AutoSize = true, Location = new Point(10, 14 + 40 * row) }, bar, box });
            return bar;
        }
    }
}
