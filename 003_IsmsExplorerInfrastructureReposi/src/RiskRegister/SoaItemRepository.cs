/*
 * Stores and loads statement-of-applicability items in the SoAs table. Reads share one SELECT from
 * GetBaseQuery, narrowed by a WHERE clause, and the base class's reader loop turns each row into
 * an item. GetStatementOfApplicability gathers every row for a project into a single
 * StatementOfApplicability. Writes go through the three Persist overrides, which splice numeric
 * and flag values into the SQL text but pass the three free-text columns as command parameters,
 * with null sent as DBNull. An insert reads back the new identity into the item's ID, and later
 * updates and deletes locate the row by that ID.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Text;
using IsmsExplorer.Model.RiskRegister;
using IsmsExplorer.Infrastructure.RepositoryFramework;
using IsmsExplorer.Infrastructure.Helper;

namespace IsmsExplorer.Infrastructure.Repositories.RiskRegister
{
    class SoaItemRepository : SqlServerRepositoryBase<StatementOfApplicability.SoaItem>, ISoaItemRepository
    {
        #region Constructors...

        public SoaItemRepository(IUnitOfWork unitOfWork) : base(unitOfWork) { }
        public SoaItemRepository() : this(null) { }

        #endregion

        #region ISoaItemRepository Implementation...

        /// <summary>
        /// Returns a new StatementOfApplicability whose Items hold every SoAs row for the project.
        /// A project with no rows yields an object with an empty list, never null.
        /// </summary>
        public StatementOfApplicability GetStatementOfApplicability(int projectID)
        {
            StatementOfApplicability soa = new StatementOfApplicability();

            StringBuilder strSql = new StringBuilder(GetBaseQuery());
            // For project 5 this appends " WHERE ProjectID=" followed by the text GetSqlValue
            // returns for 5, then a semicolon.
            strSql.AppendFormat(" WHERE {0}={1}", "ProjectID", DataHelper.GetSqlValue(projectID)).Append(";");

            soa.Items.AddRange(BuildEntitiesFromSql(strSql.ToString()));

            return soa;
        }

        #endregion

        #region ChildCallbacks...

        /// <summary>
        /// With no callbacks registered, BuildEntityFromReader skips the child-data step, so items
        /// carry only their own columns.
        /// </summary>
        protected override void InitialiseChildCallbacks()
        {
            //IsoControl table isn't used in derived SELECT query, so no ChildCallbacks required...
        }

        #endregion

        #region Query/WHERE clause factory methods...

        protected override string GetBaseQuery()
        {
            //Note: could also (optionally) get other child data in the main query, 
            //though with a high number of SoA items, this may not be good for performance.
            string strQuery = string.Format("SELECT {0},{1},{2},{3},{4},{5},{6} FROM [SoAs]",
                                            "ID",
                                            "ProjectID",
                                            "ControlID",
                                            "Description",
                                            "Adopted",
                                            "Justification",
                                            "Reference");
            return strQuery;
        }

        /// <summary>
        /// Holds a {0} placeholder that BuildBaseWhereClause fills with the item ID, giving " WHERE
        /// ID=" plus that ID's SQL text.
        /// </summary>
        protected override string GetBaseWhereClause()
        {
            StringBuilder strWhere = new StringBuilder(" WHERE ").Append("ID").Append("={0}");
            return strWhere.ToString();
        }

        #endregion

        #region Persistence methods...

        protected override void PersistDeletedItem(StatementOfApplicability.SoaItem item)
        {

            // Deletes only the row whose ID matches the item, so the item must already carry its
            // database ID.
            String strSql = string.Format("DELETE FROM [SoAs] {0}", BuildBaseWhereClause(item.ID));
            Database.ExecuteNonQuery(Database.GetSqlStringCommand(strSql));
        }

        protected override void PersistNewItem(StatementOfApplicability.SoaItem item)
        {
            StringBuilder strSql = new StringBuilder(256);
            // Placeholders {0} to {5} are column names and {6} to {11} the values. The trailing
            // SELECT SCOPE_IDENTITY() returns the identity generated by this insert as the batch's
            // scalar result.
            strSql.AppendFormat("INSERT INTO [SoAs]({0},{1},{2},{3},{4},{5}) VALUES ({6},{7},{8},{9},{10},{11}); SELECT SCOPE_IDENTITY();",
                                    "ProjectID",
                                    "ControlID",
                                    "Description",
                                    "Adopted",
                                    "Justification",
                                    "Reference",
                                    DataHelper.GetSqlValue(item.ProjectID),
                                    DataHelper.GetSqlValue(item.ControlID),
                                    "@Description",
                                    DataHelper.GetSqlValue(item.Adopted),
                                    "@Justification",
                                    "@Reference");
            
            // Only in debug builds, and only for items that are not adopted, the generated INSERT
            // text is written to the debug output.
            Debug.WriteLineIf(!item.Adopted, strSql.ToString());

            DbCommand cmd = Database.GetSqlStringCommand(strSql.ToString());
            // Parameter names must match the @ markers written into the SQL above. A null string
            // is sent as DBNull, so the column stores NULL.
            Database.AddInParameter(cmd, "@Description", DbType.String, (object)item.Description ?? DBNull.Value);
            Database.AddInParameter(cmd, "@Justification", DbType.String, (object)item.Justification ?? DBNull.Value);
            Database.AddInParameter(cmd, "@Reference", DbType.String, (object)item.Reference ?? DBNull.Value);

            // ExecuteScalar returns the SCOPE_IDENTITY value, and Convert.ToInt32 turns it into
            // the item's new ID, which later updates and deletes use to find the row.
            item.ID = Convert.ToInt32(Database.ExecuteScalar(cmd));
        }

        /// <summary>
        /// Rewrites every column of the row matching item.ID, including ProjectID and ControlID, so
        /// the item must hold its complete current state.
        /// </summary>
        protected override void PersistUpdatedItem(StatementOfApplicability.SoaItem item)
        {
            StringBuilder strSql = new StringBuilder("UPDATE [SoAs] SET ");
            strSql.AppendFormat("{0}={1},", "ProjectID", DataHelper.GetSqlValue(item.ProjectID));
            strSql.AppendFormat("{0}={1},", "ControlID", DataHelper.GetSqlValue(item.ControlID));
            strSql.AppendFormat("{0}={1},", "Description", "@Description");
            strSql.AppendFormat("{0}={1},", "Adopted", DataHelper.GetSqlValue(item.Adopted));
            strSql.AppendFormat("{0}={1},", "Justification", "@Justification");
            strSql.AppendFormat("{0}={1},", "Reference", "@Reference");

            // Each SET entry ends with a comma. Dropping the last one leaves
            // "...,Reference=@Reference" directly before the WHERE clause.
            strSql.Length -= ",".Length; // Remove Last Comma
            strSql.Append(" ").Append(BuildBaseWhereClause(item.ID));

            DbCommand cmd = Database.GetSqlStringCommand(strSql.ToString());
            Database.AddInParameter(cmd, "@Description", DbType.String, (object)item.Description ?? DBNull.Value);
            Database.AddInParameter(cmd, "@Justification", DbType.String, (object)item.Justification ?? DBNull.Value);
            Database.AddInParameter(cmd, "@Reference", DbType.String, (object)item.Reference ?? DBNull.Value);

            Database.ExecuteNonQuery(cmd);
        }

        #endregion
    }
}
