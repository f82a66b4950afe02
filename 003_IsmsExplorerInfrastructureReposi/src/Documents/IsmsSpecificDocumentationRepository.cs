/*
 * Stores the documents linked to one project and document type in [IsmsSpecificDocuments]. Each
 * linked document takes its own row, and those rows share ProjectID, DocumentTypeID and
 * Description. Records are addressed by the project and document type together, so the single-ID
 * members of the base repository throw. FindByDocumentType, ExistFor and a two-key indexer take
 * their place. Loading builds the entity and then attaches its documents from the document link
 * repository. Saving writes one row per document, and an update deletes all rows for the pair
 * before inserting them again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IsmsExplorer.Infrastructure.Helper;
using IsmsExplorer.Infrastructure.RepositoryFramework;
using IsmsExplorer.Model.Documents;

namespace IsmsExplorer.Infrastructure.Repositories.Documents
{
    class IsmsSpecificDocumentationRepository : SqlServerRepositoryBase<IsmsSpecificDocumentation>, IIsmsSpecificDocumentationRepository
    {
        #region Construction

        public IsmsSpecificDocumentationRepository(IUnitOfWork unitOfWork)
            : base(unitOfWork)
        {
        }

        public IsmsSpecificDocumentationRepository() : this(null)
        {
        }

        #endregion

        #region Overrides of Repository<IsmsSpecificDocumentation>

        /// <summary>
        /// This member and the two below throw NotImplementedException on every call, because a
        /// record here is identified by project and document type together, not by one ID.
        /// </summary>
        public override IsmsSpecificDocumentation FindBy(object id)
        {
            throw new NotImplementedException("Use overload FindBy(Project project, IsmsDocumentType documentType)");
        }

        public override IList<IsmsSpecificDocumentation> FindAll()
        {
            throw new NotImplementedException("Use overload FindAll(Project project)");
        }

        public override IsmsSpecificDocumentation this[object id]
        {
            get
            {
                throw new NotImplementedException("Use overload this[Project project, IsmsDocumentType documentType]");
            }

            set
            {
                throw new NotImplementedException("Use overload this[Project project, IsmsDocumentType documentType] = value");
            }
        }

        /// <summary>
        /// For project 3 and type 5, the query ends "FROM [IsmsSpecificDocuments] WHERE ProjectID=3
        /// AND DocumentTypeID=5". When no row matches, the override below returns null.
        /// </summary>
        public IsmsSpecificDocumentation FindByDocumentType(int projectID, int documentTypeID)
        {
            string sql = GetBaseQuery() + BuildBaseWhereClause(projectID, documentTypeID);
            return BuildEntityFromSql(sql);
        }

        /// <summary>
        /// Selects at most one DocumentID; the result is simply whether the reader yields a row.
        /// The using block disposes the reader before the value is returned.
        /// </summary>
        public bool ExistFor(int projectID, int documentTypeID)
        {
            string sql = string.Format("SELECT TOP 1 {0} FROM [IsmsSpecificDocuments] WHERE {1}={2} AND {3}={4}", IsmsSpecificDocumentationFactory.FieldNames.DocumentID,
                                       IsmsSpecificDocumentationFactory.FieldNames.ProjectID, projectID.GetSqlValue(),
                                       IsmsSpecificDocumentationFactory.FieldNames.DocumentTypeID, documentTypeID.GetSqlValue());
            using (IDataReader reader = this.ExecuteReader(sql))
            {
                return reader.Read();
            }
        }

        /// <summary>
        /// Only the existence check uses the indexer keys. The ProjectID and DocumentTypeID stored
        /// on the value are what get persisted.
        /// </summary>
        public IsmsSpecificDocumentation this[int projectID, int documentTypeID]
        {
            get
            {
                return this.FindByDocumentType(projectID, documentTypeID);
            }

            set
            {
                // When no rows exist for the pair, the value is added as new. Otherwise it is
                // registered as updated with the unit of work. Without a unit of work, the update
                // branch does nothing.
                if (! this.ExistFor(projectID, documentTypeID))
                {
                    this.Add(value);
                }
                else
                {
                    if (_unitOfWork != null)
                    {
                        _unitOfWork.RegisterUpdated(value, this);
                    }
                }
            }
        }
        #endregion

        #region Overrides of SqlServerRepositoryBase<IsmsSpecificDocumentation>

        /// <summary>
        /// No columns are resolved by callback; documents are attached in BuildEntityFromSql
        /// instead.
        /// </summary>
        protected override void InitialiseChildCallbacks()
        {
        }

        /// <summary>
        /// After the base build, the links for the entity's project and type are fetched and added
        /// one by one through AddDocument. A null base result returns before any document query
        /// runs.
        /// </summary>
        protected override IsmsSpecificDocumentation BuildEntityFromSql(string sql)
        {
            IsmsSpecificDocumentation entity = base.BuildEntityFromSql(sql);

            if (entity == null)
            {
                return null;
            }

            IIsmsDocumentLinkRepository documentLinkRepo = RepositoryFactory.GetRepository<IIsmsDocumentLinkRepository, IsmsDocumentLink>();

            IList<IsmsDocumentLink> documents = documentLinkRepo.GetDocumentsByTypeID(entity.ProjectID, entity.DocumentTypeID);

            foreach (IsmsDocumentLink doc in documents)
            {
                entity.AddDocument(doc);
            }

            return entity;
        }

        protected override string GetBaseQuery()
        {
            return string.Format("SELECT {0},{1},{2},{3} FROM [IsmsSpecificDocuments]",
                                 IsmsSpecificDocumentationFactory.FieldNames.DocumentID,
                                 IsmsSpecificDocumentationFactory.FieldNames.Description,
                                 IsmsSpecificDocumentationFactory.FieldNames.DocumentTypeID,
                                 IsmsSpecificDocumentationFactory.FieldNames.ProjectID);
        }

        protected override string GetBaseWhereClause()
        {
            // WHERE ProjectID={0} AND DocumentTypeID={1}
            var bld = new System.Text.StringBuilder(" WHERE ");
            // {0} takes the project ID and {1} the document type ID, in the argument order of
            // BuildBaseWhereClause(int, int).
            bld.Append(IsmsSpecificDocumentationFactory.FieldNames.ProjectID).Append("={0} AND ");
            bld.Append(IsmsSpecificDocumentationFactory.FieldNames.DocumentTypeID).Append("={1}");
            return bld.ToString();
        }

        /// <summary>
        /// The single-ID form always throws; every statement in this class uses the two-argument
        /// overload below.
        /// </summary>
        protected override string BuildBaseWhereClause(object id)
        {
            throw new NotImplementedException("Use overload BuildBaseWhereClause(int projectID, int documentTypeID)");
        }

        /// <summary>
        /// For example, (3, 5) gives " WHERE ProjectID=3 AND DocumentTypeID=5".
        /// </summary>
        protected virtual string BuildBaseWhereClause(int projectID, int documentTypeID)
        {
            return string.Format(GetBaseWhereClause(), projectID, documentTypeID);
        }

        /// <summary>
        /// Removes every row for the pair, which means all of that project's document links of that
        /// type, not a single document.
        /// </summary>
        protected override void PersistDeletedItem(IsmsSpecificDocumentation item)
        {
            string deleteStmt = String.Format("DELETE FROM [IsmsSpecificDocuments] {0}", BuildBaseWhereClause(item.ProjectID, item.DocumentTypeID));
            Database.ExecuteNonQuery(Database.GetSqlStringCommand(deleteStmt));
        }

        /// <summary>
        /// The shared prefix is built once and ends with a comma after Description. Each document
        /// then runs its own INSERT, made by appending its DocumentID and ");". An item with no
        /// documents inserts nothing. The assert checks the affected row count only in debug
        /// builds.
        /// </summary>
        protected override void PersistNewItem(IsmsSpecificDocumentation item)
        {
            var bld = new System.Text.StringBuilder(256);
            bld.AppendFormat("INSERT INTO [IsmsSpecificDocuments]({0},{1},{2},{3})",
                              IsmsSpecificDocumentationFactory.FieldNames.ProjectID,
                              IsmsSpecificDocumentationFactory.FieldNames.DocumentTypeID,
                              IsmsSpecificDocumentationFactory.FieldNames.Description,
                              IsmsSpecificDocumentationFactory.FieldNames.DocumentID)
                .AppendFormat(" VALUES ({0},{1},{2},", item.ProjectID.GetSqlValue(), item.DocumentTypeID.GetSqlValue(), item.Description.GetSqlValue());

            foreach (var doc in item.Documents)
            {
                int recordsAffected = Database.ExecuteNonQuery(
                    Database.GetSqlStringCommand(
                        bld.ToString() + doc.DocumentID.GetSqlValue() + ");"));
                System.Diagnostics.Debug.Assert(recordsAffected > 0);
            }
        }

        /// <summary>
        /// Delete followed by insert leaves the rows matching the item's current document list
        /// exactly. The two steps run as separate statements.
        /// </summary>
        protected override void PersistUpdatedItem(IsmsSpecificDocumentation item)
        {
            PersistDeletedItem(item);
            PersistNewItem(item);
        }
        #endregion
    }
}
