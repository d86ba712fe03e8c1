/*
 * Converts between System.Drawing images and base64 text that may carry a header ending in a
 * comma. Decoding drops everything up to the first comma; encoding prepends a fixed resource
 * string to the base64.
 */
using System;
using System.Drawing;
using System.IO;

namespace App.Visitors
{
    using B;
    using log4net;
    using App.Resources;

    public class ImageDataConverter
    {
        private static readonly ILog _logger = LogManager.GetLogger(StringTable.Resource155());

        /// <summary>
        /// Without a comma, IndexOf returns -1, so the start index is 0 and the whole string is
        /// decoded. A FormatException or NotSupportedException while decoding is logged and yields
        /// null; other exceptions propagate.
        /// </summary>
        public Image DecodeImage(string base64String)
        {
            if (string.IsNullOrWhiteSpace(base64String))
            {
                return null;
            }

            int base64StringBeginIndex = base64String.IndexOf(',') + 1;
            string base64StringData = base64String.Substring(base64StringBeginIndex);

            Image returnImage = null;

            if (!string.IsNullOrWhiteSpace(base64StringData))
            {
                try
                {
                    byte[] imageBytes = Base64Codec.A(base64StringData);

                    ImageConverter imageConverter = new ImageConverter();
                    returnImage = (Image)imageConverter.ConvertFrom(imageBytes);
                }
                catch (FormatException)
                {
                    _logger.Error(StringTable.Resource152());
                }
                catch (NotSupportedException)
                {
                    _logger.Error(StringTable.Resource153());
                }
            }

            return returnImage;
        }

        /// <summary>
        /// Saves in the image's own RawFormat, so the encoded bytes keep the source format; a null
        /// image gives null.
        /// </summary>
        public string EncodeImage(Image image)
        {
            string returnValue = null;

            if (image != null)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    image.Save(ms, image.RawFormat);
                    byte[] imageBytes = ms.ToArray();

                    returnValue = StringTable.Resource154() + Base64Codec.A(imageBytes);
                }
            }

            return returnValue;
        }
    }
}
