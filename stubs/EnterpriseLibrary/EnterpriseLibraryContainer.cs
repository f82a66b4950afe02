// Stand-in for Enterprise Library, which can't be had; written from this project's callers.
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    /// <summary>
    /// Hands out the default database named in the "dataConfiguration" section, made once from
    /// its connection string.
    /// </summary>
    public sealed class EnterpriseLibraryContainer
    {
        private static readonly EnterpriseLibraryContainer _current = new EnterpriseLibraryContainer();
        private Database _defaultDatabase;

        public static EnterpriseLibraryContainer Current
        {
            get { return _current; }
        }

        public T GetInstance<T>()
        {
            lock (this)
            {
                if (_defaultDatabase == null)
                {
                    DatabaseSettings settings = (DatabaseSettings)ConfigurationManager.GetSection("dataConfiguration");
                    _defaultDatabase = new SqlDatabase(ConfigurationManager.ConnectionStrings[settings.DefaultDatabase].ConnectionString);
                }
                return (T)(object)_defaultDatabase;
            }
        }
    }
}
