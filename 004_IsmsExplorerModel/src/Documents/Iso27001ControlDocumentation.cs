using System;
using System.Collections.Generic;
using IsmsExplorer.Infrastructure.DomainBase;
using IsmsExplorer.Model.Iso27001;

namespace IsmsExplorer.Model.Documents
{
    /// <summary>
    /// All relevant documentation that is associated with Iso27001 
    /// control
    /// 
    /// It is entirely possible that there will be several Iso27001ControlDocumentations
    /// with different controls, but same document names or IDs
    /// </summary>
    public class Iso27001ControlDocumentation : EntityBase
    {
        private int _projectID;
        public int ProjectID
        {
            get
            {
                return _projectID;
            }
            set
            {
                _projectID = value;
            }

        }

        private Iso27001Control _isoControl;

        /// <summary>
        /// The Iso27001 Control that caused the surrounding IsmsDocuments (those retrieved within Documents collection)
        /// to be added to the documentation
        /// </summary>
        public Iso27001Control IsoControl
        {
            get
            {
                return _isoControl;
            }
            set
            {
                _isoControl = value;
            }
        }

        
        /// <summary>
        /// Create a new Iso27001ControlDocumentation object
        /// 
        /// This class really has no notion of its ID. This is inhereted
        /// from IsmsExplorer.Infrstructure.DocumentBase.EntityBase. But It
        /// refuses to be identified in the InMemory cache by simple integer comparisons.
        /// 
        /// The object is an an extension toa  composite key comprising of the two properties referborn.
        /// THis means however it is impossible to tell an Iso27001ControlDocumentation object apart from another 
        /// without resorting to some deep comparison techinques. Don't be tempteded to simply create hash lookups.
        /// </summary>
        public Iso27001ControlDocumentation()
        {}


        /// <summary>
        /// An implementation ot the entity base Id method
        /// This is not implemented in this case.
        /// </summary>
        public override int ID
        {
            // Reading or writing ID always throws, so any code that keys entities by ID cannot
            // take these objects.
            get
            {
                throw new NotImplementedException("Iso27001ControlDocumentation does not Implement the ID property");
            }
            set
            {
                throw new NotImplementedException("Iso27001ControlDocumentation does not Implement the ID property");
            }
        }

        //
        // Document list manipulation
        //

        private List<IsmsDocumentLink> _documents = new List<IsmsDocumentLink>();

        /// <summary>
        /// Often the Iso27001 compliance of control will depend on
        /// more than one specification. That is what this collection is
        /// for
        /// </summary>
        public IList<IsmsDocumentLink> Documents
        {
            // The list is read-only to callers; all changes go through AddDocument and
            // RemoveDocument.
            get { return _documents.AsReadOnly(); }
        }




        /// <summary>
        /// Add a document to the documentation for this Iso27001 control,
        /// unless an equal document has already been added
        /// </summary>
        /// <param name="doc">the IsmsDocument object to be added to the documentation for this Iso27001 control</param>
        public void AddDocument(IsmsDocumentLink doc)
        {
            // Duplicates are judged by IsmsDocumentLink equality, which is the same DocumentID and
            // ProjectID, and are skipped silently.
            if ( ! _documents.Contains(doc))
            {
                _documents.Add(doc);
            }
        }

        /// <summary>
        /// Remove a document from this collection
        /// </summary>
        /// <param name="doc">the document object to be removed</param>
        public void RemoveDocument(IsmsDocumentLink doc)
        {
            // Removes the first equal link and does nothing if none is found.
            _documents.Remove(doc);
        }

    }
}
