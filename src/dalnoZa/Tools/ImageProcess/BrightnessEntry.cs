/*
 * Opens a new FormBrightnessPage window modelessly, so CreateInstance returns without waiting for
 * it.
 */
using dalnoZa.Tools.ImageProcess;

namespace dalnoZa.Tools.ImageProcess
{
    public class BrightnessEntry
    {
        public void CreateInstance(PhotoViewer photoViewer)
        {
            new FormBrightnessPage().Show();
        }
    }
}
