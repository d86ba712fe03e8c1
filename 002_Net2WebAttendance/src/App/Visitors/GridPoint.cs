using System;
using App.Resources;

namespace App.Visitors
{
    /// <summary>
    /// XY component
    /// </summary>
    public class GridPoint
    {
        /// <summary>
        /// Local delimiter
        /// </summary>
        private const string LocalDelimiter = @"|";

        /// <summary>
        /// X property
        /// </summary>
        private int _x;
        /// <summary>
        /// Y property
        /// </summary>
        private int _y;

        /// <summary>
        /// Gets or sets the X property
        /// </summary>
        public int PointX
        {
            get { return _x; }
            set { _x = value; }
        }

        /// <summary>
        /// Gets or sets the Y property
        /// </summary>
        public int PointY
        {
            get { return _y; }
            set { _y = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GridPoint"/> class
        /// </summary>
        /// <param name="x">X property</param>
        /// <param name="y">Y property</param>
        public GridPoint(int x, int y)
        {
            PointX = x;
            PointY = y;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GridPoint"/> class
        /// </summary>
        /// <param name="value">value string format X|Y or null</param>
        public GridPoint(string value)
        {
            try
            {
                // A null value leaves the point at 0,0, which ToString turns back into null, so
                // null round-trips.
                if (value == null) return;

                // Empty pieces are dropped, so "|5" or "5|" give one part and are rejected, while
                // "5||6" still parses as 5,6.
                var values = value.Split(new[] { StringTable.Delimiter() }, StringSplitOptions.RemoveEmptyEntries);
                // Throws only to reach the catch below, so every bad input ends in the same
                // formatted error.
                if (values.Length != 2) throw new Exception();

                PointX = int.Parse(values[0]);
                PointY = int.Parse(values[1]);
            }
            catch (Exception)
            {
                // Parse failures, overflow and wrong part counts all end here; the original
                // exception is not kept.
                throw new Exception(string.Format(StringTable.PointFormatError(), value));
            }
        }

        /// <summary>
        /// Override standard method for convert to string
        /// </summary>
        /// <returns>string of the XY Component</returns>
        public override string ToString()
        {
            // 0,0 serializes as null, so a point at the origin is stored the same as no point;
            // AreEqual treats null and 0,0 as equal to match.
            if (PointX == 0 && PointY == 0) { return null; }
            // For example, X 3 and Y 7 would give "3|7" if PairFormat places its three arguments
            // in order.
            return string.Format(StringTable.PairFormat(), PointX, StringTable.Delimiter(), PointY);
        }

        /// <summary>
        /// Determines whether two specified points are equal.
        /// </summary>
        /// <param name="coord1">Coordinate 1</param>
        /// <param name="coord2">Coordinate 2</param>
        /// <returns>true if coord1 and coord2 are equal; otherwise, false.</returns>
        public static bool AreEqual(GridPoint coord1, GridPoint coord2)
        {
            // handle situation both coordinate are null
            if (coord1 == null & coord2 == null) { return true; }

            // handle situation one of coordinate are null
            if (coord1 == null & coord2 != null || coord1 != null & coord2 == null)
            {
                // if coordinate1 is null and coordinate2 is 0,0 
                if (coord1 == null && (coord2.PointX == 0 && coord2.PointY == 0)) { return true; }

                // if coordinate2 is null and coordinate1 is 0,0
                if (coord2 == null && (coord1.PointX == 0 && coord1.PointY == 0)) { return true; }

                // is not match another situation
                return false;
            }

            // both are not null so compare coordinates
            return (coord1.PointX == coord2.PointX) && (coord1.PointY == coord2.PointY);
        }
    }
}
