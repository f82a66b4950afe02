using IsmsExplorer.Infrastructure.RepositoryFramework;

namespace IsmsExplorer.Model.Projects
{
    /// <summary>
    /// A repository of Project objects
    /// </summary>
    public interface IProjectRepository : IRepository<Project>
    {
        /// <summary>
        /// Looks up by name.
        /// </summary>
        Project FindBy(string name);
    }
}
