/*
 * Two-state setting; Off is 0, so an unset Switch reads as Off.
 */
namespace App.Visitors
{
    public enum Switch
    {
        Off,
        On
    }
}
