using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace dalnoZa.Tools.ImageProcess
{
    /// <summary>
    /// One box (here the album) and Send: FormProgress uploads the files to ShareAddress + service + the name.
    /// </summary>
    public class FbShare : Form
    {
        protected TextBox textBoxName;
        private Button buttonSend;
        private string[] files;
        private string service;

        public FbShare(string[] files) : this(files, "facebook/", "Album")
        {
        }

        /// <summary>
        /// Subclasses pass their own path segment, ending in "/", and the window caption.
        /// </summary>
        protected FbShare(string[] files, string service, string label)
        {
            this.files = files;
            this.service = service;
            Text = label;
            ClientSize = new Size(300, 45);
            textBoxName = new TextBox { Location = new Point(10, 12), Width = 190 };
            buttonSend = new Button { Text = "Send", Location = new Point(210, 10) };
            buttonSend.Click += buttonSend_Click;
            Controls.AddRange(new Control[] { textBoxName, buttonSend });
        }

        protected virtual void buttonSend_Click(object sender, EventArgs e)
        {
            using (FormProgress progress = new FormProgress(files))
            {
                // The name is escaped so spaces and slashes stay inside one path segment. A
                // missing ShareAddress key adds nothing to the address.
                progress.Address = ConfigurationManager.AppSettings["ShareAddress"] + service + Uri.EscapeDataString(textBoxName.Text) + "/";
                progress.ShowDialog();
            }
            // Closes once the progress dialog is dismissed.
            Close();
        }
    }

    public class MsnShareWindow : FbShare
    {
        public MsnShareWindow(string[] files) : base(files, "msn/", "Contact's address")
        {
        }
    }

    public class MsnShareSpace : FbShare
    {
        public MsnShareSpace(string[] files) : base(files, "spaces/", "Space")
        {
            textBoxName.Text = TbTone.Common.SpaceName;
        }

        protected override void buttonSend_Click(object sender, EventArgs e)
        {
            // Stored before sending so the constructor offers it next time.
            TbTone.Common.SpaceName = textBoxName.Text;
            base.buttonSend_Click(sender, e);
        }
    }
}
