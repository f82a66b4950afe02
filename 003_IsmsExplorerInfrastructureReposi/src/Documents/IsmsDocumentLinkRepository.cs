using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data.SqlClient;
using System.Text;
using IsmsExplorer.Infrastructure.Helper;
using IsmsExplorer.Infrastructure.RepositoryFramework;
using IsmsExplorer.Model.Documents;

namespace IsmsExplorer.Infrastructure.Repositories.Documents
{
    /// <summary>
    /// Repository for IsmsDocumentLinks. Rows are keyed by project ID plus a Guid document ID,
    /// passed around as a Tuple&lt;int, Guid&gt; with the project first.
    /// </summary>
    internal class IsmsDocumentLinkRepository : SqlServerRepositoryBase<IsmsDocumentLink>, IIsmsDocumentLinkRepository
    {
        #region [ Construction ]

        /// <summary>
        /// Constructor for instantiating the repository with a unit of work
        /// </summary>
        /// <param name="unitOfWork">Unit of work reference</param>
        public IsmsDocumentLinkRepository(IUnitOfWork unitOfWork)
            : base(unitOfWork)
        {
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public IsmsDocumentLinkRepository()
            : this(null)
        {
        }

        #endregion

        #region [ Overrides ]

        /// <summary>
        /// Retrieve an <see cref="IsmsDocumentLink"/> instance using the argument passed as
        /// its unique identifier.
        /// </summary>
        /// <param name="id">Unique identifier</param>
        /// <returns><see cref="IsmsDocumentLink"/> instance</returns>
        public override IsmsDocumentLink FindBy(object id)
        {
            // Only a Tuple<int, Guid> of (project ID, document ID) is accepted. Any other key
            // fails the assert in debug builds and returns null otherwise.
            Tuple<int, Guid> idParam = id as Tuple<int, Guid>;
            Debug.Assert(idParam != null);
            if (idParam != null)
            {
                StringBuilder sql = new StringBuilder();
                // The clause from BuildBaseWhereClause carries its own WHERE keyword, so nothing
                // is added between the two beyond a space.
                sql.Append(GetBaseQuery()).Append(" ").Append(BuildBaseWhereClause(id)).Append(";");
                return BuildEntityFromSql(sql.ToString());
            }
            return null;
        }
        #endregion
    
        #region [ IIsmsDocumentLinkRepository ]

        public IList<IsmsDocumentLink> GetDocumentsForIso27001Control(int projectID, int controlID)
        {
            StringBuilder sql = new StringBuilder(256);
            // Joins each link to the control-document mapping on link ID = mapping DocumentID, so
            // only documents mapped to the control come back. The column list must include every
            // name the link factory reads.
            sql.AppendFormat("SELECT L.{0},L.{1},L.{2},L.{3},L.{4},L.{5},L.{6},L.{7} FROM [IsmsDocumentLinks] L JOIN [Iso27001ControlDocuments] D on L.{8}=D.{9}",
                        IsmsDocumentLinkFactory.FieldNames.ID,
                        IsmsDocumentLinkFactory.FieldNames.RepositoryTypeID,
                        IsmsDocumentLinkFactory.FieldNames.Name,
                        IsmsDocumentLinkFactory.FieldNames.URL,
                        IsmsDocumentLinkFactory.FieldNames.RepositoryVersionNumber,
                        IsmsDocumentLinkFactory.FieldNames.ProjectID,
                        IsmsDocumentLinkFactory.FieldNames.DocumentTypeID,
                        IsmsDocumentLinkFactory.FieldNames.Description,
                        IsmsDocumentLinkFactory.FieldNames.ID,
                        "DocumentID");

            // Both filters apply to the mapping table, so the project is taken from the mapping
            // row rather than from the link row.
            sql.AppendFormat(" WHERE D.{0}={1} AND D.{2}={3}",
                        "ControlID",
                        DataHelper.GetSqlValue(controlID),
                        IsmsDocumentLinkFactory.FieldNames.ProjectID,
                        DataHelper.GetSqlValue(projectID));

            return BuildEntitiesFromSql(sql.ToString());
        }

        /// <summary>
        /// Retrieve a document link entity that has the specified document URL
        /// Searching only occurs inside the same repository type.
        /// </summary>
        /// <param name="projectID">Project identifier</param>
        /// <param name="documentUrl">URL for the download</param>
        /// <param name="repositoryTypeID">Type of repository we are interested in.</param>
        /// <returns>IsmsDocumentLink instance</returns>
        public IsmsDocumentLink FindByUrlInRepository(int projectID, string documentUrl, int repositoryTypeID)
        {
            StringBuilder sql = new StringBuilder(GetBaseQuery());
            // Matches on project, URL and repository type together. The same URL under another
            // repository type or project is not returned.
            sql.AppendFormat(" WHERE {0}={1} AND {2}={3} AND {4}={5}",
                IsmsDocumentLinkFactory.FieldNames.ProjectID,
                DataHelper.GetSqlValue(projectID),
                IsmsDocumentLinkFactory.FieldNames.URL,
                DataHelper.GetSqlValue(documentUrl),
                IsmsDocumentLinkFactory.FieldNames.RepositoryTypeID,
                DataHelper.GetSqlValue(repositoryTypeID));

            return BuildEntityFromSql(sql.ToString());
        }

        /// <summary>
        /// Find all documents of a particular document type
        /// </summary>
        /// <param name="projectID">Project for which the documents should be returned</param>
        /// <param name="documentTypeID">ID for the document type within the project</param>
        /// <returns>Collection of documents that match the criteria</returns>
        public IList<IsmsDocumentLink> GetDocumentsByTypeID(int projectID, int documentTypeID)
        {
            StringBuilder sql = new StringBuilder(GetBaseQuery());
            // Both the project and the document type must match.
            sql.AppendFormat(" WHERE {0}={1} AND {2}={3}",
                IsmsDocumentLinkFactory.FieldNames.ProjectID,
                DataHelper.GetSqlValue(projectID),
                IsmsDocumentLinkFactory.FieldNames.DocumentTypeID,
                DataHelper.GetSqlValue(documentTypeID));

            return BuildEntitiesFromSql(sql.ToString());
        }

        /// <summary>
        /// Fetch all documents for a particular project
        /// </summary>
        /// <param name="projectID">Project for which the documents should be returned</param>
        /// <returns>Collection of documents that match the criteria</returns>
        public IList<IsmsDocumentLink> GetAllIsmsDocumentLinksForProject(int projectID)
        {
            StringBuilder sql = new StringBuilder(GetBaseQuery());
            sql.AppendFormat(" WHERE {0}={1}",
                IsmsDocumentLinkFactory.FieldNames.ProjectID,
                DataHelper.GetSqlValue(projectID));

            return BuildEntitiesFromSql(sql.ToString());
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
            // Every column here is read by IsmsDocumentLinkFactory by name, so a column added to
            // the factory must also be added here.
            return string.Format("SELECT {0},{1},{2},{3},{4},{5},{6},{7} FROM [IsmsDocumentLinks]",
                        IsmsDocumentLinkFactory.FieldNames.ID,
                        IsmsDocumentLinkFactory.FieldNames.RepositoryTypeID,
                        IsmsDocumentLinkFactory.FieldNames.Name,
                        IsmsDocumentLinkFactory.FieldNames.URL,
                        IsmsDocumentLinkFactory.FieldNames.RepositoryVersionNumber,
                        IsmsDocumentLinkFactory.FieldNames.DocumentTypeID,
                        IsmsDocumentLinkFactory.FieldNames.ProjectID,
                        IsmsDocumentLinkFactory.FieldNames.Description);
        }

        /// <summary>
        /// Get a base where clause for the repository.  This will get overridden 
        /// in this class for where there are more than 1 identifier column for 
        /// the database entity
        /// </summary>
        /// <returns>Base where clause ({0}={1} form)</returns>
        protected override string GetBaseWhereClause()
        {
            // Takes two placeholders: {0} is the project ID and {1} the document Guid, filled from
            // Item1 and Item2 of the key tuple in BuildBaseWhereClause.
            StringBuilder baseWhere = new StringBuilder(" WHERE ");
            baseWhere.Append(IsmsDocumentLinkFactory.FieldNames.ProjectID).Append("={0} AND ")
                     .Append(IsmsDocumentLinkFactory.FieldNames.ID).Append("={1}");
            return baseWhere.ToString();
        }

        /// <summary>
        /// Build a base where clause based on the instance details.  This method is responsible
        /// for calling the GetBaseWhereClause method which retrieives the sql, it handles the 
        /// replacement parameters
        /// </summary>
        /// <param name="id">Unique identity for the document</param>
        /// <returns>string for the base where clause</returns>
        protected override string BuildBaseWhereClause(object id)
        {
            // Replaces the base single-value formatting because the key is composite. A key of any
            // other type asserts in debug builds and then throws.
            Tuple<int, System.Guid> docId = id as Tuple<int, Guid>;
            Debug.Assert(docId != null);
            if (docId != null)
            {
                return string.Format(GetBaseWhereClause(),
                                    DataHelper.GetSqlValue(docId.Item1),
                                    DataHelper.GetSqlValue(docId.Item2));
            }
            else
            {
                throw new InvalidOperationException("Invalid object key passed for IsmsDocumentLink object");
            }
        }

        /// <summary>
        /// Implement this method for handling the persistence of a deleted item.
        /// </summary>
        /// <param name="item"><see cref="IsmsDocumentLink"/> instance to persist delete on</param>
        protected override void PersistDeletedItem(IsmsDocumentLink item)
        {
            // The key tuple is rebuilt from the item with the project first, matching the
            // placeholder order of the where clause.
            string sql = string.Format("DELETE FROM [IsmsDocumentLinks] {0}",
                                           BuildBaseWhereClause(new Tuple<int, Guid>(item.ProjectID, item.DocumentID)));
            Database.ExecuteNonQuery(Database.GetSqlStringCommand(sql));
        }

        /// <summary>
        /// Implement this method for handling the persistence of a new item.
        /// </summary>
        /// <param name="item"><see cref="IsmsDocumentLink"/> instance to persist</param>
        protected override void PersistNewItem(IsmsDocumentLink item)
        {
            // This insert writes the Guid key itself rather than reading one back from the
            // database, so an item without a key gets a fresh Guid here and keeps it.
            if (item.DocumentID == Guid.Empty)
            {
                item.DocumentID = Guid.NewGuid();
            }
            StringBuilder sql = new StringBuilder(256);
            // Names and values pair by position: the nth column in {0}-{7} takes the nth value in
            // {8}-{15}, so both lists must change together.
            sql.AppendFormat("INSERT INTO [IsmsDocumentLinks]({0},{1},{2},{3},{4},{5},{6},{7}) VALUES ({8},{9},{10},{11},{12},{13},{14},{15});",
                                    IsmsDocumentLinkFactory.FieldNames.ID,
                                    IsmsDocumentLinkFactory.FieldNames.RepositoryTypeID,
                                    IsmsDocumentLinkFactory.FieldNames.Name,
                                    IsmsDocumentLinkFactory.FieldNames.URL,
                                    IsmsDocumentLinkFactory.FieldNames.RepositoryVersionNumber,
                                    IsmsDocumentLinkFactory.FieldNames.ProjectID,
                                    IsmsDocumentLinkFactory.FieldNames.DocumentTypeID,
                                    IsmsDocumentLinkFactory.FieldNames.Description,
                                    DataHelper.GetSqlValue(item.DocumentID),
                                    DataHelper.GetSqlValue(item.RepositoryTypeID),
                                    DataHelper.GetSqlValue(item.DocumentName),
                                    DataHelper.GetSqlValue(item.DocumentURL),
                                    DataHelper.GetSqlValue(item.RepositoryVersion),
                                    DataHelper.GetSqlValue(item.ProjectID),
                                    DataHelper.GetSqlValue(item.DocumentTypeID),
                                    DataHelper.GetSqlValue(item.Description));
            Database.ExecuteNonQuery(Database.GetSqlStringCommand(sql.ToString()));
        }

        /// <summary>
        /// Implement this method for handling the persistence of an updated item.
        /// </summary>
        /// <param name="item"><see cref="IsmsDocumentLink"/> instance to persist edits on</param>
        protected override void PersistUpdatedItem(IsmsDocumentLink item)
        {
            StringBuilder sql = new StringBuilder("UPDATE [IsmsDocumentLinks] SET ");
            // The where clause uses the item's current ProjectID and DocumentID. The update
            // therefore targets the row whose key equals the item's present key, and writing ID
            // here keeps its existing value.
            sql.AppendFormat("{0}={1},", IsmsDocumentLinkFactory.FieldNames.ID, DataHelper.GetSqlValue(item.DocumentID));
            sql.AppendFormat("{0}={1},", IsmsDocumentLinkFactory.FieldNames.RepositoryTypeID, DataHelper.GetSqlValue(item.RepositoryTypeID));
            sql.AppendFormat("{0}={1},", IsmsDocumentLinkFactory.FieldNames.Name, DataHelper.GetSqlValue(item.DocumentName));
            sql.AppendFormat("{0}={1},", IsmsDocumentLinkFactory.FieldNames.URL, DataHelper.GetSqlValue(item.DocumentURL));
            sql.AppendFormat("{0}={1},", IsmsDocumentLinkFactory.FieldNames.RepositoryVersionNumber, DataHelper.GetSqlValue(item.RepositoryVersion));
            sql.AppendFormat("{0}={1},", IsmsDocumentLinkFactory.FieldNames.ProjectID, DataHelper.GetSqlValue(item.ProjectID));
            sql.AppendFormat("{0}={1},", IsmsDocumentLinkFactory.FieldNames.DocumentTypeID, DataHelper.GetSqlValue(item.DocumentTypeID));
            sql.AppendFormat("{0}={1},", IsmsDocumentLinkFactory.FieldNames.Description, DataHelper.GetSqlValue(item.Description));
            // Removes the trailing comma left by the last SET entry.
            sql.Length -= ",".Length;
            sql.Append(" ").Append(BuildBaseWhereClause(new Tuple<int, System.Guid>(item.ProjectID, item.DocumentID)));
            Database.ExecuteNonQuery(Database.GetSqlStringCommand(sql.ToString()));
        }
        #endregion
    }
}
