/*
 * Turns the current row of a data reader into an Iso27001ControlSection from its ID, ReferenceID
 * and Name columns. The caller must already have positioned the reader on a row.
 */
using System.Data;
using IsmsExplorer.Infrastructure.EntityFactoryFramework;
using IsmsExplorer.Model.Iso27001;
using IsmsExplorer.Infrastructure.Helper;

namespace IsmsExplorer.Infrastructure.Repositories.Iso27001
{
    class Iso27001ControlSectionFactory : IEntityFactory<Iso27001ControlSection>
    {
        #region FieldNames...

        internal static class FieldNames
        {
            public const string ID = "ID";
            public const string ReferenceID = "ReferenceID";
            public const string Name = "Name";
        }

        #endregion

        #region IEntityFactory Implementation...
        
        public Iso27001ControlSection BuildEntity(IDataReader reader)
        {
            // The ID passes through DataHelper.GetInteger, and NULL text columns come back as
            // empty strings through ToString.
            return new Iso27001ControlSection(DataHelper.GetInteger(reader[FieldNames.ID]), 
                                            reader[FieldNames.ReferenceID].ToString(), 
                                            reader[FieldNames.Name].ToString());
        }

        #endregion
    }
}
