using App.Resources;

namespace App.Visitors
{
    /// <summary>
    /// Label and count component
    /// </summary>
    public class ScoreEntry
    {
        /// <summary>
        /// Compound delimiter
        /// </summary>
        private const char CompoundDelimiter = '|';

        /// <summary>
        /// Count field
        /// </summary>
        private int _count;

        /// <summary>
        /// IsValid field
        /// </summary>
        private bool _isValid;

        /// <summary>
        /// Key field
        /// </summary>
        private readonly string _key;

        /// <summary>
        /// IsVisible field
        /// </summary>
        private bool _isVisible;

        /// <summary>
        /// IsLocked field
        /// </summary>
        private bool _isLocked;

        /// <summary>
        /// Label field
        /// </summary>
        private string _label = StringTable.Resource10();

        /// <summary>
        /// Gets the label
        /// </summary>
        public string Label
        {
            get { return _label; }
            private set { _label = value; }
        }

        /// <summary>
        /// Gets the count
        /// </summary>
        public int Count
        {
            get { return _count; }
            private set { _count = value; }
        }

        /// <summary>
        /// Gets whether label and count were set
        /// </summary>
        public bool IsValid
        {
            get { return _isValid; }
            private set { _isValid = value; }
        }

        /// <summary>
        /// Gets the key
        /// </summary>
        public string Key
        {
            get { return _key; }
        }

        /// <summary>
        /// Gets or sets IsVisible field
        /// </summary>
        public bool IsVisible
        {
            get { return _isVisible; }
            set { _isVisible = value; }
        }

        /// <summary>
        /// Gets or sets IsLocked field
        /// </summary>
        public bool IsLocked
        {
            get { return _isLocked; }
            set { _isLocked = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScoreEntry"/> class
        /// </summary>
        /// <param name="key">key of the entry</param>
        /// <param name="value">value string format Label|Count</param>
        public ScoreEntry(string key, string value)
        {
            _key = key;
            // Splits on every '|', so a label holding '|' gives more than two parts and the entry
            // stays invalid.
            var values = value.Split(CompoundDelimiter);
            // Any other part count or an unparsable count leaves the default label, count 0 and
            // IsValid false, with no exception.
            if (values.Length == 2)
            {
                // Both parts are trimmed, so "Late | 3" gives label "Late" and count 3.
                var label = values[0].Trim();
                int count;
                if (int.TryParse(values[1].Trim(), out count))
                {
                    // Assign may still reject the pair, e.g. a count of 0 or -2, or a blank label.
                    Assign(label, count);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScoreEntry"/> class
        /// </summary>
        /// <param name="key">key of the entry</param>
        /// <param name="label">label</param>
        /// <param name="count">count</param>
        public ScoreEntry(string key, string label, int count)
        {
            _key = key;
            // Rejected values are dropped silently; callers must check IsValid rather than expect
            // an exception.
            Assign(label, count);
        }

        /// <summary>
        /// Gets this object in the string format
        /// </summary>
        public string Serialized
        {
            // An invalid entry still serializes, using the default label and count 0.
            get { return string.Format(StringTable.PairFormat(), Label, CompoundDelimiter, Count); }
        }

        /// <summary>
        /// Override the default ToString method
        /// </summary>
        /// <returns>string that represent this object</returns>
        public override string ToString()
        {
            return string.Format(StringTable.EntryFormat(), Label, Count, Key);
        }

        /// <summary>
        /// Sets label and count when both are usable
        /// </summary>
        /// <param name="label">label</param>
        /// <param name="count">count</param>
        private void Assign(string label, int count)
        {
            // Both conditions must hold; otherwise none of the three values is changed, so a
            // partly set entry cannot occur.
            if (!string.IsNullOrEmpty(label) && count > 0)
            {
                Label = label;
                Count = count;
                IsValid = true;
            }
        }
    }
}
