using IsmsExplorer.Infrastructure.DomainBase;

namespace IsmsExplorer.Infrastructure.RepositoryFramework
{
    /// <summary>
    /// What a unit of work calls on commit to write a registered change.
    /// </summary>
    public interface IUnitOfWorkRepository
    {
        void PersistNewItem(EntityBase item);
        void PersistUpdatedItem(EntityBase item);
        void PersistDeletedItem(EntityBase item);
    }
}
