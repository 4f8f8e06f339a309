using System.Windows.Forms;

namespace dalnoZa.Tools.ImageProcess
{
    public static class globalUtilities
    {
        public static void CleanUpControlCollection(Control.ControlCollection controls)
        {
            // Disposing removes a control from its parent's collection, so walk backwards.
            for (int i = controls.Count - 1; i >= 0; i--)
                controls[i].Dispose();
        }
    }
}
