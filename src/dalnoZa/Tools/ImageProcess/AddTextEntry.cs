/*
 * Opens a new FormTextFont window modelessly, so CreateInstance returns without waiting for it.
 */
using dalnoZa.Tools.ImageProcess;

namespace dalnoZa.Tools.ImageProcess
{
    public class AddTextEntry
    {
        public void CreateInstance(PhotoViewer photoViewer)
        {
            new FormTextFont().Show();
        }
    }
}
