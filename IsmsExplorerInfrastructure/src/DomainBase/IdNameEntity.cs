namespace IsmsExplorer.Infrastructure.DomainBase
{
    /// <summary>
    /// An entity known by its ID and a name.
    /// </summary>
    public abstract class IdNameEntity : EntityBase, INamedObject
    {
        protected IdNameEntity(int id, string name)
            : base(id)
        {
            Name = name;
        }

        public string Name { get; set; }
    }
}
