/*
 * Provides the shared SQL Server plumbing for repositories. A subclass supplies the base SELECT, a
 * WHERE-by-ID template, child-data callbacks and the three Persist methods; this class runs the
 * queries and turns each result row into an entity. The constructor resolves the Enterprise
 * Library Database and the entity factory for T, then calls the subclass's setup hooks. Each row
 * goes through the entity factory and then through every registered callback, which receives the
 * value of its key column or null.
 */
using System.Collections.Generic;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data;
using IsmsExplorer.Infrastructure.RepositoryFramework;
using System.Data;
using System.Data.Common;
using IsmsExplorer.Infrastructure.EntityFactoryFramework;
using IsmsExplorer.Infrastructure.DomainBase;
using IsmsExplorer.Infrastructure.Helper;

namespace IsmsExplorer.Infrastructure.Repositories
{
    public abstract class SqlServerRepositoryBase<T> : RepositoryBase<T> where T : EntityBase
    {
        #region Fields...

        Database _db;
        IEntityFactory<T> _entityFactory;
        /// <summary>
        /// Maps a column name to the callback that loads child data from that column's value;
        /// subclasses fill it in InitialiseChildCallbacks.
        /// </summary>
        Dictionary<string, GetChildDataCallback> _childCallbacks;
        protected string _baseQuery;
        /// <summary>
        /// Holds the WHERE template with one {0} placeholder, cached at construction and filled by
        /// BuildBaseWhereClause.
        /// </summary>
        protected string _baseWhereClause;

        #endregion

        #region ChildCallbacks...

        protected abstract void InitialiseChildCallbacks();

        #endregion

        #region Query/WHERE clause factory methods...
        
        protected abstract string GetBaseQuery();
        protected abstract string GetBaseWhereClause();

        #endregion

        #region PersistenceMethods...

        protected abstract override void PersistDeletedItem(T item);
        protected abstract override void PersistNewItem(T item);
        protected abstract override void PersistUpdatedItem(T item);

        #endregion

        #region Delegates...

        /// <summary>
        /// Called once per built entity with that entity and the value of the callback's key
        /// column, which is null when the column is absent or NULL.
        /// </summary>
        public delegate void GetChildDataCallback(T rootEntity, object childPKValue);

        #endregion

        #region Constructors...

        public SqlServerRepositoryBase() : this(null) { }

        /// <summary>
        /// The order matters: the dictionary must exist before InitialiseChildCallbacks can fill
        /// it. Because these virtual hooks run from the base constructor, overrides execute before
        /// the subclass constructor body and must not depend on fields that body sets.
        /// </summary>
        public SqlServerRepositoryBase(IUnitOfWork unitOfWork)
            : base(unitOfWork)
        {
            _db = InitialiseDatabase();
            _entityFactory = EntityFactoryBuilder<T>.BuildFactory<T>();
            _childCallbacks = new Dictionary<string, GetChildDataCallback>();

            InitialiseChildCallbacks();

            _baseQuery = GetBaseQuery();
            _baseWhereClause = GetBaseWhereClause();
        }

        /// <summary>
        /// Resolves the default Database from the Enterprise Library container; a subclass can
        /// override this to return a different one.
        /// </summary>
        protected virtual Database InitialiseDatabase()
        {
            return EnterpriseLibraryContainer.Current.GetInstance<Database>();
        }

        #endregion

        #region Properties...

        protected Database Database
        {
            get
            {
                return _db;
            }
        }

        protected Dictionary<string, GetChildDataCallback> ChildCallbacks
        {
            get
            {
                return _childCallbacks;
            }
        }

        #endregion

        #region Methods...

        public override IList<T> FindAll()
        {
            StringBuilder strSql = new StringBuilder(GetBaseQuery());
            strSql.Append(";");

            return BuildEntitiesFromSql(strSql.ToString());
        }

        /// <summary>
        /// Appends the filled WHERE template to the base query and returns the first matching
        /// entity, or null when no row matches.
        /// </summary>
        public override T FindBy(object id)
        {
            StringBuilder strSql = new StringBuilder(GetBaseQuery());
            strSql.Append(" ").Append(BuildBaseWhereClause(id)).Append(";");

            return BuildEntityFromSql(strSql.ToString());
        }

        /// <summary>
        /// With the template " WHERE ID={0}" and id 7, this yields " WHERE ID=" followed by the
        /// text GetSqlValue returns for 7.
        /// </summary>
        protected virtual string BuildBaseWhereClause(object id)
        {
            return string.Format(_baseWhereClause, DataHelper.GetSqlValue(id));
        }

        /// <summary>
        /// The caller owns the returned reader and must dispose it, as the two Build methods below
        /// do with using.
        /// </summary>
        protected IDataReader ExecuteReader(string sql)
        {
            DbCommand cmd = _db.GetSqlStringCommand(sql);
            return _db.ExecuteReader(cmd);
        }

        /// <summary>
        /// Builds T from the current row, then hands each registered key column's value to that
        /// column's callback. The value is null when the column is missing from the result or holds
        /// NULL.
        /// </summary>
        protected virtual T BuildEntityFromReader(IDataReader reader)
        {
            T item = _entityFactory.BuildEntity(reader);

            if (_childCallbacks != null && _childCallbacks.Count > 0)
            {
                object childPKValue = null;
                // The schema is read once per row so each key can be checked for presence before
                // GetOrdinal, which throws for an unknown column name.
                DataTable schema = reader.GetSchemaTable();

                foreach (string pkName in _childCallbacks.Keys)
                {
                    if (DataHelper.ReaderContainsColumnName(schema, pkName))
                    {
                        if (!(reader.IsDBNull(reader.GetOrdinal(pkName))))
                            childPKValue = reader[pkName];
                        else
                            childPKValue = null;
                    }
                    else childPKValue = null;

                    _childCallbacks[pkName](item, childPKValue);
                }
            }

            return item;
        }

        /// <summary>
        /// Reads only the first row and ignores any further rows. An empty result returns
        /// default(T), which is null because T is a class.
        /// </summary>
        protected virtual T BuildEntityFromSql(string sql)
        {
            T entity = default(T);

            using (IDataReader reader = ExecuteReader(sql))
            {
                if (reader.Read())
                    entity = BuildEntityFromReader(reader);
            }

            return entity;
        }

        /// <summary>
        /// Builds one entity per row in result order; an empty result gives an empty list.
        /// </summary>
        protected virtual IList<T> BuildEntitiesFromSql(string sql)
        {
            List<T> list = new List<T>();

            using (IDataReader reader = ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    list.Add(BuildEntityFromReader(reader));
                }
            }

            return list;
        }

        #endregion
    }
}
