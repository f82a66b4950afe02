using System;
using IsmsExplorer.Infrastructure.DomainBase;
using IsmsExplorer.Model.RiskRegister;
using IsmsExplorer.Model.Documents;


namespace IsmsExplorer.Model.Projects
{
    /// <summary>
    /// A Project within the Isms explorer is synonymous with a Project Code of the everyday 
    /// project, PMI system that is used within many enterprise. However within ISO27001 the only thing
    /// a project code is required to do is to identify a risk set unambigously.
    /// </summary>
    public class Project : EntityBase
    {
        private string _name;

        /// <summary>
        /// Name can be set only here; no setter exists afterwards.
        /// </summary>
        public Project(int id, string name) : base(id)
        {
            _name = name;
        }

        /// <summary>
        /// ID 0 marks a project that has not yet been stored.
        /// </summary>
        public Project(string name) : this(0, name){}

        public string Name
        {
            get { return _name; }
        }

        private DateTime? _startDate;

        /// <summary>
        /// Null means no start date has been recorded.
        /// </summary>
        public DateTime? StartDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }

        private IsmsDocumentLink _soaDocument;

        /// <summary>
        /// Either link may be null when no document has been attached.
        /// </summary>
        public IsmsDocumentLink SoaDocument
        {
            get { return _soaDocument; }
            set { _soaDocument = value; }
        }

        private IsmsDocumentLink _scopeDocument;

 
        public IsmsDocumentLink ScopeDocument
        {
            get { return _scopeDocument; }
            set { _scopeDocument = value; }
        }

    }
}
