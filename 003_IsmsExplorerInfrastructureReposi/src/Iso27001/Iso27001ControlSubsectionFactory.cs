/*
 * Builds an Iso27001ControlSubsection from the current reader row, taking ID, ReferenceID, Name
 * and Objective. The caller advances the reader, and this factory only reads columns by name, so
 * each of those columns must exist in the query's result set.
 */
using System.Data;
using IsmsExplorer.Infrastructure.EntityFactoryFramework;
using IsmsExplorer.Model.Iso27001;
using IsmsExplorer.Infrastructure.Helper;

namespace IsmsExplorer.Infrastructure.Repositories.Iso27001
{
    class Iso27001ControlSubsectionFactory : IEntityFactory<Iso27001ControlSubsection>
    {
        #region FieldNames...

        internal static class FieldNames
        {
            public const string ID = "ID";
            public const string ReferenceID = "ReferenceID";
            public const string Name = "Name";
            public const string Objective = "Objective";
            public const string SectionID = "SectionID";
        }

        #endregion

        #region IEntityFactory Implementation...
        
        public Iso27001ControlSubsection BuildEntity(IDataReader reader)
        {
            // A NULL Objective, Name or ReferenceID reaches the constructor as an empty string,
            // because DBNull's ToString returns one.
            return new Iso27001ControlSubsection(DataHelper.GetInteger(reader[FieldNames.ID]), 
                                                reader[FieldNames.ReferenceID].ToString(),
                                                reader[FieldNames.Name].ToString(),
                                                reader[FieldNames.Objective].ToString());
        }

        #endregion
    }
}
