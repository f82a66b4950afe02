/*
 * Builds an Asset from the current row of a data reader, taking the ID, Name and ValueCIA columns,
 * while FieldNames lists the column names for Asset rows.
 */
using System.Data;
using IsmsExplorer.Infrastructure.EntityFactoryFramework;
using IsmsExplorer.Infrastructure.Helper;
using IsmsExplorer.Model.AssetRegister;

namespace IsmsExplorer.Infrastructure.Repositories
{
    internal class AssetFactory : IEntityFactory<Asset>
    {
        #region IEntityFactory<Asset> Members

        public Asset BuildEntity(IDataReader reader)
        {
            // ValueCIA is found by ordinal and read with GetInt32, so the column must be present
            // and hold a non-null 32-bit integer or the read throws. Of the FieldNames columns,
            // only ID, Name and ValueCIA reach the constructor.
            Asset asset = new Asset(
                            DataHelper.GetInteger(reader[FieldNames.ID]),
                            reader[FieldNames.Name].ToString(),
                            reader.GetInt32(reader.GetOrdinal("ValueCIA"))
                            );
            return asset;
        }

        #endregion

        internal static class FieldNames
        {
            public const string ID = "ID";
            public const string Name = "Name";
            public const string ValueCIA = "ValueCIA";
            public const string CategoryID = "CategoryID";
            public const string OwnerRoleID = "OwnerRoleID";
            public const string LocationID = "LocationID";
            public const string ProjectID = "ProjectID";
        }
    }
}
