using System;
using System.Text;
using IsmsExplorer.Infrastructure.Helper;
using IsmsExplorer.Infrastructure.RepositoryFramework;
using IsmsExplorer.Model.AssetRegister;

namespace IsmsExplorer.Infrastructure.Repositories
{
    /// <summary>
    /// SQL Server repository for the Roles table, keyed by a single integer ID that the database
    /// generates on insert.
    /// </summary>
    internal class RoleRepository : SqlServerRepositoryBase<Role>, IRoleRepository
    {
        #region [ Construction ]

        /// <summary>
        /// Constructor for instantiating the repository with a unit of work
        /// </summary>
        /// <param name="unitOfWork">Unit of work reference</param>
        public RoleRepository(IUnitOfWork unitOfWork)
            : base(unitOfWork)
        {
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public RoleRepository()
            : this(null)
        {
        }

        #endregion

        #region [ Overrides ]
        #endregion

        #region [ IRoleRepository ]
       
        /// <summary>
        /// Looks up a role by exact name. Single quotes are doubled so that a name such as Owner's
        /// Deputy becomes Owner''s Deputy inside the N'...' literal.
        /// </summary>
        public Role FindBy(string name)
        {
            StringBuilder sql = new StringBuilder(GetBaseQuery());
            string safeName = name == null ? null : name.Replace("'", "''");
            return BuildEntityFromSql(sql.AppendFormat(" WHERE {0}=N'{1}'", RoleFactory.FieldNames.Name, safeName).Append(";").ToString());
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
            // The selected columns must match RoleFactory.FieldNames, because the factory reads
            // each row by these names.
            return string.Format("SELECT {0},{1} FROM [Roles]",
                                    RoleFactory.FieldNames.ID,
                                    RoleFactory.FieldNames.Name);
        }

        /// <summary>
        /// Get a base where clause for the repository.  This is a 
        /// single column where clause
        /// </summary>
        /// <returns>Base where clause ({0}={1} form)</returns>
        protected override string GetBaseWhereClause()
        {
            // There is no leading space; the callers supply one. {0} is replaced with the ID when
            // the clause is built.
            StringBuilder baseWhere = new StringBuilder("WHERE ");
            baseWhere.Append(RoleFactory.FieldNames.ID).Append("={0}");
            return baseWhere.ToString();
        }

        /// <summary>
        /// Implement this method for handling the persistence of a deleted item.
        /// </summary>
        /// <param name="item"><see cref="Role"/> instance to persist delete on</param>
        protected override void PersistDeletedItem(Role item)
        {
            string sql = string.Format("DELETE FROM [Roles] {0}",
                                        BuildBaseWhereClause(item.ID));
            Database.ExecuteNonQuery(Database.GetSqlStringCommand(sql));
        }

        /// <summary>
        /// Implement this method for handling the persistence of a new item.
        /// </summary>
        /// <param name="item"><see cref="Role"/> instance to persist</param>
        protected override void PersistNewItem(Role item)
        {
            StringBuilder sql = new StringBuilder(256);
            // ID is omitted so the database assigns it. SCOPE_IDENTITY in the same batch returns
            // that value.
            sql.AppendFormat("INSERT INTO [Roles]({0}) VALUES ({1}); SELECT SCOPE_IDENTITY();",
                                    RoleFactory.FieldNames.Name,
                                    DataHelper.GetSqlValue(item.Name));
            // The decimal from SCOPE_IDENTITY is converted to int, giving the item its database
            // key.
            item.ID = Convert.ToInt32(Database.ExecuteScalar(Database.GetSqlStringCommand(sql.ToString())));
        }

        /// <summary>
        /// Implement this method for handling the persistence of an updated item.
        /// </summary>
        /// <param name="item"><see cref="Role"/> instance to persist edits on</param>
        protected override void PersistUpdatedItem(Role item)
        {
            StringBuilder sql = new StringBuilder("UPDATE [Roles] SET ");
            sql.AppendFormat("{0}={1},", RoleFactory.FieldNames.Name, DataHelper.GetSqlValue(item.Name));
            // Removes the trailing comma left by the last SET entry.
            sql.Length -= ",".Length;
            sql.Append(" ").Append(BuildBaseWhereClause(item.ID));
            Database.ExecuteNonQuery(Database.GetSqlStringCommand(sql.ToString()));
        }
        #endregion
    }
}
