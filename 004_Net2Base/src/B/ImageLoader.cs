using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace B
{
    /// <summary>
    /// Images as the web clients carry them: a PNG data URL, or the bare Base64 of an image file.
    /// </summary>
    public static class ImageLoader
    {
        private const string DataUrlPrefix = "data:image/png;base64,";

        public static Image ToImage(string text)
        {
            string data = text.Substring(text.IndexOf(',') + 1);
            return Image.FromStream(new MemoryStream(Base64Codec.A(data)));
        }

        public static string ToText(Image image)
        {
            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                return DataUrlPrefix + Base64Codec.A(stream.ToArray());
            }
        }
    }
}
