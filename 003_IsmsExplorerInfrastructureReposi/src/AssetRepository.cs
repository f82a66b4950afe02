/*
 * Reads and writes Asset rows in the [Assets] table by building SQL text and running it through
 * the base repository's Database. Each lookup starts from the column list in GetBaseQuery and
 * appends a WHERE clause. The base class turns the rows into entities, and the child callbacks
 * registered in InitialiseChildCallbacks replace the project, owner, location and category IDs
 * with objects fetched from their own repositories. An asset built through the BuildEntityFromSql
 * override also gets its threats loaded. Inserts read back the new key with SCOPE_IDENTITY, and
 * updates and deletes find the row through the ID-based WHERE clause.
 */
using System;
using System.Collections.Generic;
using System.Text;
using IsmsExplorer.Infrastructure.DomainBase;
using IsmsExplorer.Infrastructure.Helper;
using IsmsExplorer.Infrastructure.RepositoryFramework;
using IsmsExplorer.Model.AssetRegister;
using IsmsExplorer.Model.Projects;
using IsmsExplorer.Model.RiskRegister;

namespace IsmsExplorer.Infrastructure.Repositories
{
    class AssetRepository : SqlServerRepositoryBase<Asset>, IAssetRepository
    {
        public AssetRepository(IUnitOfWork unitOfWork)
            : base(unitOfWork)
        {
        }

        /// <summary>
        /// The parameterless constructor passes a null unit of work to the constructor above.
        /// </summary>
        public AssetRepository() : this(null)
        {
        }

        #region Implementation of IAssetRepository

        /// <summary>
        /// Both conditions use the alias A that GetBaseQuery gives the [Assets] table. The result
        /// passes through the BuildEntityFromSql override below, so a matching asset comes back
        /// with its threats attached.
        /// </summary>
        public Asset FindBy(string name, Project project)
        {
            var sql = new StringBuilder(GetBaseQuery());
            return BuildEntityFromSql(sql.ToString() + " WHERE A." +
                AssetFactory.FieldNames.Name + "=" + name.GetSqlValue() + 
                " AND A." + AssetFactory.FieldNames.ProjectID + "=" + project.ID.GetSqlValue() + ";");
        }

        /// <summary>
        /// Returns every asset whose ProjectID equals the given project's ID, built by the base
        /// class's BuildEntitiesFromSql.
        /// </summary>
        public IList<Asset> FindBy(Project project)
        {
            var sql = new StringBuilder(GetBaseQuery());
            return BuildEntitiesFromSql(sql.ToString() + " WHERE A." +
                                        AssetFactory.FieldNames.ProjectID + "=" + project.ID.GetSqlValue() + ";");
        }

        #endregion

        #region Overrides of SqlServerRepositoryBase<Asset>

        /// <summary>
        /// Each key is a column name from the base query. Each callback receives the asset being
        /// built and the raw value of that column, which it resolves into a full object.
        /// </summary>
        protected override void InitialiseChildCallbacks()
        {
            this.ChildCallbacks.Add(AssetFactory.FieldNames.ProjectID, this.AppendProject);
            this.ChildCallbacks.Add(AssetFactory.FieldNames.OwnerRoleID, this.AppendOwner);
            this.ChildCallbacks.Add(AssetFactory.FieldNames.LocationID, this.AppendLocation);
            this.ChildCallbacks.Add(AssetFactory.FieldNames.CategoryID, this.AppendCategory);
        }

        /// <summary>
        /// Each Append method gets the matching repository from RepositoryFactory and passes the
        /// raw column value straight to FindBy as the key.
        /// </summary>
        private void AppendProject(Asset asset, object projectID)
        {
            var repo = RepositoryFactory.GetRepository<IProjectRepository, Project>();
            asset.Project = repo.FindBy(projectID);
        }

        private void AppendOwner(Asset asset, object ownerRoleID)
        {
            var repo = RepositoryFactory.GetRepository<IRoleRepository, Role>();
            asset.Owner = repo.FindBy(ownerRoleID);
        }
        private void AppendLocation(Asset asset, object locationID)
        {
            var repo = RepositoryFactory.GetRepository<ILocationRepository, Location>();
            asset.Location = repo.FindBy(locationID);
        }
        private void AppendCategory(Asset asset, object assetCategoryID)
        {
            var repo = RepositoryFactory.GetRepository<IAssetCategoryRepository, AssetCategory>();
            asset.Category = repo.FindBy(assetCategoryID);
        }

