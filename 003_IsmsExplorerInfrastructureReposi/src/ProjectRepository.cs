/*
 * Reads and writes Project rows in [Projects], each of which can carry a scope document ID and a
 * Soa document ID. Lookups use GetBaseQuery with alias P. As a row becomes a Project, the two
 * registered callbacks replace those IDs with IsmsDocumentLink objects, fetched by a key made of
 * the project ID and the document GUID. Inserts read back the identity key. Inserts and updates
 * write DataHelper.GetSqlValue of null for a missing document reference.
 */
using System;
using System.Diagnostics;
using System.Text;
using IsmsExplorer.Infrastructure.DomainBase;
using IsmsExplorer.Infrastructure.Helper;
using IsmsExplorer.Infrastructure.RepositoryFramework;
using IsmsExplorer.Model.Documents;
using IsmsExplorer.Model.Projects;

namespace IsmsExplorer.Infrastructure.Repositories
{
    class ProjectRepository : SqlServerRepositoryBase<Project>, IProjectRepository
    {
        public ProjectRepository(IUnitOfWork unitOfWork)
            : base(unitOfWork)
        {
        }

        public ProjectRepository() : this(null)
        {
        }

        /// <summary>
        /// The name is matched as a Unicode literal. A null name becomes empty, and each single
        /// quote is doubled, so it's becomes N'it''s'.
        /// </summary>
        public Project FindBy(string name)
        {
            var sql = new StringBuilder(GetBaseQuery());
            return BuildEntityFromSql(sql.ToString() + " WHERE P." +
                ProjectFactory.FieldNames.Name + "=N'" + (name ?? string.Empty).Replace("'", "''") + "'" + ";");
        }

        #region Overrides of SqlServerRepositoryBase<Project>

        protected override void InitialiseChildCallbacks()
        {
            // The keys are the two document ID columns. Each callback receives the project being
            // built and that column's raw value.
            this.ChildCallbacks.Add(ProjectFactory.FieldNames.ScopeDocumentID, AppendScopeDocument);
            this.ChildCallbacks.Add(ProjectFactory.FieldNames.SoaDocumentID, AppendSoaDocument);
        }

        protected override string GetBaseQuery()
        {
            return string.Format("SELECT {0},{1},{2},{3},{4} FROM [Projects] P", ProjectFactory.FieldNames.ID,
                                 ProjectFactory.FieldNames.Name,
                                 ProjectFactory.FieldNames.StartDate,
                                 ProjectFactory.FieldNames.ScopeDocumentID,
                                 ProjectFactory.FieldNames.SoaDocumentID);
        }

        /// <summary>
        /// This clause has no leading space. The delete statement supplies the space in its format
        /// string, and the update appends " " before it.
        /// </summary>
        protected override string GetBaseWhereClause()
        {
            var whereClause = new StringBuilder("WHERE ").Append(ProjectFactory.FieldNames.ID).Append("={0}");
            return whereClause.ToString();
        }

        protected override void PersistDeletedItem(Project item)
        {
            string deleteStmt = String.Format("DELETE FROM [Projects] {0}", BuildBaseWhereClause(item.ID));
            Database.ExecuteNonQuery(Database.GetSqlStringCommand(deleteStmt));
        }

        protected override void PersistNewItem(Project item)
        {
            // In debug builds, these asserts check that any attached document already has a
            // non-empty DocumentID, since that ID is what gets stored.
            Debug.Assert(item.ScopeDocument == null || (item.ScopeDocument != null && item.ScopeDocument.DocumentID != Guid.Empty));
            Debug.Assert(item.SoaDocument == null || (item.SoaDocument != null && item.SoaDocument.DocumentID != Guid.Empty));

            var sql = new StringBuilder();
            // Placeholders {0}-{3} are the columns and {4}-{7} their values, in the same order.
            // SCOPE_IDENTITY returns the generated key, which becomes item.ID.
            sql.AppendFormat("INSERT INTO [Projects]({0},{1},{2},{3}) VALUES ({4},{5},{6},{7}); SELECT SCOPE_IDENTITY();",
                             ProjectFactory.FieldNames.Name,
                             ProjectFactory.FieldNames.StartDate,
                             ProjectFactory.FieldNames.ScopeDocumentID,
                             ProjectFactory.FieldNames.SoaDocumentID,
                             item.Name.GetSqlValue(), item.StartDate.GetSqlValue(), (item.ScopeDocument != null ? item.ScopeDocument.DocumentID.GetSqlValue() : DataHelper.GetSqlValue((object)null)), (item.SoaDocument != null ? item.SoaDocument.DocumentID.GetSqlValue() : DataHelper.GetSqlValue((object)null)));

            item.ID = Convert.ToInt32(Database.ExecuteScalar(Database.GetSqlStringCommand(sql.ToString())));
        }

        protected override void PersistUpdatedItem(Project item)
        {
            var bld = new StringBuilder("UPDATE [Projects] SET ");

            bld.AppendFormat("{0}={1},", ProjectFactory.FieldNames.Name, item.Name.GetSqlValue());
            bld.AppendFormat("{0}={1},", ProjectFactory.FieldNames.StartDate, item.StartDate.GetSqlValue());
            bld.AppendFormat("{0}={1},", ProjectFactory.FieldNames.ScopeDocumentID, (item.ScopeDocument != null ? item.ScopeDocument.DocumentID.GetSqlValue() : DataHelper.GetSqlValue((object)null)));
            bld.AppendFormat("{0}={1},", ProjectFactory.FieldNames.SoaDocumentID, (item.SoaDocument != null ? item.SoaDocument.DocumentID.GetSqlValue() : DataHelper.GetSqlValue((object)null)));

            // Removes the comma after the last assignment before " WHERE ID=n" is appended.
            bld.Length -= ",".Length;
            bld.Append(" ").Append(BuildBaseWhereClause(item.ID));

            Database.ExecuteNonQuery(Database.GetSqlStringCommand(bld.ToString()));
        }
        #endregion

        /// <summary>
        /// The lookup key pairs the project ID with the document GUID, so the project's ID must
        /// already be set. A null value skips the lookup and leaves ScopeDocument unchanged. A
        /// non-null value is unboxed as a Guid, so it must hold one.
        /// </summary>
        private void AppendScopeDocument(Project project, object scopeDocID)
        {
            Debug.Assert(project != null && project.ID > 0);
            if (scopeDocID != null)
            {
                var key = new Tuple<int, Guid>(project.ID, (Guid)scopeDocID);

                var repo = RepositoryFactory.GetRepository<IIsmsDocumentLinkRepository, IsmsDocumentLink>();
                project.ScopeDocument = repo.FindBy(key);

                Debug.Assert(project.ScopeDocument != null, string.Format("No Scope document found for document ID: {0}", scopeDocID));
            }
        }

        /// <summary>
        /// Works the same way as AppendScopeDocument, but fills SoaDocument.
        /// </summary>
        private void AppendSoaDocument(Project project, object soaDocID)
        {
            Debug.Assert(project != null && project.ID > 0);
            if (soaDocID != null)
            {
                var key = new Tuple<int, Guid>(project.ID, (Guid)soaDocID);

                var repo = RepositoryFactory.GetRepository<IIsmsDocumentLinkRepository, IsmsDocumentLink>();
                project.SoaDocument = repo.FindBy(key);

                Debug.Assert(project.SoaDocument != null, string.Format("No Scope document found for document ID: {0}", soaDocID));
            }
        }
    }
}
