/*
 * Opens a new FormColorRenderPage window modelessly, so CreateInstance returns without waiting for
 * it.
 */
using dalnoZa.Tools.ImageProcess;

namespace dalnoZa.Tools.ImageProcess
{
    public class ColorRenderEntry
    {
        public void CreateInstance(PhotoViewer photoViewer)
        {
            new FormColorRenderPage().Show();
        }
    }
}
