/*
 * Extends the generic role repository with a lookup by name.
 */
using IsmsExplorer.Infrastructure.RepositoryFramework;

namespace IsmsExplorer.Model.AssetRegister
{
    public interface IRoleRepository : IRepository<Role>
    {
        Role FindBy(string name);
    }
}
