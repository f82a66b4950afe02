/*
 * Wraps an IsmsDocumentLink so its URL, name, repository type ID and document ID can be bound as
 * flat properties, each reading and writing straight through to the wrapped link, with a separate
 * IsmsSpecificDocumentation carried alongside.
 */
using System;
using IsmsExplorer.Model.Documents;

namespace IsmsExplorer.UI.Models.DTO
{
    public class IsmsDocumentDTO
    {
        private IsmsDocumentLink _docLink;
        /// <summary>
        /// Not set by the constructor, so it stays null until assigned.
        /// </summary>
        private IsmsSpecificDocumentation _specificDocumentation;

        public IsmsSpecificDocumentation SpecificDocumentation
        {
            get { return _specificDocumentation; }
            set { _specificDocumentation = value; }
        }

        public IsmsDocumentLink DocumentLink
        {
            get { return _docLink; }
            set { _docLink = value; }
        }

        /// <summary>
        /// A null link throws, so the pass-through properties never see a null _docLink unless
        /// DocumentLink is later set to null.
        /// </summary>
        public IsmsDocumentDTO(IsmsDocumentLink docLink)
        {
            if (docLink == null)
            {
                throw new ArgumentException("docLink");
            }

            _docLink = docLink;
        }

        #region Simple properties exposed for UI data bindings
        public string DocumentURL
        {
            get { return _docLink.DocumentURL; }
            set { _docLink.DocumentURL = value; }
        }

        public string DocumentName
        {
            get { return _docLink.DocumentName; }
            set { _docLink.DocumentName = value; }
        }

        public int RepositoryTypeID
        {
            get { return _docLink.RepositoryTypeID; }
            set { _docLink.RepositoryTypeID = value; }
        }

        public Guid DocumentID
        {
            get { return _docLink.DocumentID; }
            set { _docLink.DocumentID = value; }
        }
        #endregion
    }
}