        /// <summary>
        /// A null from the base build, which occurs when no row matches, is returned at once and
        /// the threat repository is not touched. Otherwise the threats are queried by asset and
        /// added one at a time through AddThreat.
        /// </summary>
        protected override Asset BuildEntityFromSql(string sql)
        {
            Asset entity = base.BuildEntityFromSql(sql);
        
            if (entity != null)
            {
                var threatRepo = RepositoryFactory.GetRepository<IThreatRepository, Threat>();

                IList<Threat> threats = threatRepo.FindBy(entity);

                foreach (Threat threat in threats)
                {
                    entity.AddThreat(threat);
                }
            }

            return entity;
        }

        /// <summary>
        /// The alias A is needed because both FindBy overloads qualify their conditions as
        /// A.column.
        /// </summary>
        protected override string GetBaseQuery()
        {
            return string.Format("SELECT {0},{1},{2},{3},{4},{5},{6} FROM [Assets] A",
                                 AssetFactory.FieldNames.ID,
                                 AssetFactory.FieldNames.Name,
                                 AssetFactory.FieldNames.CategoryID,
                                 AssetFactory.FieldNames.LocationID,
                                 AssetFactory.FieldNames.OwnerRoleID,
                                 AssetFactory.FieldNames.ProjectID,
                                 AssetFactory.FieldNames.ValueCIA);
        }

        /// <summary>
        /// Produces " WHERE ID={0}". The leading space lets it follow the table name directly, and
        /// the {0} placeholder takes the ID passed to BuildBaseWhereClause.
        /// </summary>
        protected override string GetBaseWhereClause()
        {
            var whereClause = new StringBuilder(" WHERE ").Append(AssetFactory.FieldNames.ID).Append("={0}");
            return whereClause.ToString();
        }

        protected override void PersistDeletedItem(Asset item)
        {
            string deleteStmt = String.Format("DELETE FROM [Assets] {0}", BuildBaseWhereClause(item.ID));
            Database.ExecuteNonQuery(Database.GetSqlStringCommand(deleteStmt));
        }

        /// <summary>
        /// ID is left out of the column list because the database assigns it. Category, Location,
        /// Owner and Project must all be non-null, because their IDs are read directly.
        /// </summary>
        protected override void PersistNewItem(Asset item)
        {
            var bld = new StringBuilder(256);
            bld.AppendFormat("INSERT INTO [Assets]({0},{1},{2},{3},{4},{5})",
                             AssetFactory.FieldNames.Name,
                             AssetFactory.FieldNames.CategoryID,
                             AssetFactory.FieldNames.LocationID,
                             AssetFactory.FieldNames.OwnerRoleID,
                             AssetFactory.FieldNames.ProjectID,
                             AssetFactory.FieldNames.ValueCIA)
                .AppendFormat(" VALUES ({0},{1},{2},{3},{4},{5}); SELECT SCOPE_IDENTITY();", item.Name.GetSqlValue(), item.Category.ID.GetSqlValue(),
                              item.Location.ID.GetSqlValue(), item.Owner.ID.GetSqlValue(), item.Project.ID.GetSqlValue(), item.ValueCIA.GetSqlValue());

            // The batch runs the INSERT and then SELECT SCOPE_IDENTITY, so ExecuteScalar returns
            // the key generated by this insert. That key is converted to int and stored on the
            // item.
            item.ID = Convert.ToInt32(Database.ExecuteScalar(Database.GetSqlStringCommand(bld.ToString())));
        }

        /// <summary>
        /// Like the insert, this reads the IDs of Category, Location, Owner and Project directly,
        /// so none of them may be null.
        /// </summary>
        protected override void PersistUpdatedItem(Asset item)
        {
            var bld = new StringBuilder("UPDATE [Assets] SET ");

            bld.AppendFormat("{0}={1},", AssetFactory.FieldNames.Name, item.Name.GetSqlValue());
            bld.AppendFormat("{0}={1},", AssetFactory.FieldNames.CategoryID, item.Category.ID.GetSqlValue());
            bld.AppendFormat("{0}={1},", AssetFactory.FieldNames.LocationID, item.Location.ID.GetSqlValue());
            bld.AppendFormat("{0}={1},", AssetFactory.FieldNames.OwnerRoleID, item.Owner.ID.GetSqlValue());
            bld.AppendFormat("{0}={1},", AssetFactory.FieldNames.ProjectID, item.Project.ID.GetSqlValue());
            bld.AppendFormat("{0}={1},", AssetFactory.FieldNames.ValueCIA, item.ValueCIA.GetSqlValue());

            // Every assignment ends with a comma, so the last one is removed here. The text then
            // reads "...ValueCIA=v" followed by the WHERE clause, for example " WHERE ID=7".
            bld.Length -= ",".Length;
            bld.Append(" ").Append(BuildBaseWhereClause(item.ID));

            Database.ExecuteNonQuery(Database.GetSqlStringCommand(bld.ToString()));
        }
        #endregion
    }
}
