using System;
using System.Globalization;

namespace B
{
    public static class Bp
    {
        /// <summary>
        /// Today at the time of day given as "HH:mm:ss" (or "HH:mm").
        /// </summary>
        public static DateTime C(string time)
        {
            return DateTime.Today.Add(TimeSpan.Parse(time, CultureInfo.InvariantCulture));
        }
    }
}
