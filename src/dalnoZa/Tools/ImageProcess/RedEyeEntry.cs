using dalnoZa.Tools.ImageProcess;

namespace dalnoZa.Tools.ImageProcess
{
    public class RedEyeEntry
    {
        public void CreateInstance(PhotoViewer photoViewer)
        {
            // Show returns at once, so repeated calls open separate windows.
            new RedEye(photoViewer).Show();
        }
    }
}
