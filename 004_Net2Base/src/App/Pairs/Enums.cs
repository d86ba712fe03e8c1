/*
 * Data formats, mostly paired with Alt variants, plus a two-state on/off toggle.
 */
namespace App.Pairs
{
    public enum DataFormat
    {
        Default = 0,
        DefaultAlt = 1,
        Second = 2,
        SecondAlt = 3,
        Third = 4,
        ThirdAlt = 5,
        /// <summary>
        /// Fourth alone has no Alt counterpart.
        /// </summary>
        Fourth = 6
    }

    public enum ToggleState
    {
        Disabled = 0,
        Enabled = 1
    }
}
