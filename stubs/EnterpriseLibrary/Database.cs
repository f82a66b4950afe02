// Stand-in for Enterprise Library Data, which can't be had; written from this project's callers.
using System.Data;
using System.Data.Common;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>
    /// Runs SQL text commands on one database. A command is bound to the connection when it runs.
    /// </summary>
    public abstract class Database
    {
        public abstract DbCommand GetSqlStringCommand(string query);

        /// <summary>
        /// The caller owns the reader and disposes it.
        /// </summary>
        public abstract IDataReader ExecuteReader(DbCommand command);

        public abstract int ExecuteNonQuery(DbCommand command);

        public abstract object ExecuteScalar(DbCommand command);

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }
}
