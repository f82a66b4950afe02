using System;
using IsmsExplorer.Infrastructure.DomainBase;

namespace IsmsExplorer.Model.AssetRegister
{
    /// <summary>
    /// Represents the category of assets. A collection of simmilar assets that are of the same category.
    /// 
    /// This should have been called Category but it turns out this name already in use in vs2005. A Category 
    /// object is what would have been used to identify an asset category (where to in vs2005 a sting has to be used for this purpose)
    /// </summary>
    public class AssetCategory : IdNameEntity
    {
        /// <summary>
        /// ID 0 with an empty name marks a category that has not yet been stored.
        /// </summary>
        public AssetCategory() : this(0, String.Empty) { }

        /// <summary>
        /// Only the name is known here; ID 0 marks it as not yet stored.
        /// </summary>
        public AssetCategory(string name) : this(0, name) { }

        public AssetCategory(int id, string name) : base(id, name) { }
    }
}
