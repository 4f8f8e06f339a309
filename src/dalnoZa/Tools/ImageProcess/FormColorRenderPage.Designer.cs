using System.Drawing;
using System.Windows.Forms;

namespace dalnoZa.Tools.ImageProcess
{
    partial class FormColorRenderPage
    {
        private ColorWheel myColorWheel;
        private NumericUpDown mNUDRed, mNUDGreen, mNUDBlue, mNUDHue, mNUDSaturation, mNUDValue, mNUDAlpha;
        private Button button1, buttonOk, buttonCancel;
        private Timer timer1;

        private void InitializeComponent()
        {
            Text = "Color Render";
            ClientSize = new Size(400, 260);
            myColorWheel = new ColorWheel { Location = new Point(10, 10), Size = new Size(200, 200) };
            myColorWheel.ColorChanged += myColorWheel_ColorChanged;
            mNUDRed = AddBox(0, "Red", 255, 255, HandleRGBChange);
            mNUDGreen = AddBox(1, "Green", 255, 0, HandleRGBChange);
            mNUDBlue = AddBox(2, "Blue", 255, 0, HandleRGBChange);
            mNUDHue = AddBox(3, "Hue", 359, 0, HandleHSVChange);
            mNUDSaturation = AddBox(4, "Saturation", 100, 100, HandleHSVChange);
            mNUDValue = AddBox(5, "Value", 100, 100, HandleHSVChange);
            mNUDAlpha = AddBox(6, "Alpha", 100, 50, HandleRGBChange);
            button1 = new Button { Text = "Full", Location = new Point(10, 225) };
            button1.Click += button1_Click;
            buttonOk = new Button { Text = "OK", Location = new Point(230, 225) };
            buttonOk.Click += buttonOk_Click;
            buttonCancel = new Button { Text = "Cancel", Location = new Point(315, 225) };
            buttonCancel.Click += buttonCancel_Click;
            timer1 = new Timer();
            timer1.Tick += timer1_Tick;
            Controls.AddRange(new Control[] { myColorWheel, button1, buttonOk, buttonCancel });
            Load += FormColorRenderPage_Load;
        }

        private NumericUpDown AddBox(int row, string text, int maximum, int value, System.EventHandler valueChanged)
        {
            NumericUpDown box = new NumericUpDown { Maximum = maximum, Value = value, Location = new Point(310, 10 + 28 * row), Width = 70 };
            box.ValueChanged += valueChanged;
            box.TextChanged += HandleTextChanged;
            Controls.AddRange(new Control[] { new Label { Text = text, AutoSize = true, Location = new Point(230, 14 + 28 * row) }, box });
            return box;
        }
    }
}
