using System.Collections.Generic;

namespace IsmsExplorer.Model.Iso27001
{
    /// <summary>
    /// Describes the set of the top level objectives of the Iso27001 security 
    /// standard. In under thirtynine of these top-level categories are further subdivided and 
    /// described.
    /// 
    /// An instance of this class models the collection of these Isms objectives. 
    /// It is composed of an application of the composite design pattern that seperates the components 
    /// of the Iso-27001 standard into a treelike structure.
    /// </summary>
    public class Iso27001ControlSection : Iso27001ControlBase
    {
        /// <summary>
        /// A section holds its subsections directly; they do not refer back unless their Section is
        /// set.
        /// </summary>
        private IList<Iso27001ControlSubsection> _subsections;

        public Iso27001ControlSection(int id, string referenceID, string name)
            : base(id, referenceID, name)
        {
            // 39 is only the starting capacity of the list, not a limit.
            _subsections = new List<Iso27001ControlSubsection>(39);
        }

        

        public IList<Iso27001ControlSubsection> Subsections
        {
            get { return _subsections; }
            // The whole list can be replaced, including with null.
            set { _subsections = value; }
        }
    }
}
