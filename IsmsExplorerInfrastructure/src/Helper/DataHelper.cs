using System;
using System.Data;
using System.Globalization;

namespace IsmsExplorer.Infrastructure.Helper
{
    /// <summary>
    /// Turns values into SQL literals and reads column values, with DBNull handled.
    /// </summary>
    public static class DataHelper
    {
        /// <summary>
        /// The literal for the value's runtime type: strings quoted with quotes doubled, NULL for
        /// null, 1/0 for bool, Guids as lowercase text, dates as 'yyyy-MM-dd HH:mm:ss.fff'.
        /// </summary>
        public static string GetSqlValue(this object value)
        {
            if (value == null || value is DBNull)
                return "NULL";
            if (value is string)
                return "'" + ((string)value).Replace("'", "''") + "'";
            if (value is bool)
                return (bool)value ? "1" : "0";
            if (value is Guid)
                return "'" + ((Guid)value).ToString("d") + "'";
            if (value is DateTime)
                return ((DateTime)value).ToString("\\'yyyy-MM-dd HH:mm:ss.fff\\'", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static int GetInteger(this object value)
        {
            return value == null || value is DBNull ? 0 : Convert.ToInt32(value);
        }

        /// <summary>
        /// Null for DBNull, where ToString() would give an empty string.
        /// </summary>
        public static string GetString(this object value)
        {
            return value == null || value is DBNull ? null : value.ToString();
        }

        public static Guid GetGuid(this object value)
        {
            if (value == null || value is DBNull)
                return Guid.Empty;
            return value is Guid ? (Guid)value : new Guid(value.ToString());
        }

        public static bool GetBoolean(this object value)
        {
            return value != null && !(value is DBNull) && Convert.ToBoolean(value);
        }

        public static bool ReaderContainsColumnName(DataTable schema, string columnName)
        {
            foreach (DataRow row in schema.Rows)
            {
                if (string.Equals(row["ColumnName"] as string, columnName, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
    }
}
