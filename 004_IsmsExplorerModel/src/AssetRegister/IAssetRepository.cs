/*
 * Adds project-scoped asset lookups to the generic repository: one asset by name within a project,
 * or all of a project's assets.
 */
using System.Collections.Generic;

using IsmsExplorer.Infrastructure.RepositoryFramework;
using IsmsExplorer.Model.Projects;

namespace IsmsExplorer.Model.AssetRegister
{
    public interface IAssetRepository : IRepository<Asset>
    {
        Asset FindBy(string name, Project project);

        IList<Asset> FindBy(Project project);
    }
}
