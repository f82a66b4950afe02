using IsmsExplorer.Infrastructure.DomainBase;

namespace IsmsExplorer.Model.AssetRegister
{
    /// <summary>
    /// Represents the idea that not any one person or department is soley
    /// reponsible for the organisational asset inventory. 
    /// 
    /// Role is the term used in Iso27001 as a job title , departments, a 
    /// section of an organisation or a person name.
    /// </summary>
    public class Role : IdNameEntity
    {
        /// <summary>
        /// ID 0 with an empty name marks a role that has not been stored.
        /// </summary>
        public Role() : this(0, string.Empty) { }

        /// <summary>
        /// ID 0 marks a role that has not yet been stored.
        /// </summary>
        public Role(string name) : this(0, name) { }

        public Role(int id, string name) : base(id, name) { }
    }
}
