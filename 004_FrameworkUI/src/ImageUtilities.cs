using System;
using System.Drawing;

namespace Framework.UI
{
    public class ImageUtilities
    {
        /// <summary>
        /// Scales the input image to fit within the maximum size provided [but maintains aspect ratio].
        /// </summary>
        /// <param name="image">Input image to scale</param>
        /// <param name="maxWidth">The maximum width the image can be [may be less, but never greater]</param>
        /// <param name="maxHeight">The maximum height the image can be [may be less, but never greater]</param>
        /// <returns>The scaled image</returns>
        public static Image ScaleImageMax(Image image, int maxWidth, int maxHeight)
        {
            // Fitting uses the smaller ratio. 800x600 into 400x400 gives ratios 0.5 and 0.667, so
            // 0.5 is used and the result is 400x300.
            var ratioX = (double)maxWidth / image.Width;
            var ratioY = (double)maxHeight / image.Height;
            var ratio = Math.Min(ratioX, ratioY);

            // Truncation can make a side one pixel short. A side that truncates to 0 makes the
            // Bitmap constructor throw.
            var newWidth = (int)(image.Width * ratio);
            var newHeight = (int)(image.Height * ratio);

            // The caller owns and disposes the new bitmap. The input image is left untouched.
            var newImage = new Bitmap(newWidth, newHeight);

            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(newImage))
            {
                g.DrawImage(image, 0, 0, newWidth, newHeight);
            }

            return newImage;
        }

        /// <summary>
        /// Scales the input image so that it covers the minimum size provided [but maintains aspect ratio].
        /// </summary>
        /// <param name="image">Input image to scale</param>
        /// <param name="minWidth">The minimum width the image should be [may be more, but never less]</param>
        /// <param name="minHeight">The minimum height the image can bemay be more, but never less]</param>
        /// <returns>The scaled image</returns>
        public static Image ScaleImageMin(Image image, int minWidth, int minHeight)
        {
            var ratioX = (double)minWidth / image.Width;
            var ratioY = (double)minHeight / image.Height;
            // Covering uses the larger ratio. 800x600 to cover 400x400 gives 0.667, so the result
            // is 533x400 and overshoots the width.
            var ratio = Math.Max(ratioX, ratioY);

            var newWidth = (int)(image.Width * ratio);
            var newHeight = (int)(image.Height * ratio);

            var newImage = new Bitmap(newWidth, newHeight);

            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(newImage))
            {
                g.DrawImage(image, 0, 0, newWidth, newHeight);
            }

            return newImage;
        }
    }
}
