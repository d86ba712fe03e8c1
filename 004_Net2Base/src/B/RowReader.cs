/*
 * Reads typed values out of DataSet query results, falling back to a default. The overloads that
 * take a column name look the column up and pass its index to the index-based ones. Those all call
 * IsNull first, which treats an out-of-range index and a database null alike, so only a present,
 * non-null value reaches Convert.
 */
using System;
using System.Data;

namespace B
{
    /// <summary>
    /// Reads the values of query results; a missing column or a database null gives the default.
    /// </summary>
    public static class RowReader
    {
        /// <summary>
        /// True when the query gave a table, and rows in it unless allowEmpty is set.
        /// </summary>
        public static bool A(DataSet data, bool allowEmpty)
        {
            // An empty table passes only when allowEmpty is true; a null DataSet, or one with no
            // tables, fails either way.
            return data != null && data.Tables.Count > 0 && (allowEmpty || data.Tables[0].Rows.Count > 0);
        }

        public static string A(DataRow row, string column, string defaultValue)
        {
            // An absent name gives the default here; IndexOf would have returned -1, which IsNull
            // also rejects.
            return row.Table.Columns.Contains(column) ? A(row, row.Table.Columns.IndexOf(column), defaultValue) : defaultValue;
        }

        public static int A(DataRow row, string column, int defaultValue)
        {
            return row.Table.Columns.Contains(column) ? A(row, row.Table.Columns.IndexOf(column), defaultValue) : defaultValue;
        }

        public static bool a(DataRow row, string column, bool defaultValue)
        {
            return row.Table.Columns.Contains(column) ? a(row, row.Table.Columns.IndexOf(column), defaultValue) : defaultValue;
        }

        public static int A(DataRow row, int index, int defaultValue)
        {
            return IsNull(row, index) ? defaultValue : Convert.ToInt32(row[index]);
        }

        public static string A(DataRow row, int index, string defaultValue)
        {
            return IsNull(row, index) ? defaultValue : Convert.ToString(row[index]);
        }

        public static bool a(DataRow row, int index, bool defaultValue)
        {
            return IsNull(row, index) ? defaultValue : Convert.ToBoolean(row[index]);
        }

        /// <summary>
        /// The text of the column, or null.
        /// </summary>
        public static string a(DataRow row, int index)
        {
            // The cast on null selects the string overload among the index-based ones.
            return A(row, index, (string)null);
        }

        public static DateTime? A(DataRow row, int index, DateTime defaultValue, bool toLocalTime)
        {
            // A null from the nullable overload is replaced by the default, so this result is
            // never null despite its type.
            return A(row, index, toLocalTime) ?? defaultValue;
        }

        public static DateTime? A(DataRow row, int index, bool toLocalTime)
        {
            if (IsNull(row, index))
            {
                return null;
            }
            DateTime value = Convert.ToDateTime(row[index]);
            // ToLocalTime treats a value whose Kind is Unspecified as UTC when it converts.
            return toLocalTime ? value.ToLocalTime() : value;
        }

        private static bool IsNull(DataRow row, int index)
        {
            return index < 0 || index >= row.Table.Columns.Count || row.IsNull(index);
        }
    }
}
