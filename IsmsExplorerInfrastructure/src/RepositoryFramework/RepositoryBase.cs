/*
 * Concrete repositories supply the queries and the three protected write methods, while the base
 * turns Add, Remove and the indexer's setter into registrations on the unit of work. Each
 * registration passes this repository, so the unit of work's Commit calls back through the
 * IUnitOfWorkRepository members, which hand the entity to those write methods. Nothing reaches
 * storage before that commit.
 */
using System.Collections.Generic;
using IsmsExplorer.Infrastructure.DomainBase;

namespace IsmsExplorer.Infrastructure.RepositoryFramework
{
    /// <summary>
    /// Changes go through the unit of work given at construction; a repository made without one
    /// only reads, and Add, Remove and updates through the indexer do nothing.
    /// </summary>
    public abstract class RepositoryBase<T> : IRepository<T>, IUnitOfWorkRepository where T : EntityBase
    {
        #region Fields...

        protected IUnitOfWork _unitOfWork;

        #endregion

        #region Constructors...

        protected RepositoryBase() : this(null) { }

        protected RepositoryBase(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        #endregion

        #region IRepository<T> Members

        public abstract T FindBy(object key);

        public abstract IList<T> FindAll();

        public virtual T this[object key]
        {
            get
            {
                return FindBy(key);
            }
            // The lookup uses the key given, not value's ID: a null result sends value to Add, and
            // anything else registers value as updated.
            set
            {
                if (FindBy(key) == null)
                {
                    Add(value);
                }
                else if (_unitOfWork != null)
                {
                    _unitOfWork.RegisterUpdated(value, this);
                }
            }
        }

        public void Add(T item)
        {
            if (_unitOfWork != null)
                _unitOfWork.RegisterAdded(item, this);
        }

        public void Remove(T item)
        {
            if (_unitOfWork != null)
                _unitOfWork.RegisterRemoved(item, this);
        }

        #endregion

        #region IUnitOfWorkRepository Members

        /// <summary>
        /// Explicit, so these stay off the repository's public surface; the cast to T holds because
        /// every registration made here passes a T.
        /// </summary>
        void IUnitOfWorkRepository.PersistNewItem(EntityBase item)
        {
            PersistNewItem((T)item);
        }

        void IUnitOfWorkRepository.PersistUpdatedItem(EntityBase item)
        {
            PersistUpdatedItem((T)item);
        }

        void IUnitOfWorkRepository.PersistDeletedItem(EntityBase item)
        {
            PersistDeletedItem((T)item);
        }

        #endregion

        #region PersistenceMethods...

        protected abstract void PersistNewItem(T item);
        protected abstract void PersistUpdatedItem(T item);
        protected abstract void PersistDeletedItem(T item);

        #endregion
    }
}
