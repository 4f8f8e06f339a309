/*
 * Shows a GmailEmail dialog for the given files modally; the using block disposes it once it
 * closes.
 */
using System.Windows.Forms;
using dalnoZa.Tools.ImageProcess;

namespace dalnoZa.Tools.ImageProcess
{
    public class EmailEntry
    {
        public void CreateInstance(string[] files, Form form)
        {
            using (GmailEmail email = new GmailEmail(files))
                email.ShowDialog();
        }
    }
}
