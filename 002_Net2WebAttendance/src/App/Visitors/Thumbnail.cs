using System.Drawing;
using App.Resources;
using B;

namespace App.Visitors
{
    /// <summary>
    /// Thumbnail component
    /// </summary>
    public class Thumbnail
    {
        /// <summary>
        /// Compound delimiter
        /// </summary>
        private const char CompoundDelimiter = '|';

        /// <summary>
        /// Value field
        /// </summary>
        private string _value;

        /// <summary>
        /// Gets or sets Value field
        /// </summary>
        public string Name
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Image field
        /// </summary>
        private Image _image;

        /// <summary>
        /// Gets or sets Image field
        /// </summary>
        public Image Picture
        {
            get { return _image; }
            set { _image = value; }
        }

        /// <summary>
        /// IsEnableImage field
        /// </summary>
        private bool _isEnableImage;

        /// <summary>
        /// Gets or sets IsEnableImage field
        /// </summary>
        public bool IsHighlighted
        {
            get { return _isEnableImage; }
            set { _isEnableImage = value; }
        }

        /// <summary>
        /// Path of the image
        /// </summary>
        public string Caption;

        /// <summary>
        /// Gets object as string object
        /// </summary>
        public string Source
        {
            get { return ImageToString(Picture); }
        }

        /// <summary>
        /// Stored value
        /// </summary>
        private readonly bool _storedValue;
        
        public bool IsReady
        {
            get { return _storedValue; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Thumbnail"/> class
        /// </summary>
        /// <param name="propertyValue">the string form of the object</param>
        public Thumbnail(string propertyValue)
        {
            // Two parts mean Name|data with no highlight; three mean Name|flag|data. Any other
            // count leaves the object not ready.
            var values = propertyValue.Split(CompoundDelimiter);
            string prefix = null;
            string data = null;

            if (values.Length == 2)
            {
                prefix = values[0].Trim();
                data = values[1].Trim();
                IsHighlighted = false;
            }
            else if (values.Length == 3)
            {
                prefix = values[0].Trim();
                // Only an exact match with TrueText, after trimming, turns the highlight on; any
                // other text reads as false.
                IsHighlighted = StringTable.TrueText().Equals(values[1].Trim());
                data = values[2].Trim();
            }

            // Without data, Name stays null even when a prefix was read, and IsReady remains
            // false.
            if (!string.IsNullOrWhiteSpace(data))
            {
                Name = prefix;
                // The same text is kept as Caption, so Serialized writes back the stored text
                // rather than re-encoding the loaded image.
                Picture = ImageLoader.ToImage(data);
                Caption = data;
                _storedValue = true;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Thumbnail"/> class
        /// </summary>
        /// <param name="value">image string represent</param>
        /// <param name="image">image</param>
        /// <param name="path">path of the image</param>
        /// <param name="isEnableImage">is enabled image</param>
        public Thumbnail(string value, Image image, string path, bool isEnableImage)
        {
            Name = value;
            // An empty path leaves Caption null, so serialization falls back to encoding the image
            // itself.
            if (!string.IsNullOrEmpty(path))
            {
                Caption = path;
            }
            Picture = image;
            IsHighlighted = isEnableImage;
            // This constructor always marks the object ready, even when both image and path are
            // null.
            _storedValue = true;
        }

        /// <summary>
        /// Gets this object in the string format
        /// </summary>
        public string Serialized
        {
            get
            {
                // Always writes three parts, so a value read in the two-part form comes back in
                // the three-part form with the flag spelled out.
                return string.Format(
                    StringTable.ThumbnailFormat(),
                    Name,
                    CompoundDelimiter,
                    IsHighlighted ? StringTable.TrueText() : StringTable.FalseText(),
                    CompoundDelimiter,
                    ImageToString(Picture));
            }
        }

        /// <summary>
        /// Override the default ToString method
        /// </summary>
        /// <returns>string that represent this object</returns>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Convert the image object into string that represent the image object
        /// </summary>
        /// <param name="image">image object</param>
        /// <returns>string that repersent the image object</returns>
        private string ImageToString(Image image)
        {
            // An object that is not ready gives the default text instead of touching Picture,
            // which may be null.
            if (!IsReady) return StringTable.Resource10();
            // Caption wins over Picture, so replacing Picture after Caption is set does not change
            // Source or Serialized.
            if (!string.IsNullOrEmpty(Caption)) return Caption;
            return ImageLoader.ToText(image);
        }
    }
}
