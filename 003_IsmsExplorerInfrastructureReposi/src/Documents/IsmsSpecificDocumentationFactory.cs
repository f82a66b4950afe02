using System.Data;
using IsmsExplorer.Infrastructure.EntityFactoryFramework;
using IsmsExplorer.Infrastructure.Helper;
using IsmsExplorer.Model.Documents;

namespace IsmsExplorer.Infrastructure.Repositories.Documents
{
    /// <summary>
    /// Builds an IsmsSpecificDocumentation through property setters. Only ProjectID, DocumentTypeID
    /// and Description are read from the row.
    /// </summary>
    internal class IsmsSpecificDocumentationFactory : IEntityFactory<IsmsSpecificDocumentation>
    {
        #region [ IEntityFactory ]

        /// <summary>
        /// Build a domain entity from the specified data reader instance
        /// </summary>
        /// <param name="reader">Data reader containing query results</param>
        /// <returns>Constructed domain entity</returns>
        public IsmsSpecificDocumentation BuildEntity(IDataReader reader)
        {
            IsmsSpecificDocumentation entity = new IsmsSpecificDocumentation();
            entity.ProjectID = DataHelper.GetInteger(reader[FieldNames.ProjectID]);
            entity.DocumentTypeID = DataHelper.GetInteger(reader[FieldNames.DocumentTypeID]);
            entity.Description = DataHelper.GetString(reader[FieldNames.Description]);
            return entity;
        }
        #endregion

        #region [ FieldNames ]

        /// <summary>
        /// Structure that defines the field name constants for this database entity
        /// </summary>
        internal static class FieldNames
        {
            public const string ProjectID = "ProjectID";
            public const string DocumentID = "DocumentID";
            public const string DocumentTypeID = "DocumentTypeID";
            public const string Description = "Description";
        }
        #endregion
    }
}
