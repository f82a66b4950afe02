/*
 * Turns one row of an AssetCategories query into an AssetCategory. AssetCategoryRepository uses
 * the FieldNames constants here to select, filter and write columns, so both must name the same
 * columns.
 */
using System.Data;
using IsmsExplorer.Infrastructure.EntityFactoryFramework;
using IsmsExplorer.Infrastructure.Helper;
using IsmsExplorer.Model.AssetRegister;

namespace IsmsExplorer.Infrastructure.Repositories
{
    internal class AssetCategoryFactory : IEntityFactory<AssetCategory>
    {
        #region IEntityFactory<AssetCategory> Members

        public AssetCategory BuildEntity(IDataReader reader)
        {
            // Reads the reader's current row only. A NULL Name becomes an empty string through
            // ToString.
            AssetCategory category = new AssetCategory(
                DataHelper.GetInteger(reader[FieldNames.ID]),
                reader[FieldNames.Name].ToString()
                );
            return category;
        }

        #endregion

        internal static class FieldNames
        {
            public const string ID = "ID";
            public const string Name = "Name";
        }
    }
}
