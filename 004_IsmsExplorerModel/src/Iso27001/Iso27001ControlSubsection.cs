using System.Collections.Generic;

namespace IsmsExplorer.Model.Iso27001
{
    /// <summary>
    /// Describes the second level objectives of the Iso27001 security standard. 
    /// 
    /// This taken in the context of a Iso27001 PMI is representative of the subdivisions of the various 
    /// sections of control standard description. At the next level down going into these subsections will be many
    /// Iso27001 controls in excess of 130.
    /// 
    /// An instance of this class models the collection of these Isms objectives. 
    /// It is composed of an application of the composite design pattern that seperates the components 
    /// of the Iso-27001 standard into a treelike structure.
    /// </summary>
    public class Iso27001ControlSubsection : Iso27001ControlBase
    {
        private string _objective;

        private Iso27001ControlSection _section;

        private IList<Iso27001Control> _controls;

        public Iso27001ControlSubsection(int id, string referenceID, string name, string objective, Iso27001ControlSection section)
            : base(id, referenceID, name)
        {
            // 133 is only the starting capacity, not a maximum.
            _controls = new List<Iso27001Control>(133);

            Objective = objective;

            // Section may be null when the four-argument constructor is used.
            Section = section;
        }

        public Iso27001ControlSubsection(int id, string referenceID, string name, string objective)
            : this(id, referenceID, name, objective, null)
        {}




        public string Objective
        {
            get { return _objective; }
            protected set { _objective = value; }
        }

        

        public Iso27001ControlSection Section
        {
            get { return _section; }
            set { _section = value; }
        }

       

        public IList<Iso27001Control> Controls
        {
            get { return _controls; }
            // Replacing the list does not set Subsection on the new controls.
            set { _controls = value; }
        }

        
    }
}
