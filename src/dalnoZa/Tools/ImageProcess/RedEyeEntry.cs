/*
 * Creates a red-eye form, passes it the photo viewer and that viewer's TestRubberBand, then shows
 * it modelessly.
 */
using dalnoZa.Tools.ImageProcess;

namespace dalnoZa.Tools.ImageProcess
{
    public class RedEyeEntry
    {
        public void CreateInstance(PhotoViewer photoViewer)
        {
            FormRedEye redEye = new FormRedEye();
            redEye.SetPhotoViewer(photoViewer, photoViewer.TestRubberBand);
            redEye.Show();
        }
    }
}
