namespace IsmsExplorer.Infrastructure.DomainBase
{
    /// <summary>
    /// An object shown and edited by its name.
    /// </summary>
    public interface INamedObject
    {
        string Name { get; }
    }
}
