/*
 * Opens a modeless Negative window built around the given photo viewer, returning at once.
 */
using dalnoZa.Tools.ImageProcess;

namespace dalnoZa.Tools.ImageProcess
{
    public class NegativeEntry
    {
        public void CreateInstance(PhotoViewer photoViewer)
        {
            new Negative(photoViewer).Show();
        }
    }
}
