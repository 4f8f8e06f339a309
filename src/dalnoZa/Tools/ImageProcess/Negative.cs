using System;
using System.Drawing;
using System.Windows.Forms;

namespace dalnoZa.Tools.ImageProcess
{
    /// <summary>
    /// OK turns each channel c of the whole photo into 255 - c.
    /// </summary>
    public class Negative : FormPageBase
    {
        private Button buttonOk, buttonCancel;

        public Negative(PhotoViewer photoViewer)
        {
            Text = "Negative";
            ClientSize = new Size(190, 45);
            buttonOk = new Button { Text = "OK", Location = new Point(10, 10) };
            buttonOk.Click += buttonOk_Click;
            buttonCancel = new Button { Text = "Cancel", Location = new Point(100, 10) };
            buttonCancel.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { buttonOk, buttonCancel });
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Scale -1 with offset 1 maps c/255 to 1 - c/255, e.g. 200 to 55.
            PerfromAction(new FuncColorRenderd(delegate { ApplyColorMatrix(ScaleMatrix(-1, 1, 1, 1), 1); }));
            Close();
        }
    }
}
