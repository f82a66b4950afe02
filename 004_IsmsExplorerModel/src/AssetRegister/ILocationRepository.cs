/*
 * Extends the generic location repository with a lookup by name.
 */
using IsmsExplorer.Infrastructure.RepositoryFramework;

namespace IsmsExplorer.Model.AssetRegister
{
    public interface ILocationRepository : IRepository<Location>
    {
        Location FindBy(string name);
    }
}
