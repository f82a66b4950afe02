/*
 * Serves as the common base for sections, subsections and controls. It holds a reference ID and a
 * name that only the constructor or subclasses can set, and it orders instances by numeric ID.
 */
using System;

using IsmsExplorer.Infrastructure.DomainBase;

namespace IsmsExplorer.Model.Iso27001
{
    public abstract class Iso27001ControlBase : EntityBase, IComparable
    {
        public Iso27001ControlBase (int id, string referenceID, string name)
            : base(id)
        {
            ReferenceID = referenceID;
            Name = name;
        }

        


        private string _referenceID;

        public string ReferenceID
        {
            get { return _referenceID; }
            protected set { _referenceID = value; }
        }




        private string _name;

        public string Name
        {
            get { return _name; }
            protected set { _name = value; }
        }


        #region IComparable Members

        public int CompareTo(object obj)
        {
            Iso27001ControlBase iso27001ObjectiveBase = obj as Iso27001ControlBase;
            if (iso27001ObjectiveBase != null)
            {
                // Math.Sign reduces the difference to -1, 0 or 1; for example, IDs 3 and 7 give
                // -4, which is returned as -1.
                return Math.Sign(ID - iso27001ObjectiveBase.ID);
            }
            // Reached for null or any object that is not a control node, since the as cast yields
            // null in both cases.
            throw new ArgumentException("object to compare with is not Iso27001ControlBase");
        }

        #endregion
    }
}
