/*
 * Maps the current row of a data reader onto an Iso27001Control by reading the columns named in
 * FieldNames and passing them to the control's constructor. The factory holds no state, so one
 * instance can serve any number of rows.
 */
using System.Data;
using IsmsExplorer.Infrastructure.EntityFactoryFramework;
using IsmsExplorer.Model.Iso27001;
using IsmsExplorer.Infrastructure.Helper;

namespace IsmsExplorer.Infrastructure.Repositories.Iso27001
{
    class Iso27001ControlFactory : IEntityFactory<Iso27001Control>
    {
        #region FieldNames...

        internal static class FieldNames
        {
            public const string ID = "ID";
            public const string ReferenceID = "ReferenceID";
            public const string Name = "Name";
            public const string Description = "Description";
            public const string SubsectionID = "SubsectionID";
        }

        #endregion

        #region IEntityFactory Implementation...
        
        public Iso27001Control BuildEntity(IDataReader reader)
        {
            // The ID goes through DataHelper.GetInteger, while the text columns use ToString, so a
            // database NULL reaches the constructor as an empty string rather than null.
            return new Iso27001Control(DataHelper.GetInteger(reader[FieldNames.ID]), 
                                        reader[FieldNames.ReferenceID].ToString(), 
                                        reader[FieldNames.Name].ToString(), 
                                        reader[FieldNames.Description].ToString());
        }
        #endregion
    }
}
