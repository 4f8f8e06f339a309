using System.Collections.Generic;
using System.Drawing.Imaging;
using dalnoZa.Tools.ImageProcess;

namespace pshape
{
    public class pShape
    {
        /// <summary>
        /// Commits the photo: the old OriginImage goes onto the undo stack, photoImage becomes OriginImage.
        /// </summary>
        public static void AddUndoInformation(int layerIndex)
        {
            DrawContext context = DrawContext.Current;
            // Push before reassigning, or the image being replaced is lost to undo.
            context.UndoImages.Push(context.OriginImage);
            context.OriginImage = context.Copy(context.PhotoFrame.photoImage);
            context.SeelctImage = context.Copy(context.PhotoFrame.photoImage);
        }
    }

    public class PhotoShopFile
    {
        public List<Layer> Layers = new List<Layer>();
        public int ActiveLayerIndex;

        public PhotoShopFile(PixelFormat format)
        {
            // Layers[0] always exists, and ActiveLayerIndex starts at 0 to point at it.
            Layers.Add(new Layer());
            Layers[0].ImageSurface.Format = format;
        }
    }

    public class Layer
    {
        public Surface ImageSurface = new Surface();
    }

    public class Surface
    {
        public PixelFormat Format;
    }
}
