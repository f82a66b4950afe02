/*
 * Declares access to project-wide documentation keyed by a project ID and document type ID pair,
 * through a finder, a read-write indexer and an existence check.
 */
using IsmsExplorer.Infrastructure.RepositoryFramework;

namespace IsmsExplorer.Model.Documents
{
    public interface IIsmsSpecificDocumentationRepository : IRepository<IsmsSpecificDocumentation>
    {
        IsmsSpecificDocumentation FindByDocumentType(int projectID, int documentTypeID);

        IsmsSpecificDocumentation this[int projectID, int documentTypeID]{ get; set; }

        bool ExistFor(int projectID, int documentTypeID);
    }
}
