/*
 * Loads and saves risk treatments in the Treatments table and keeps their links to ISO 27001
 * controls in TreatmentApplications. A treatment is found by ID or by its threat, and
 * single-entity loads then attach the treatment's control documentation, fetched from the
 * documentation repository. Saving writes the treatment row first and then rebuilds its control
 * links from IsoControlList. An insert needs the new identity before links can be written, an
 * update deletes every link and reinserts the current list, and a delete removes all links before
 * the row. Link statements splice the IDs straight into SQL text and run one command per control.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using IsmsExplorer.Infrastructure.Helper;
using IsmsExplorer.Infrastructure.RepositoryFramework;
using IsmsExplorer.Model.Iso27001;
using IsmsExplorer.Model.RiskRegister;
using IsmsExplorer.Model.Documents;

namespace IsmsExplorer.Infrastructure.Repositories.RiskRegister
{
    class TreatmentRepository : SqlServerRepositoryBase<Treatment>, ITreatmentRepository
    {
        #region Constructors...

        public TreatmentRepository(IUnitOfWork unitOfWork) : base(unitOfWork) { }
        public TreatmentRepository() : this(null) { }

        #endregion
        
        #region ITreatmentRepository Implementation...

        /// <summary>
        /// Returns the first treatment recorded for the threat, or null when none exists. A null
        /// threat returns null without touching the database, and the debug assertion expects a
        /// positive threat ID.
        /// </summary>
        public Treatment FindBy(Threat threat)
        {
            if (threat != null)
            {
                Debug.Assert(threat != null);
                Debug.Assert((threat.ID > 0));

                StringBuilder strSql = new StringBuilder(GetBaseQuery());
                return BuildEntityFromSql(
                    strSql.AppendFormat(" WHERE {0}={1}", 
                                            "ThreatID",
                                            DataHelper.GetSqlValue(threat.ID)
                                        ).Append(";").ToString());
            }
            else
                return null;

        }

        /// <summary>
        /// Adds one TreatmentApplications row per control, pairing it with the treatment's
        /// ProjectID and ID. Nothing happens for a null treatment or a null or empty list. Existing
        /// links are not checked here, so PersistUpdatedItem removes the old links before calling
        /// this.
        /// </summary>
        public void AssociateIsoControls(Treatment treatment, IList<Iso27001Control> controls)
        {
            if ((treatment != null) && controls != null && controls.Count > 0)
            {
                StringBuilder strSql = new StringBuilder("");
                // The project and treatment IDs are formatted now. ",{0})" is appended afterwards
                // as a literal, so {0} survives this first format call and can take each control
                // ID in the loop.
                strSql.AppendFormat("INSERT INTO TreatmentApplications({0},{1},{2}) VALUES ({3},{4}", 
                                        "ProjectID",
                                        "TreatmentID",
                                        "ControlID", 
                                        treatment.ProjectID,
                                        treatment.ID);
                strSql.Append(",{0})");

                foreach (Iso27001Control control in controls)
                {
                    // For project 3, treatment 7 and control 12 this runs "INSERT INTO
                    // TreatmentApplications(ProjectID,TreatmentID,ControlID) VALUES (3,7,12)".
                    string strCommand = string.Format(strSql.ToString(), control.ID);
                    Database.ExecuteNonQuery(Database.GetSqlStringCommand(strCommand));
                }
            }
        }

        /// <summary>
        /// Deletes the treatment's control links. A null or empty list removes all links for its
        /// ProjectID and ID; otherwise only links whose ControlID is in the list are removed. The
        /// treatment must not be null, because its IDs are read unconditionally.
        /// </summary>
        public void DisassociateIsoControls(Treatment treatment, IList<Iso27001Control> controls)
        {
            StringBuilder strSql = new StringBuilder("DELETE FROM TreatmentApplications");
            strSql.AppendFormat(" WHERE ({0}={1}) AND ({2}={3})", 
                                "ProjectID",
                                treatment.ProjectID,
                                "TreatmentID", 
                                treatment.ID);
            
            if (controls != null && controls.Count > 0)
            {
                // The control IDs are joined with commas, so controls 4 and 9 give " AND
                // (ControlID IN (4,9))". Aggregate without a seed throws on an empty sequence,
                // which the Count check above prevents.
                strSql.AppendFormat(" AND ({0} IN ({1}))",  
                                    "ControlID",
                                    controls.Select<Iso27001Control, string>(x => x.ID.ToString()).Aggregate<string>((x, y) => x + "," + y));
            }

            Database.ExecuteNonQuery(Database.GetSqlStringCommand(strSql.ToString()));
        }

        #endregion

        #region ChildCallbacks...

        /// <summary>
        /// No child columns are mapped, so the base BuildEntityFromReader builds treatments from
        /// their own columns only. Documentation is added by the BuildEntityFromSql override
        /// instead.
        /// </summary>
        protected override void InitialiseChildCallbacks()
        {
            //IsoControl table isn't used in derived SELECT query, so no ChildCallbacks required!
        }

        #endregion

        #region Query/WHERE clause factory methods...
        
        protected override string GetBaseQuery()
        {
            //Note: could also (optionally) get other child data in the main query, 
            //though with a high number of Treatments, this may not be good for performance.
            string strQuery = string.Format("SELECT {0},{1},{2},{3},{4},{5},{6} FROM [Treatments]", 
                                            "ID", 
                                            "ProjectID",
                                            "ThreatID",
                                            "Reference",
                                            "V",
                                            "L",
                                            "I");
            return strQuery;
        }

        /// <summary>
        /// Produces " WHERE ID={0}" for BuildBaseWhereClause to fill, so updates and deletes touch
        /// only the row whose ID matches the treatment.
        /// </summary>
        protected override string GetBaseWhereClause()
        {
            StringBuilder strWhere = new StringBuilder(" WHERE ").Append("ID").Append("={0}");
            return strWhere.ToString();
        }

        #endregion

        #region Build entity (from Sql) overrides...

        /// <summary>
        /// After the base class reads the first row, asks the documentation repository for the
        /// treatment's documents and stores each under its control ID through the treatment's
        /// indexer. A later document with the same control ID replaces the earlier one. When no row
        /// matches, item is null and this step is skipped. Lists built by BuildEntitiesFromSql do
        /// not pass through here.
        /// </summary>
        protected override Treatment BuildEntityFromSql(string sql)
        {
            Treatment item = base.BuildEntityFromSql(sql);

            if (item !=null)
            {
                // The repository is resolved through RepositoryFactory anew on every call.
                IIso27001ControlDocumentationRepository controlDocRepository = RepositoryFactory.GetRepository<IIso27001ControlDocumentationRepository, Iso27001ControlDocumentation>();
                IList<Iso27001ControlDocumentation> iso27001ControlDocumentationList = controlDocRepository.FindByTreatment(item.ProjectID, item.ID);

                foreach (Iso27001ControlDocumentation iso27001ControlDoc in iso27001ControlDocumentationList)
                {
                    Debug.Assert(iso27001ControlDoc.IsoControl != null && iso27001ControlDoc.IsoControl.ID > 0);
                    // Each document must carry a control with a positive ID, because that ID is
                    // the indexer key; the assertion checks this only in debug builds.
                    item[iso27001ControlDoc.IsoControl.ID] = iso27001ControlDoc;
                }
            }

            return item;
        }

        #endregion

        #region Persistence methods...

        protected override void PersistDeletedItem(Treatment item)
        {
            // First remove (ForeignKey) associations (Iso27001Control)
            DisassociateIsoControls(item, null);

            // The links were removed just before this, so no TreatmentApplications row still
            // refers to the treatment when its row is deleted.
            String strSql = string.Format("DELETE FROM [Treatments] {0}", BuildBaseWhereClause(item.ID));
            Database.ExecuteNonQuery(Database.GetSqlStringCommand(strSql));
        }

        /// <summary>
        /// Requires item.Threat to be set with a positive ID, because ThreatID is taken from it.
        /// </summary>
        protected override void PersistNewItem(Treatment item)
        {
            Debug.Assert(item.Threat != null);
            Debug.Assert(item.Threat.ID > 0);

            StringBuilder strSql = new StringBuilder(256);
            strSql.AppendFormat("INSERT INTO [Treatments]({0},{1},{2},{3},{4},{5}) VALUES ({6},{7},{8},{9},{10},{11}); SELECT SCOPE_IDENTITY();",
                                    "ProjectID",
                                    "ThreatID",
                                    "Reference",
                                    "V",
                                    "L",
                                    "I",
                                    DataHelper.GetSqlValue(item.ProjectID),
                                    DataHelper.GetSqlValue(item.Threat.ID),
                                    "@Reference",
                                    DataHelper.GetSqlValue(item.V),
                                    DataHelper.GetSqlValue(item.L),
                                    DataHelper.GetSqlValue(item.I));

            DbCommand cmd = Database.GetSqlStringCommand(strSql.ToString());
            Database.AddInParameter(cmd, "@Reference", DbType.String, (object)item.Reference ?? DBNull.Value);

            // The identity must be stored before AssociateIsoControls runs, because each link row
            // carries item.ID as its TreatmentID.
            item.ID = Convert.ToInt32(Database.ExecuteScalar(cmd));

            AssociateIsoControls(item, item.IsoControlList);            
        }

        /// <summary>
        /// Rewrites every treatment column for item.ID and takes ThreatID from item.Threat, so
        /// Threat must not be null here.
        /// </summary>
        protected override void PersistUpdatedItem(Treatment item)
        {
            StringBuilder strSql = new StringBuilder("UPDATE [Treatments] SET ");
            strSql.AppendFormat("{0}={1},",  "ProjectID", DataHelper.GetSqlValue(item.ProjectID));
            strSql.AppendFormat("{0}={1},",  "ThreatID", DataHelper.GetSqlValue(item.Threat.ID));
            strSql.AppendFormat("{0}={1},",  "Reference", "@Reference");
            strSql.AppendFormat("{0}={1},",  "V", DataHelper.GetSqlValue(item.V));
            strSql.AppendFormat("{0}={1},",  "L", DataHelper.GetSqlValue(item.L));
            strSql.AppendFormat("{0}={1},",  "I", DataHelper.GetSqlValue(item.I));

            strSql.Length -= ",".Length; // Remove Last Comma
            strSql.Append(" ").Append(BuildBaseWhereClause(item.ID));

            DbCommand cmd = Database.GetSqlStringCommand(strSql.ToString());
            Database.AddInParameter(cmd, "@Reference", DbType.String, (object)item.Reference ?? DBNull.Value);

            Database.ExecuteNonQuery(cmd);

            // Deleting every existing link and then reinserting IsoControlList makes the stored
            // links equal the current list. Reversing these two calls would delete the links just
            // inserted.
            DisassociateIsoControls(item, null);
            AssociateIsoControls(item, item.IsoControlList);      
        }

        #endregion
    }
}
