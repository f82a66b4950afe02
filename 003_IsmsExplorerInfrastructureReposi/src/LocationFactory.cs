/*
 * Builds a Location from one row of a Locations query. LocationRepository selects and filters by
 * these FieldNames constants, so a renamed column must change here too.
 */
using System.Data;
using IsmsExplorer.Infrastructure.EntityFactoryFramework;
using IsmsExplorer.Infrastructure.Helper;
using IsmsExplorer.Model.AssetRegister;

namespace IsmsExplorer.Infrastructure.Repositories
{
    internal class LocationFactory : IEntityFactory<Location>
    {
        #region IEntityFactory<Location> Members

        public Location BuildEntity(IDataReader reader)
        {
            // ID goes through DataHelper.GetInteger, and Name uses ToString, so a NULL Name gives
            // an empty string.
            Location location = new Location(
                DataHelper.GetInteger(reader[FieldNames.ID]),
                reader[FieldNames.Name].ToString()
                );
            return location;
        }

        #endregion

        internal static class FieldNames
        {
            public const string ID = "ID";
            public const string Name = "Name";
        }
    }
}
