using System;
using System.Collections.Generic;
using IsmsExplorer.Infrastructure.DomainBase;
using IsmsExplorer.Infrastructure.RepositoryFramework;

namespace IsmsExplorer.Infrastructure
{
    /// <summary>
    /// Keeps the registered changes in order, each on the very instance registered (many new
    /// entities share ID 0), and writes them in that order on Commit.
    /// </summary>
    public class UnitOfWork : IUnitOfWork
    {
        private readonly List<Action> _pending = new List<Action>();

        public void RegisterAdded(EntityBase entity, IUnitOfWorkRepository repository)
        {
            _pending.Add(() => repository.PersistNewItem(entity));
        }

        public void RegisterUpdated(EntityBase entity, IUnitOfWorkRepository repository)
        {
            _pending.Add(() => repository.PersistUpdatedItem(entity));
        }

        public void RegisterRemoved(EntityBase entity, IUnitOfWorkRepository repository)
        {
            _pending.Add(() => repository.PersistDeletedItem(entity));
        }

        /// <summary>
        /// The pending list is emptied before writing, so a failed write is not replayed by the
        /// next commit.
        /// </summary>
        public void Commit()
        {
            Action[] pending = _pending.ToArray();
            _pending.Clear();
            foreach (Action persist in pending)
                persist();
        }
    }
}
