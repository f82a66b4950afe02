using System;
using System.Collections.Generic;
using IsmsExplorer.Infrastructure;
using IsmsExplorer.Infrastructure.RepositoryFramework;
using IsmsExplorer.Model.Documents;
using IsmsExplorer.Model.Iso27001;
using ModelProject = IsmsExplorer.Model.Projects;
using System.Diagnostics;

namespace IsmsExplorer.Application.Documents
{
    /// <summary>
    /// Static facade for control documentation and document links. Both repositories share one unit
    /// of work.
    /// </summary>
    public static class DocumentService
    {

        #region fields

        private static IUnitOfWork _unitOfWork;
        private static IIsmsDocumentLinkRepository _documentLinkRepository;
        private static IIso27001ControlDocumentationRepository _isoControlDocumentRepository;
        
        #endregion

        #region ctor and initialisation

        static DocumentService()
        {
            _unitOfWork = new UnitOfWork();
            _documentLinkRepository = RepositoryFactory.GetRepository<
                    IIsmsDocumentLinkRepository, IsmsDocumentLink>(_unitOfWork);
            _isoControlDocumentRepository = RepositoryFactory.GetRepository<
                    IIso27001ControlDocumentationRepository, Iso27001ControlDocumentation>(
                    _unitOfWork);
        }
        #endregion

        // An Iso27001ControlDocumentation merely associates documentation to an Iso27001 control.
        // The children of the Iso27001ControlDocumentation are IsmsDocumentLinks
        // which are considered aggregates; however, since IsmsDocumentLinks are never
        // referenced outside of the Iso27001ControlDocumentation, they are saved through
        // the LINQ to SQL cascade saving of children objects
        public static void SaveIso27001ControlDocumentation(Iso27001ControlDocumentation doc)
        {
            // Documentation is keyed by project ID and control ID. Without a control there is no
            // key, so nothing is saved.
            if (doc.IsoControl != null)
            {
                _isoControlDocumentRepository[doc.ProjectID, doc.IsoControl.ID] = doc;
                _unitOfWork.Commit();
            }
        }

        // When a user attempts to add new documentation that is already associated with the selection,
        // we will add the documents, if there are any. The new documents are added to the end of the 
        // collection, and the entire collection is resaved.
        public static void AddIso27001ControlDocumentation(Iso27001ControlDocumentation doc)
        {
            Debug.Assert(doc != null && doc.ProjectID > 0);

            if (doc.IsoControl != null)
            {
                // Get any existing documentation associated with the ISO control
                Iso27001ControlDocumentation existsDoc
                    = _isoControlDocumentRepository[doc.ProjectID, doc.IsoControl.ID];

                if (existsDoc != null)
                {
                    // Add documents that were already associated with the ISO control 
                    // to the current documentation
                    foreach (IsmsDocumentLink link in existsDoc.Documents)
                        doc.AddDocument(link);
                }

                // This save commits, so the merge and the write happen in one step.
                SaveIso27001ControlDocumentation(doc);
            }
        }

        // Delete the association between the Iso27001Control and the IsmsDocument;
        // the ISMS document will be removed because the IsmsDocumentLink objects are children
        // of the Iso27001ControlDocumentation; the delete is performed on cascade through LINQ to SQL.
        public static void DeleteIso27001ControlDocumentation(Iso27001ControlDocumentation doc)
        {
            _isoControlDocumentRepository.Remove(doc);
            _unitOfWork.Commit();
        }

        #region IsmsDocumentLink methods
    
        /// <summary>
        /// Links are keyed by the pair of project ID and document ID. A null link is ignored.
        /// </summary>
        public static void SaveIsmsDocumentLink(IsmsDocumentLink docLink)
        {
            if (docLink != null)
            {
                // Note that this will actually add documents that already exist, if this is
                // the initial save, but we will then need to send the IsmsDocument object
                // to the repository to update the new ID.
                _documentLinkRepository[Tuple.Create(docLink.ProjectID, docLink.DocumentID)] = docLink;
                _unitOfWork.Commit();
            }
        }

        public static IsmsDocumentLink FindByUrlInRepository(int projectID, string documentUrl, int repositoryTypeID)
        {
            return _documentLinkRepository.FindByUrlInRepository(
                projectID, documentUrl, repositoryTypeID);
        }
        
        public static IList<IsmsDocumentLink> GetAllIsmsDocumentLinksForProject(int projectID)
        {
            return _documentLinkRepository.GetAllIsmsDocumentLinksForProject(projectID);
        }

        public static void DeleteIsmsDocumentLink(IsmsDocumentLink docLink)
        {
            _documentLinkRepository.Remove(docLink);
            _unitOfWork.Commit();
        }
        #endregion
    }
}
