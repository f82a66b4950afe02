using System.Collections.Generic;
using IsmsExplorer.Infrastructure.RepositoryFramework;
using IsmsExplorer.Model.AssetRegister;

namespace IsmsExplorer.Model.RiskRegister
{
    /// <summary>
    /// Threat management specific repository file - mainly for inmemory storage purposes.
    /// </summary>
    public interface IThreatRepository : IRepository<Threat>
    {
        /// <summary>
        /// Finds the threats that act on the given asset.
        /// </summary>
        IList<Threat> FindBy(Asset asset);
    }
}
