using IsmsExplorer.Infrastructure.DomainBase;

namespace IsmsExplorer.Infrastructure.RepositoryFramework
{
    /// <summary>
    /// Collects the changes repositories register and writes them all on Commit.
    /// </summary>
    public interface IUnitOfWork
    {
        void RegisterAdded(EntityBase entity, IUnitOfWorkRepository repository);
        void RegisterUpdated(EntityBase entity, IUnitOfWorkRepository repository);
        void RegisterRemoved(EntityBase entity, IUnitOfWorkRepository repository);
        void Commit();
    }
}
