/*
 * Opens a modeless RGBChannelControl window built around the given photo viewer, returning at
 * once.
 */
using dalnoZa.Tools.ImageProcess;

namespace dalnoZa.Tools.ImageProcess
{
    public class RGBEntry
    {
        public void CreateInstance(PhotoViewer photoViewer)
        {
            new RGBChannelControl(photoViewer).Show();
        }
    }
}
