using System.Drawing;
using System.Windows.Forms;

namespace dalnoZa.Tools.ImageProcess
{
    partial class FormTextFont
    {
        private Panel panelTopMain, panelHeaderResizer, panelLang, panelTopCenter, panelContent, panelTextOut;
        private ComboBox comboLanguage, comboFont, comboFontSize, comboStyle, comboPosition;
        private Label labelText, labelFont, labelTextColor, labelPosition, labelColor;
        private CheckBox checkBoxPrivate;
        private Button buttonAdd, buttonColor, button2, button3, button4, buttonApply, buttonOk, buttonCancel;
        private TextBox textBox1;
        private Timer timer1;

        /// <summary>
        /// The controls of panelContent are added in tab order: font, size, new layer, add, colour, position first.
        /// </summary>
        private void InitializeComponent()
        {
            ClientSize = new Size(460, 260);
            panelContent = new Panel { Dock = DockStyle.Fill };
            panelTopMain = new Panel { Dock = DockStyle.Top, Height = 28 };
            panelTopCenter = new Panel { Dock = DockStyle.Fill };
            panelLang = new Panel { Dock = DockStyle.Left, Width = 200 };
            panelHeaderResizer = new Panel { Dock = DockStyle.Right, Width = 8 };
            comboLanguage = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(4, 3), Width = 190, TabStop = false };
            panelLang.Controls.Add(comboLanguage);
            panelTopMain.Controls.AddRange(new Control[] { panelTopCenter, panelLang, panelHeaderResizer });
            comboFont = Place(new ComboBox(), 50, 8, 170, null);
            comboFontSize = Place(new ComboBox(), 225, 8, 50, null);
            comboFontSize.Items.AddRange(new object[] { "8", "9", "10", "11", "12", "14", "16", "18", "20", "24", "28", "36", "48", "72" });
            checkBoxPrivate = Place(new CheckBox(), 8, 40, 110, "New layer");
            buttonAdd = Place(new Button(), 120, 40, 60, "Add");
            buttonColor = Place(new Button(), 250, 40, 30, "...");
            comboPosition = Place(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 80, 72, 120, null);
            comboPosition.Items.Add("Selection");
            labelFont = Place(new Label(), 8, 11, 40, "Font");
            labelTextColor = Place(new Label(), 200, 44, 50, "Color");
            labelColor = Place(new Label { BackColor = Color.Black, Height = 20 }, 285, 41, 20, null);
            labelPosition = Place(new Label(), 8, 75, 70, "Position");
            comboStyle = Place(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 280, 8, 75, null);
            comboStyle.Items.AddRange(new object[] { "Regular", "Bold", "Italic" });
            comboStyle.SelectedIndex = 0;
            button2 = Place(new Button(), 360, 7, 28, "R");
            button3 = Place(new Button(), 390, 7, 28, "B");
            button4 = Place(new Button(), 420, 7, 28, "I");
            panelTextOut = Place(new Panel { Height = 90 }, 8, 104, 440, null);
            labelText = new Label { Text = "Text", Location = new Point(0, 0) };
            textBox1 = new TextBox { Multiline = true, Location = new Point(0, 22), Size = new Size(440, 66) };
            panelTextOut.Controls.AddRange(new Control[] { labelText, textBox1 });
            buttonApply = Place(new Button(), 200, 200, 75, "Apply");
            buttonOk = Place(new Button(), 285, 200, 75, "OK");
            buttonCancel = Place(new Button(), 370, 200, 75, "Cancel");
            timer1 = new Timer();
            Controls.AddRange(new Control[] { panelContent, panelTopMain });

            Load += FormTextFont_Load;
            FormClosed += FormTextFont_FormClosed;
            textBox1.KeyUp += textBox1_KeyUp;
            comboFont.TextChanged += comboFont_TextChanged;
            comboFontSize.SelectedIndexChanged += comboFontSize_SelectedIndexChanged;
            buttonColor.Click += buttonColor_Click;
            button2.Click += button2_Click;
            button3.Click += button3_Click;
            button4.Click += button4_Click;
            buttonApply.Click += buttonApply_Click;
            buttonOk.Click += buttonOk_Click;
            buttonCancel.Click += buttonCancel_Click;
            timer1.Tick += timer1_Tick;
        }

        private T Place<T>(T control, int x, int y, int width, string text) where T : Control
        {
            control.Location = new Point(x, y);
            control.Width = width;
            if (text != null)
                control.Text = text;
            panelContent.Controls.Add(control);
            return control;
        }
    }
}
