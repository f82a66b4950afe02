/*
 * Models a leaf control of the ISO 27001 tree that is linked to its parent subsection, with
 * equality and hashing based on the reference ID alone rather than the numeric ID. Equals defers
 * to operator ==, which also requires the same runtime type. Two instances with the same reference
 * ID therefore compare equal even when their IDs, names or descriptions differ. Clone builds a
 * copy that shares the original's subsection.
 */
using System;

namespace IsmsExplorer.Model.Iso27001
{
    public class Iso27001Control : Iso27001ControlBase, ICloneable
    {
        public Iso27001Control(int id, string referenceID, string name, string description, Iso27001ControlSubsection subsection)
            : base (id, referenceID, name)
        {
            Description = description;

            Subsection = subsection;
        }



        /// <summary>
        /// Leaves Subsection null; it can be set later through its public setter.
        /// </summary>
        public Iso27001Control(int id, string referenceID, string name, string description)
            : this(id, referenceID, name, description, null)
        { }

        private string _description;

        public string Description
        {
            get { return _description; }
            // The protected setter means only the constructors here or a subclass can change the
            // description after creation.
            protected set { _description = value; }
        }

        private Iso27001ControlSubsection _subsection;

        public Iso27001ControlSubsection Subsection
        {
            get { return _subsection; }
            set { _subsection = value; }
        }



        #region Overrides
        public override bool Equals(object obj)
        {
            if (obj == null || ! (obj is Iso27001Control))
            {
                return false;
            }
            else
            {
                return this == (Iso27001Control)obj;
            }
        }

        public static bool operator ==(Iso27001Control l, Iso27001Control r)
        {
            // Casting to object makes these checks compare references instead of calling this
            // operator again, which would recurse without end.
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
            // An instance of a subclass never equals a plain control, even with the same reference
            // ID.
            if (l.GetType() != r.GetType())
            {
                return false;
            }

            return l.ReferenceID == r.ReferenceID ? true : false;
        }

        public static bool operator !=(Iso27001Control l, Iso27001Control r)
        {
            return ! (l == r);
        }

        /// <summary>
        /// Hashes the same field that == compares, so equal controls produce equal hash codes in
        /// dictionaries and sets.
        /// </summary>
        public override int GetHashCode()
        {
            return ReferenceID.GetHashCode();
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // Passes the same Subsection reference, so the clone and the original point to one
            // parent object.
            return new Iso27001Control(ID, ReferenceID, Name, Description, Subsection);
        }

        #endregion
    }
}
