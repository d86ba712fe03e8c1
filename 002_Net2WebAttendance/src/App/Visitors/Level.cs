/*
 * Three ordered levels whose default underlying values run from Low as 0 to High as 2.
 */
namespace App.Visitors
{
    public enum Level
    {
        Low,
        Medium,
        High
    }
}
