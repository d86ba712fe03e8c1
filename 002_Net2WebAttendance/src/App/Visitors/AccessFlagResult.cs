using App.Resources;

namespace App.Visitors
{
    /// <summary>
    /// Public message type for an enabled/disabled flag with a label, reported under the ErrorType
    /// code.
    /// </summary>
    public class AccessFlagResult : MessageBase
    {
        /// <summary>
        /// Determines whether the flag is enabled
        /// </summary>
        public bool IsEnabled { get; }
        
        /// <summary>
        /// The label of the result
        /// </summary>
        public string Label { get; }

        /// <param name="isEnabled">Determines whether the flag is enabled</param>
        /// <param name="label">The label of the result</param>
        public AccessFlagResult(bool isEnabled, string label)
        {
            IsEnabled = isEnabled;
            Label = label;
        }
        
        public override int Code()
        {
            return ErrorType;
        }

        public override string Description()
        {
            // The description text changes depending on IsEnabled and always includes the label.
            return string.Format(StringTable.Resource588(), (IsEnabled) ? StringTable.Resource114() : StringTable.Resource113(), Label);
        }
    }
}
