/*
 * Declares queries for document links, each scoped by a project ID: the links recorded against one
 * control, those of one document type, one matched by URL within a repository type, or all of a
 * project.
 */
using System.Collections.Generic;
using IsmsExplorer.Infrastructure.RepositoryFramework;
using IsmsExplorer.Model.Iso27001;

namespace IsmsExplorer.Model.Documents
{
    public interface IIsmsDocumentLinkRepository : IRepository<IsmsDocumentLink>
    {
        IList<IsmsDocumentLink> GetDocumentsForIso27001Control(int projectID, int controlID);

        IsmsDocumentLink FindByUrlInRepository(int projectID,string documentUrl, int repositoryTypeID);

        IList<IsmsDocumentLink> GetDocumentsByTypeID(int projectID, int documentTypeID);

        IList<IsmsDocumentLink> GetAllIsmsDocumentLinksForProject(int projectID);

    }
}
