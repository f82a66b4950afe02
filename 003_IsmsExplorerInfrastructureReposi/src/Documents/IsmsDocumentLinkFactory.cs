/*
 * Turns the current row of a data reader into an IsmsDocumentLink. Each property is read by a
 * column name held in FieldNames.
 */
using System.Data;
using IsmsExplorer.Infrastructure.EntityFactoryFramework;
using IsmsExplorer.Infrastructure.Helper;
using IsmsExplorer.Model.Documents;

namespace IsmsExplorer.Infrastructure.Repositories.Documents
{
    class IsmsDocumentLinkFactory : IEntityFactory<IsmsDocumentLink>
    {
        internal static class FieldNames
        {
            public const string ID = "ID";
            public const string RepositoryTypeID = "RepositoryTypeID";
            public const string Name = "Name";
            public const string URL = "URL";
            public const string RepositoryVersionNumber = "RepositoryVersionNumber";
            public const string ProjectID = "ProjectID";

            /// <summary>
            /// These two are read like the link columns, so any query feeding this factory must
            /// also return DocumentTypeID and Description.
            /// </summary>
            public const string DocumentTypeID = "DocumentTypeID";
            public const string Description = "Description";
        }

        #region Implementation of IEntityFactory<IsmsDocumentLink>

        /// <summary>
        /// ID is converted with GetGuid into DocumentID. Name and URL go through object.ToString,
        /// which gives an empty string for a DBNull. RepositoryVersionNumber and Description use
        /// GetString instead. The reader must already be positioned on a row.
        /// </summary>
        public IsmsDocumentLink BuildEntity(IDataReader reader)
        {
            return new IsmsDocumentLink()
                       {
                           DocumentID = ((IDataRecord)reader)[FieldNames.ID].GetGuid(),
                           RepositoryTypeID = ((IDataRecord) reader)[FieldNames.RepositoryTypeID].GetInteger(),
                           DocumentName = ((IDataRecord) reader)[FieldNames.Name].ToString(),
                           DocumentURL = ((IDataRecord) reader)[FieldNames.URL].ToString(),
                           ProjectID = ((IDataRecord) reader)[FieldNames.ProjectID].GetInteger(),
                           RepositoryVersion = ((IDataRecord) reader)[FieldNames.RepositoryVersionNumber].GetString(),
                           DocumentTypeID = ((IDataRecord)reader)[FieldNames.DocumentTypeID].GetInteger(),
                           Description = ((IDataRecord)reader)[FieldNames.Description].GetString()
                       };
        }

        #endregion
    }
}
