/*
 * Shows an MsnShareWindow dialog for the given files modally, disposing it after it closes.
 */
using dalnoZa.Tools.ImageProcess;

namespace dalnoZa.Tools.ImageProcess
{
    public class MsnEntry
    {
        public void CreateInstance(string[] files)
        {
            using (MsnShareWindow share = new MsnShareWindow(files))
                share.ShowDialog();
        }
    }
}
