using System;
using System.Drawing;

namespace B
{
    /// <summary>
    /// Fits user images into the size that the access-control database keeps.
    /// </summary>
    public static class ImageProcessor
    {
        private const int MaxWidth = 240;
        private const int MaxHeight = 320;

        /// <summary>
        /// True when the image is larger than the stored size.
        /// </summary>
        public static bool A(Image image)
        {
            return image.Width > MaxWidth || image.Height > MaxHeight;
        }

        /// <summary>
        /// A copy of the image scaled down, with its proportions, to fit the stored size.
        /// </summary>
        public static Image a(Image image)
        {
            double scale = Math.Min(1d, Math.Min((double)MaxWidth / image.Width, (double)MaxHeight / image.Height));
            return new Bitmap(image, Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
        }
    }
}
