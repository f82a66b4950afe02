using System;
using System.Text;
using IsmsExplorer.Infrastructure.Helper;
using IsmsExplorer.Infrastructure.RepositoryFramework;
using IsmsExplorer.Model.AssetRegister;

namespace IsmsExplorer.Infrastructure.Repositories
{
    /// <summary>
    /// SQL Server repository for the AssetCategories table, keyed by a single integer ID that the
    /// database generates on insert.
    /// </summary>
    internal class AssetCategoryRepository : SqlServerRepositoryBase<AssetCategory>, IAssetCategoryRepository
    {
        #region [ Construction ]

        /// <summary>
        /// Constructor for instantiating the repository with a unit of work
        /// </summary>
        /// <param name="unitOfWork">Unit of work reference</param>
        public AssetCategoryRepository(IUnitOfWork unitOfWork)
            : base(unitOfWork)
        {
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public AssetCategoryRepository()
            : this(null)
        {
        }

        #endregion

        #region [ Overrides ]
        #endregion

        #region [ IAssetCategoryRepository ]

        /// <summary>
        /// Looks up a category by exact name. Single quotes are doubled so that a name such as
        /// Staff's Kit becomes Staff''s Kit and stays inside the N'...' literal.
        /// </summary>
        public AssetCategory FindBy(string name)
        {
            StringBuilder sql = new StringBuilder(GetBaseQuery());
            string safeName = name == null ? null : name.Replace("'", "''");
            return BuildEntityFromSql(sql.AppendFormat(" WHERE {0}=N'{1}'", AssetCategoryFactory.FieldNames.Name, safeName).Append(";").ToString());
        }
        #endregion

        #region [ SqlServerRepositoryBase ]

        /// <summary>
        /// Initialise method for setting up child/dependant callbacks.  Base class implementation
        /// does not require this and is provided for convenience
        /// </summary>
        protected override void InitialiseChildCallbacks()
        {

        }

        /// <summary>
        /// Get the base sql command which should be further qualified utilising the other 
        /// helper methods
        /// </summary>
        /// <returns>Base sql command string</returns>
        protected override string GetBaseQuery()
        {
            // The selected columns must stay in step with AssetCategoryFactory.FieldNames, because
            // the factory reads each row by these names.
            return string.Format("SELECT {0},{1} FROM [AssetCategories]",
                                    AssetCategoryFactory.FieldNames.ID,
                                    AssetCategoryFactory.FieldNames.Name);
        }

        /// <summary>
        /// Get a base where clause for the repository.  This is a 
        /// single column where clause
        /// </summary>
        /// <returns>Base where clause ({0}={1} form)</returns>
        protected override string GetBaseWhereClause()
        {
            // There is no leading space here; the DELETE and UPDATE statements put a space before
            // the clause. {0} is replaced with the ID when the clause is built.
            StringBuilder baseWhere = new StringBuilder("WHERE ");
            baseWhere.Append(AssetCategoryFactory.FieldNames.ID).Append("={0}");
            return baseWhere.ToString();
        }

        /// <summary>
        /// Implement this method for handling the persistence of a deleted item.
        /// </summary>
        /// <param name="item"><see cref="AssetCategory"/> instance to persist delete on</param>
        protected override void PersistDeletedItem(AssetCategory item)
        {
            string sql = string.Format("DELETE FROM [AssetCategories] {0}",
                                        BuildBaseWhereClause(item.ID));
            Database.ExecuteNonQuery(Database.GetSqlStringCommand(sql));
        }

        /// <summary>
        /// Implement this method for handling the persistence of a new item.
        /// </summary>
        /// <param name="item"><see cref="AssetCategory"/> instance to persist</param>
        protected override void PersistNewItem(AssetCategory item)
        {
            StringBuilder sql = new StringBuilder(256);
            // ID is left out of the insert so the database assigns it. SCOPE_IDENTITY in the same
            // batch returns that new value.
            sql.AppendFormat("INSERT INTO [AssetCategories]({0}) VALUES ({1}); SELECT SCOPE_IDENTITY();",
                                    AssetCategoryFactory.FieldNames.Name,
                                    DataHelper.GetSqlValue(item.Name));
            // SCOPE_IDENTITY comes back as a decimal, so it is converted to int before being
            // stored. From here on the item carries its database key.
            item.ID = Convert.ToInt32(Database.ExecuteScalar(Database.GetSqlStringCommand(sql.ToString())));
        }

        /// <summary>
        /// Implement this method for handling the persistence of an updated item.
        /// </summary>
        /// <param name="item"><see cref="AssetCategory"/> instance to persist edits on</param>
        protected override void PersistUpdatedItem(AssetCategory item)
        {
            StringBuilder sql = new StringBuilder("UPDATE [AssetCategories] SET ");
            // Every SET entry ends in a comma so that more columns can be added with the same
            // pattern.
            sql.AppendFormat("{0}={1},", AssetCategoryFactory.FieldNames.Name, DataHelper.GetSqlValue(item.Name));
            // Removes the trailing comma left by the last SET entry.
            sql.Length -= ",".Length;
            sql.Append(" ").Append(BuildBaseWhereClause(item.ID));
            Database.ExecuteNonQuery(Database.GetSqlStringCommand(sql.ToString()));
        }
        #endregion
    }
}
