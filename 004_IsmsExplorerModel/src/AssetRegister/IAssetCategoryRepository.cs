/*
 * Extends the generic repository for asset categories with a lookup by name.
 */
using IsmsExplorer.Infrastructure.RepositoryFramework;

namespace IsmsExplorer.Model.AssetRegister
{
    public interface IAssetCategoryRepository : IRepository<AssetCategory>
    {
        AssetCategory FindBy(string name);
    }
}
