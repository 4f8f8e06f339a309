/*
 * Shows an FbShare dialog for the given files modally, disposing it after it closes.
 */
using dalnoZa.Tools.ImageProcess;

namespace dalnoZa.Tools.ImageProcess
{
    public class FacebookEntry
    {
        public void CreateInstance(string[] files)
        {
            using (FbShare share = new FbShare(files))
                share.ShowDialog();
        }
    }
}
