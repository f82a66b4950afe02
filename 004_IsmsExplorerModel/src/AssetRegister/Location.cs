using System;
using IsmsExplorer.Infrastructure.DomainBase;

namespace IsmsExplorer.Model.AssetRegister
{
    /// <summary>
    /// Captures the physical location of assets
    /// </summary>
    public class Location : IdNameEntity
    {
        /// <summary>
        /// Defaults to ID 0 and an empty name, marking a location not yet stored.
        /// </summary>
        public Location() : this(0, String.Empty) { }

        /// <summary>
        /// ID 0 here likewise marks a location that has not been stored.
        /// </summary>
        public Location(string name) : this(0, name) { }

        public Location(int id, string name) : base(id, name) { }

    }
}
