using IsmsExplorer.Infrastructure.RepositoryFramework;
using IsmsExplorer.Model.Iso27001;

namespace IsmsExplorer.Model.RiskRegister
{
    /// <summary>
    /// Iso 27001 specialied version of the repository
    /// This could contain signitures on how to deal with the hierarchical data structure
    /// but for now we just have a method signitucre for returning the collection of SOA Items for an ISMS project
    /// </summary>
    public interface ISoaItemRepository : IRepository<StatementOfApplicability.SoaItem>
    {
        /// <summary>
        /// Builds the whole statement for one project.
        /// </summary>
        StatementOfApplicability GetStatementOfApplicability(int projectID);
    }
}
