/*
 * Shows an MsnShareSpace dialog for the given files modally, disposing it after it closes.
 */
using dalnoZa.Tools.ImageProcess;

namespace dalnoZa.Tools.ImageProcess
{
    public class MsnSpaceEntry
    {
        public void CreateInstance(string[] files)
        {
            using (MsnShareSpace share = new MsnShareSpace(files))
                share.ShowDialog();
        }
    }
}
