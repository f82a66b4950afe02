/*
 * Builds a Role from one reader row of the Roles table, whose columns RoleRepository names through
 * the FieldNames constants below.
 */
using System.Data;
using IsmsExplorer.Infrastructure.EntityFactoryFramework;
using IsmsExplorer.Infrastructure.Helper;
using IsmsExplorer.Model.AssetRegister;

namespace IsmsExplorer.Infrastructure.Repositories
{
    internal class RoleFactory : IEntityFactory<Role>
    {
        #region IEntityFactory<Role> Members

        public Role BuildEntity(IDataReader reader)
        {
            // Reads the current row only, since the caller advances the reader. A NULL Name
            // becomes an empty string.
            Role role = new Role(
                DataHelper.GetInteger(reader[FieldNames.ID]),
                reader[FieldNames.Name].ToString()
                );
            return role;
        }

        #endregion

        internal static class FieldNames
        {
            public const string ID = "ID";
            public const string Name = "Name";
        }
    }
}
