using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace dalnoZa.Tools.ImageProcess
{
    /// <summary>
    /// Shows photoImage 1:1 from the top-left; a left-button drag sets the selection.
    /// </summary>
    public class PhotoViewer : Control
    {
        public Bitmap photoImage;
        public CRectTrackerCS TestRubberBand = new CRectTrackerCS();
        Point dragStart;

        public PhotoViewer()
        {
            // Avoids flicker while the selection is redrawn on every mouse move.
            DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (photoImage == null)
                return;
            // Drawing into a rectangle of the pixel size ignores the image's DPI.
            e.Graphics.DrawImage(photoImage, new Rectangle(Point.Empty, photoImage.Size));
            using (Pen pen = new Pen(Color.Black))
            {
                pen.DashStyle = DashStyle.Dash;
                e.Graphics.DrawRectangle(pen, TestRubberBand.TrackerRect);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Recorded for any button, though only left-button drags use it.
            dragStart = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || photoImage == null)
                return;
            // Corners are ordered so a drag works in any direction, then the result is clipped to
            // the photo.
            Rectangle rect = Rectangle.Intersect(new Rectangle(Point.Empty, photoImage.Size), Rectangle.FromLTRB(
                Math.Min(dragStart.X, e.X), Math.Min(dragStart.Y, e.Y), Math.Max(dragStart.X, e.X), Math.Max(dragStart.Y, e.Y)));
            // A drag with no area inside the photo keeps the previous selection.
            if (rect.Width > 0 && rect.Height > 0)
                TestRubberBand.TrackerRect = rect;
            Invalidate();
        }
    }

    public class CRectTrackerCS
    {
        public Rectangle TrackerRect;
    }
}
