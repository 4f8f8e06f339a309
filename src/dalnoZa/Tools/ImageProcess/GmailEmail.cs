using System;
using System.Drawing;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;

namespace dalnoZa.Tools.ImageProcess
{
    /// <summary>
    /// Sends one mail with every file attached through the configured SMTP server (system.net/mailSettings).
    /// </summary>
    public class GmailEmail : Form
    {
        private TextBox textBoxFrom, textBoxPassword, textBoxTo, textBoxSubject, textBoxMessage;
        private Label labelError;
        private Button buttonSend;
        private string[] files;

        public GmailEmail(string[] files)
        {
            this.files = files;
            Text = "E-mail";
            ClientSize = new Size(360, 290);
            textBoxFrom = AddBox(0, "Gmail");
            textBoxPassword = AddBox(1, "Password");
            textBoxPassword.UseSystemPasswordChar = true;
            textBoxTo = AddBox(2, "To");
            textBoxSubject = AddBox(3, "Subject");
            textBoxMessage = AddBox(4, "Message");
            textBoxMessage.Multiline = true;
            textBoxMessage.Height = 100;
            labelError = new Label { Location = new Point(10, 250), Size = new Size(250, 35), ForeColor = Color.Red };
            buttonSend = new Button { Text = "Send", Location = new Point(270, 255) };
            buttonSend.Click += buttonSend_Click;
            Controls.AddRange(new Control[] { labelError, buttonSend });
        }

        private TextBox AddBox(int row, string text)
        {
            TextBox box = new TextBox { Location = new Point(80, 10 + 30 * row), Width = 270 };
            Controls.AddRange(new Control[] { new Label { Text = text, AutoSize = true, Location = new Point(10, 13 + 30 * row) }, box });
            return box;
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            try
            {
                // Empty or malformed addresses throw here and are reported below.
                using (MailMessage message = new MailMessage(textBoxFrom.Text, textBoxTo.Text, textBoxSubject.Text, textBoxMessage.Text))
                {
                    foreach (string file in files)
                        message.Attachments.Add(new Attachment(file));
                    // With no arguments, host and port come from the mail settings in the
                    // application configuration.
                    SmtpClient client = new SmtpClient();
                    // The sender address doubles as the login name.
                    client.Credentials = new NetworkCredential(textBoxFrom.Text, textBoxPassword.Text);
                    client.Send(message);
                }
                // Only reached on success; on failure the window stays open and shows the error.
                Close();
            }
            catch (Exception ex)
            {
                labelError.Text = ex.Message;
            }
        }
    }
}
