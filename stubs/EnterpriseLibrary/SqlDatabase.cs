// Stand-in for Enterprise Library Data, which can't be had; written from this project's callers.
using System.Data;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Microsoft.Practices.EnterpriseLibrary.Data.Sql
{
    /// <summary>
    /// Runs the repositories' SQL Server text on SQLite, rewriting only what SQLite can't take:
    /// SCOPE_IDENTITY(), SELECT TOP n and the N'...' prefix. One connection serves every command,
    /// so a reader opened while another is still open sees the same database.
    /// </summary>
    public class SqlDatabase : Database
    {
        private static readonly Regex _top = new Regex(@"\bSELECT\s+TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
        private readonly SqliteConnection _connection;

        public SqlDatabase(string connectionString)
        {
            _connection = new SqliteConnection(connectionString);
        }

        public override DbCommand GetSqlStringCommand(string query)
        {
            string sql = DropUnicodePrefix(query).Replace("SCOPE_IDENTITY()", "last_insert_rowid()");
            Match top = _top.Match(sql);
            if (top.Success)
                sql = _top.Replace(sql, "SELECT ", 1).TrimEnd().TrimEnd(';') + " LIMIT " + top.Groups[1].Value + ";";
            return new SqliteCommand(sql);
        }

        public override IDataReader ExecuteReader(DbCommand command)
        {
            command.Connection = OpenConnection();
            return command.ExecuteReader();
        }

        public override int ExecuteNonQuery(DbCommand command)
        {
            command.Connection = OpenConnection();
            return command.ExecuteNonQuery();
        }

        public override object ExecuteScalar(DbCommand command)
        {
            command.Connection = OpenConnection();
            return command.ExecuteScalar();
        }

        private SqliteConnection OpenConnection()
        {
            if (_connection.State != ConnectionState.Open)
            {
                _connection.Open();
                using (SqliteCommand pragma = new SqliteCommand("PRAGMA foreign_keys = ON;", _connection))
                    pragma.ExecuteNonQuery();
            }
            return _connection;
        }

        /// <summary>
        /// Drops an N that stands directly before an opening quote, outside string literals.
        /// </summary>
        private static string DropUnicodePrefix(string sql)
        {
            StringBuilder result = new StringBuilder(sql.Length);
            bool inLiteral = false;
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'')
                    inLiteral = !inLiteral;
                else if (!inLiteral && (c == 'N' || c == 'n') && i + 1 < sql.Length && sql[i + 1] == '\''
                         && (i == 0 || !(char.IsLetterOrDigit(sql[i - 1]) || sql[i - 1] == '_')))
                    continue;
                result.Append(c);
            }
            return result.ToString();
        }
    }
}
