/*
 * Event data carrying a color in two forms, a ColorHandler RGB and a ColorHandler HSV value, both
 * set once at construction and exposed read-only.
 */
using System;

namespace dalnoZa.Tools.ImageProcess
{
    public class ColorChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Stores both values as given; nothing here checks that they describe the same color.
        /// </summary>
        public ColorChangedEventArgs(ColorHandler.RGB RGB, ColorHandler.HSV HSV)
        {
            this.mRGB = RGB;
            this.mHSV = HSV;
        }

        public ColorHandler.RGB RGB
        {
            get { return this.mRGB; }
        }

        public ColorHandler.HSV HSV
        {
            get { return this.mHSV; }
        }

        private ColorHandler.RGB mRGB;

        private ColorHandler.HSV mHSV;
    }
}
