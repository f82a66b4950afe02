using System;
using System.Collections.Generic;
using IsmsExplorer.Infrastructure.DomainBase;

namespace IsmsExplorer.Model.Documents
{
    /// <summary>
    /// Describes the documation that is relevant  to the identified Isms project as a whole.
    /// It is made up of a collection of IsmsDocumentLink objects that are static in the sense that they
    /// have a document type that is not determined dynamically.
    /// 
    /// Examples of Isms specific documentation could be the Iso27001 prescribed documentation depending on the 
    /// type or a more general SOP for every operation such as back up all log files.
    /// </summary>
    public class IsmsSpecificDocumentation : EntityBase
    {
        public IsmsSpecificDocumentation()
        { }

        private int _projectID;

        public int ProjectID
        {
            get { return _projectID; }
            set { _projectID = value; }
        }

        private int _documentTypeID;

        /// <summary>
        /// The ID of the type of documentation this is.
        /// </summary>
        public int DocumentTypeID
        {
            get { return _documentTypeID; }
            set { _documentTypeID = value; }
        }

        private string _description;

        /// <summary>
        /// A description of this type of documentation that is relevant to the Isms project. This would typically be copied
        /// from the specification of the Iso27001 specification from which this type of documentation was derived.
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }




        /// <summary>
        /// An implementation ot the entity base Id method
        /// This is not implemented in this case.
        /// </summary>
        public override int ID
        {
            // ID always throws here; such records are found by project and document type instead.
            get
            {
                throw new NotImplementedException("IsmsSpecificDocumentation does not Implement the ID property");
            }
            set
            {
                throw new NotImplementedException("IsmsSpecificDocumentation does not Implement the ID property");
            }
        }



        //
        // Document list manipulation
        //

        private List<IsmsDocumentLink> _documents = new List<IsmsDocumentLink>();

        /// <summary>
        /// This collection represents the list of documents that are specific to this Isms Explorer project.
        /// For example if this object was describing that which pertinent to Isms Documentation, this would
        /// be the collection of property mandated documents for the Isms project. Typically all his is to comply with
        /// Isms-Iso27001:2005 standard .
        /// </summary>
        public IEnumerable<IsmsDocumentLink> Documents
        {
            get { return _documents.AsReadOnly(); }
        }



        /// <summary>
        /// Add a document to this collection. An equal document
        /// must not have been added already.
        /// </summary>
        /// <param name="doc">the IsmsDocument object to be added to this documentation</param>
        public void AddDocument(IsmsDocumentLink doc)
        {
            // Unlike Iso27001ControlDocumentation.AddDocument, a duplicate here throws instead of
            // being skipped.
            foreach ( IsmsDocumentLink d in _documents )
            {
                if ( d == doc ) 
                {
                    throw new InvalidOperationException("document already added");
                }
            }
            _documents.Add(doc);
        }

        /// <summary>
        /// Remove a document from this collection
        /// </summary>
        /// <param name="doc">the document object to be removed</param>
        public void RemoveDocument(IsmsDocumentLink doc)
        {
            // Removes the first link that is equal by DocumentID and ProjectID.
            _documents.Remove(doc);
        }

    }
}
