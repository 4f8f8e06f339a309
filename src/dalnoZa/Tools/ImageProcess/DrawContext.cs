using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using pshape;

namespace dalnoZa.Tools.ImageProcess
{
    /// <summary>
    /// The opened photo: OriginImage is committed, PhotoFrame.photoImage is OriginImage plus any preview.
    /// </summary>
    public class DrawContext
    {
        /// <summary>
        /// Replaced on each OpenPhoto.
        /// </summary>
        public static DrawContext Current;
        public Bitmap OriginImage, SeelctImage;
        public PixelFormat PixelFormat;
        public double RedeyeThreshold = 0.4;
        public PhotoViewer PhotoFrame;
        public PhotoShopFile PhotoShopFile;
        public Form AppToolsForm;
        /// <summary>
        /// Undo pops an earlier OriginImage from here.
        /// </summary>
        public Stack<Bitmap> UndoImages = new Stack<Bitmap>();

        public DrawContext(Form appToolsForm, PhotoViewer photoFrame, Bitmap photo)
        {
            AppToolsForm = appToolsForm;
            PhotoFrame = photoFrame;
            OriginImage = photo;
            // Copy clones to this format, so every copy matches the opened photo.
            PixelFormat = photo.PixelFormat;
            PhotoShopFile = new PhotoShopFile(PixelFormat);
            // PhotoFrame must be set first, since TestRubberBand reads it. The selection starts as
            // the whole photo.
            TestRubberBand.TrackerRect = new Rectangle(Point.Empty, photo.Size);
            SetImageOrgin();
        }

        public CRectTrackerCS TestRubberBand
        {
            get { return PhotoFrame.TestRubberBand; }
        }

        public Bitmap Copy(Bitmap image)
        {
            return image.Clone(new Rectangle(Point.Empty, image.Size), PixelFormat);
        }

        public void DrawDestinationImage(Image image, Rectangle rect)
        {
            // Drawn onto a copy, so OriginImage is untouched. The clip keeps the image inside
            // rect, placed at rect's corner at its own size.
            Bitmap photo = Copy(OriginImage);
            using (Graphics g = Graphics.FromImage(photo))
            {
                g.SetClip(rect);
                g.DrawImage(image, new Rectangle(rect.Location, image.Size));
            }
            Show(photo);
        }

        public void SetImageOrgin()
        {
            // These are separate copies, so changing the shown image alters neither SeelctImage
            // nor OriginImage.
            SeelctImage = Copy(OriginImage);
            Show(Copy(OriginImage));
        }

        public void Show(Bitmap photo)
        {
            PhotoFrame.photoImage = photo;
            PhotoFrame.Invalidate();
        }
    }
}
