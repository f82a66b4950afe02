/*
 * Turns one row of the Iso27001ControlDocuments query into a documentation entity, and names the
 * columns that the repositories use when they build their SQL.
 */
using System.Data;
using IsmsExplorer.Model.Documents;
using IsmsExplorer.Infrastructure.Helper;
using IsmsExplorer.Infrastructure.EntityFactoryFramework;

namespace IsmsExplorer.Infrastructure.Repositories.Documents
{
    class Iso27001ControlDocumentationFactory : IEntityFactory<Iso27001ControlDocumentation>
    {
        /// <summary>
        /// These are the column names of the Iso27001ControlDocuments table, shared with the
        /// repository's queries and with the control repository's document subquery.
        /// </summary>
        internal static class FieldNames
        {
            public const string ProjectID = "ProjectID";
            public const string DocumentID = "DocumentID";
            public const string ControlID = "ControlID";
        }

        #region Implementation of IEntityFactory<Iso27001ControlDocumentation>

        /// <summary>
        /// Only ProjectID is read here. The repository registers a callback under the ControlID
        /// column to fill IsoControl, and its BuildEntityFromReader asserts that this has been
        /// done.
        /// </summary>
        public Iso27001ControlDocumentation BuildEntity(IDataReader reader)
        {
            return new Iso27001ControlDocumentation()
            {
                ProjectID = DataHelper.GetInteger(reader[FieldNames.ProjectID])
            };
        }

        #endregion
    }
}
