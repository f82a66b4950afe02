using System;
using IsmsExplorer.Infrastructure.DomainBase;

namespace IsmsExplorer.Model.Documents
{
    /// <summary>
    /// This class represents the meta-data abut a document in a repository 
    /// that is significant to a particular Isms Explorer project.
    /// 
    /// An instance of this class is merely a pointer to the actual document in the organisational 
    /// repository. It describes the a document in terms of its repository type, its URL, its name, its description.
    /// That is it describes metadata about the document that is of interest to our Isms project.
    /// </summary>
    public class IsmsDocumentLink : EntityBase
    {
        private int _repositoryTypeID;

        /// <summary>
        /// A document in a repository might be either a file on the aFile System or a record
        /// in a database. This ID classifies the document according to how it was obtined from its 
        /// repository.
        /// </summary>
        public int RepositoryTypeID
        {
            get { return _repositoryTypeID; }
            set { _repositoryTypeID = value; }
        }

        private string _documentName;

        public string DocumentName
        {
            get { return _documentName; }
            set { _documentName = value; }
        }

        private string _documentUrl;

        /// <summary>
        /// The URL that provides the means to access the document within its repository.
        /// </summary>
        public string DocumentURL
        {
            get { return _documentUrl; }
            set { _documentUrl = value; }
        }

        private string _repositoryVersion;

        /// <summary>
        /// Version information
        /// </summary>
        public string RepositoryVersion
        {
            get { return _repositoryVersion; }
            set { _repositoryVersion = value; }
        }

        private int _projectID;

        /// <summary>
        /// The Isms Risk Register project ID with which this document is associated. If Isms-ExplorerTool is being used
        /// as a full risk register then this ID will be applicable to the collection of documetns relevant to a 
        /// particular RiskRegister project.
        /// 
        /// If Isms-IsmsExplorerTool is being used purely as a Documentation register then the ID merely reprents an
        /// association to the documentation with an Isms project.
        /// </summary>
        public int ProjectID
        {
            get { return _projectID; }
            set { _projectID = value; }
        }

        private int _documentTypeID;

        public int DocumentTypeID
        {
            get { return _documentTypeID; }
            set { _documentTypeID = value; }
        }

        private string _description;

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Identity comes from the GUID, since the integer ID is unused.
        /// </summary>
        private Guid _documentID = Guid.Empty;

        #region Not implemented

        /// <summary>
        /// An implementation ot the entity base Id method
        /// This is not implemented in this case.
        /// </summary>
        public override int ID
        {
            // ID always throws; DocumentID stands in for it.
            get
            {
                throw new NotImplementedException("ID Property not used! Please use the DocumentID property instead");
            }
            set
            {
                throw new NotImplementedException("ID Property not used! Please use the DocumentID property instead");
            }
        }
        #endregion

        public Guid DocumentID
        {
            get { return _documentID; }
            set { _documentID = value; }
        }

        public IsmsDocumentLink(Guid documentID)
        {
            _documentID = documentID;
        }

        /// <summary>
        /// Each new link gets a fresh GUID, so two default-built links are never equal.
        /// </summary>
        public IsmsDocumentLink() : this(Guid.NewGuid())
        {}

        #region Equals overhead
        /// <summary>
        /// Document objects are equal if
        /// 1. they are both of the same runtime type
        /// 2. they have the same document ID
        /// 3. they point to documents relevant to the same Isms project
        /// </summary>
        /// <param name="obj">The object to compare with</param>
        /// <returns>true on equality, false otherwise</returns>
        public override bool Equals(object obj)
        {
            if (obj == null || ! (obj is IsmsDocumentLink))
            {
                return false;
            }
            else
            {
                return this == (IsmsDocumentLink)obj;
            }
        }

        public static bool operator ==(IsmsDocumentLink l, IsmsDocumentLink r)
        {
            Boolean lIsNull = (object)l == null;
            Boolean rIsNull = (object)r == null;
            if (lIsNull && rIsNull)
            {
                return true;
            }
            if (lIsNull || rIsNull)
            {
                return false;
            }
            if (l.GetType() != r.GetType())
            {
                return false;
            }

            // Name, URL and version play no part; the same GUID under another project is a
            // different link.
            return l.DocumentID == r.DocumentID && l.ProjectID == r.ProjectID ? true : false;
        }

        public static bool operator !=(IsmsDocumentLink l, IsmsDocumentLink r)
        {
            return !(l == r);
        }

        public override int GetHashCode()
        {
            // Built from the same two fields as ==, so equal links hash alike.
            return (_documentID.ToString() + _projectID).GetHashCode();
        }
        #endregion

    }
}
