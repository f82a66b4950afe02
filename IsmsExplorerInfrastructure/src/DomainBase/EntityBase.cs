using System.Runtime.CompilerServices;

namespace IsmsExplorer.Infrastructure.DomainBase
{
    /// <summary>
    /// Base of every domain entity. Some entities override ID to throw, so nothing here reads the
    /// virtual property: the constructors, Equals and GetHashCode use the backing field.
    /// </summary>
    public abstract class EntityBase
    {
        #region Fields...

        private int _id;

        #endregion

        #region Constructors...

        protected EntityBase() { }

        protected EntityBase(int id)
        {
            _id = id;
        }

        #endregion

        #region Properties...

        /// <summary>
        /// 0 marks an entity that has not yet been stored.
        /// </summary>
        public virtual int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        #endregion

        #region Overrides...

        /// <summary>
        /// Two stored entities of the same type with the same ID are equal, so separately loaded
        /// copies match; an entity not yet stored (ID 0) is equal only to itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            EntityBase other = obj as EntityBase;
            if (ReferenceEquals(other, null) || other.GetType() != GetType())
                return false;
            if (_id == 0 || other._id == 0)
                return ReferenceEquals(this, other);
            return _id == other._id;
        }

        public override int GetHashCode()
        {
            return _id == 0 ? RuntimeHelpers.GetHashCode(this) : _id;
        }

        #endregion
    }
}
