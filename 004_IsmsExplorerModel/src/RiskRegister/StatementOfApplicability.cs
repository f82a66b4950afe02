using System.Collections.Generic;


namespace IsmsExplorer.Model.RiskRegister
{
    /// <summary>
    /// All the individual controls to be included in a SoA of a risk register are 
    /// given in the Iso27001-2005 specification form. They are  organised according
    /// to the Iso27001-1005 control section and subsection they belong to. 
    /// There is no official Iso27001 specified SoA file format that the SoA controls are output to. 
    /// 
    /// In this Model for the Iso27001ExplorerTool the SoA is a collection of Iso27001 controls esach 
    /// of which has additional information that is relevant to the risk register of a particular project.
    /// 
    /// A particular RiskRegister will either include or exclude an Iso27001 control depending on 
    /// whether it has a valid threat-to-project association. In other words if any such associations exist
    /// then this SoA will not be empty;
    /// </summary>
    public class StatementOfApplicability
    {
        /// <summary>
        /// Description  of what needs to be included in a SoAItem is given in the 
        /// Iso27001 SoA definition
        /// </summary>
        public class SoaItem : IsmsExplorer.Infrastructure.DomainBase.EntityBase
        {
            /// <summary>
            /// Nothing here checks that every item in one statement carries the same ProjectID.
            /// </summary>
            private int _projectID;
            /// <summary>
            /// The Riskregister project ID with which this SoS item is associated
            /// </summary>
            public int ProjectID
            {
                get { return _projectID; }
                set { _projectID = value; }
            }

            /// <summary>
            /// Only the control's ID is held, not the control object, so resolving it needs a
            /// repository lookup.
            /// </summary>
            private int _controlID;
            /// <summary>
            /// The ID of the Iso27001 control this SoA item is refering to
            /// </summary>
            public int ControlID
            {
                get { return _controlID; }
                set { _controlID = value; }
            }

            /// <summary>
            /// A new SoAItem created with no ID assigned to it.
            /// </summary>
            public SoaItem()
                : this(0)
            { }

            /// <summary>
            /// Constructor that allows the syatem to assign it an ID
            /// </summary>
            /// <param name="id"></param>
            public SoaItem(int id)
                : base(id)
            { }


            private string _description;
            /// <summary>
            /// A description of the Iso27001 control that this Item is referring to. 
            /// The description can be copied from the Iso27001 Specs, or created or updated
            /// </summary>
            public string Description
            {
                get { return _description; }
                set { _description = value; }
            }

            /// <summary>
            /// Defaults to false, so a new item counts as not adopted until it is set.
            /// </summary>
            private bool _adopted;
            /// <summary>
            /// Whether or not the control has been adopted by the organisation. 
            /// True=we're using this after appropriate checks, false=we're not
            /// </summary>
            public bool Adopted
            {
                get { return _adopted; }
                set { _adopted = value; }
            }

            private string _justification;
            /// <summary>
            /// Why is this control adopted, or if it is not, what makes it inapplicable
            /// </summary>
            public string Justification
            {
                get { return _justification; }
                set { _justification = value; }
            }

            private string _reference;
            /// <summary>
            /// A refernce to the documents that back up the adopted control
            /// </summary>
            public string Reference
            {
                get { return _reference; }
                set { _reference = value; }
            }
        }

        /// <summary>
        /// The list is handed out as is, so callers can add items for any project directly.
        /// </summary>
        private List<SoaItem> _items;
        /// <summary>
        /// A collection of SoAItems referring to relevant Iso27001 controls of the Isms-Configured RiskRegister project
        /// </summary>
        public List<SoaItem> Items
        {
            get { return _items; }
            protected set { _items = value; }
        }

        /// <summary>
        /// The RiskRegister project ID with which every SoAItem is associated
        /// </summary>
        public int ProjectID
        {
            get
            {
                // Reads the project from the first item alone; an empty statement reports 0, which
                // cannot be told apart from a real project ID of 0.
                return Items.Count > 0 ? Items[0].ProjectID : 0;
            }
        }



        /// <summary>
        /// Create a new, empty Statement Of Applicability object
        /// </summary>
        public StatementOfApplicability()
        {
            // Starts empty so that Items and ProjectID never meet a null list.
            Items = new List<SoaItem>();
        }
    }
}
