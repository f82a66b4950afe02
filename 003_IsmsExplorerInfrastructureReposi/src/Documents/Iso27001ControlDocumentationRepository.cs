/*
 * Reads and writes the links between an ISO 27001 control and the ISMS documents of a project,
 * held in the Iso27001ControlDocuments table. Loading an entity combines this table with two other
 * repositories: the control repository fills IsoControl, and the document link repository supplies
 * the documents. Writes keep one table row per (project, control, document) triple. An update
 * therefore deletes all rows for the project and control, then inserts one row per current
 * document. The inherited single-key lookups throw, so callers go through the project and control
 * pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using IsmsExplorer.Infrastructure.RepositoryFramework;
using IsmsExplorer.Model.Documents;
using IsmsExplorer.Infrastructure.Helper;
using IsmsExplorer.Model.Iso27001;
using IsmsExplorer.Infrastructure.DomainBase;

namespace IsmsExplorer.Infrastructure.Repositories.Documents
{
    class Iso27001ControlDocumentationRepository : SqlServerRepositoryBase<Iso27001ControlDocumentation>, IIso27001ControlDocumentationRepository
    {
        #region Initialisation

        public Iso27001ControlDocumentationRepository(IUnitOfWork unitOfWork)
            : base(unitOfWork)
        {
        }

        /// <summary>
        /// Passes a null unit of work. With no unit of work, the indexer setter cannot register
        /// updates for rows that already exist.
        /// </summary>
        public Iso27001ControlDocumentationRepository()
            : this(null)
        {
        }

        #endregion

        #region Implementation of RepositoryBase<Iso27001ControlDocumentation>

        public override Iso27001ControlDocumentation FindBy(object id)
        {
            throw new NotImplementedException("");
        }

        public override IList<Iso27001ControlDocumentation> FindAll()
        {
            throw new NotImplementedException("");
        }

        public override Iso27001ControlDocumentation this[object id]
        {
            get
            {
                throw new NotImplementedException("");
            }
            set
            {
                throw new NotImplementedException("");
            }
        }

        #endregion

        #region Implementation of IIso27001ControlDocumentationRepository

        /// <summary>
        /// Runs no query on the documentation table itself. The entity is assembled from the
        /// control lookup and from the document link repository, so a control with no linked
        /// documents still gives an entity with an empty document list.
        /// </summary>
        public Iso27001ControlDocumentation FindByControl(int projectID, int controlID)
        {
            Iso27001ControlDocumentation isoControl = new Iso27001ControlDocumentation();
            isoControl.ProjectID = projectID;
            // controlID is boxed to object here to match the callback signature, and
            // AppendIso27001Control casts it back to int.
            AppendIso27001Control(isoControl, controlID);

            // The link repository is taken from RepositoryFactory on every call rather than held
            // in a field.
            IIsmsDocumentLinkRepository repos = RepositoryFactory.GetRepository<IIsmsDocumentLinkRepository, IsmsDocumentLink>();
            IList<IsmsDocumentLink> docs = 
                repos.GetDocumentsForIso27001Control(projectID, controlID);
            foreach(IsmsDocumentLink doc in docs)
            {
                isoControl.AddDocument(doc);
            }

            return isoControl;
        }

        /// <summary>
        /// Returns true if at least one document row exists for the pair. For project 3 and control
        /// 7 the query is "SELECT TOP 1 DocumentID FROM [Iso27001ControlDocuments] WHERE
        /// ProjectID=… AND ControlID=…", with the values formatted by DataHelper.GetSqlValue, and
        /// the result is simply whether Read finds a row.
        /// </summary>
        public bool ExistFor(int projectID, int controlID)
        {
            string Sql = string.Format("SELECT TOP 1 {0} FROM [Iso27001ControlDocuments] WHERE {1}={2} AND {3}={4}",
                Iso27001ControlDocumentationFactory.FieldNames.DocumentID,Iso27001ControlDocumentationFactory.FieldNames.ProjectID,
                DataHelper.GetSqlValue(projectID),Iso27001ControlDocumentationFactory.FieldNames.ControlID,
                DataHelper.GetSqlValue(controlID));
            // The using block disposes the reader even though the method returns from inside it.
            using (IDataReader reader = ExecuteReader(Sql))
            {
                return (reader.Read());
            }
        }

        /// <summary>
        /// The getter always rebuilds the entity from the database. The setter chooses between
        /// insert and update depending on whether any row exists yet for the pair.
        /// </summary>
        public Iso27001ControlDocumentation this[int projectID, int controlID]
        {
            get
            {
                return FindByControl(projectID, controlID);
            }
            set
            {
                // A pair with no rows is added through the base Add. A pair with existing rows is
                // only registered as updated when a unit of work exists; otherwise the set has no
                // effect.
                if (!ExistFor(projectID, controlID))
                {
                    Add(value);
                }
                else
                {
                    if (_unitOfWork != null)
                    {
                        _unitOfWork.RegisterUpdated(value, this);
                    }
                }
            }
        }

        /// <summary>
        /// The right join keeps every treatment application, so a control with no documents still
        /// yields a row. DISTINCT gives one row per control however many documents it has, and
        /// each entity loads all of its control's documents.
        /// </summary>
        public IList<Iso27001ControlDocumentation> FindByTreatment(int projectID, int treatmentID)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("SELECT DISTINCT Tas.{0}, Tas.{1}",
                Iso27001ControlDocumentationFactory.FieldNames.ProjectID,
                Iso27001ControlDocumentationFactory.FieldNames.ControlID)

                .Append(" FROM Iso27001ControlDocuments Docs RIGHT JOIN TreatmentApplications Tas")

                .AppendFormat(" ON Docs.{0}=Tas.{0} AND Docs.{1}=Tas.{1}",
                      Iso27001ControlDocumentationFactory.FieldNames.ControlID,
                      Iso27001ControlDocumentationFactory.FieldNames.ProjectID)

                .AppendFormat(" WHERE Tas.{0}={1} AND {2}={3}",
                RiskRegister.TreatmentApplicationFactory.FieldNames.ProjectID, projectID,
                RiskRegister.TreatmentApplicationFactory.FieldNames.TreatmentID, treatmentID);
            // The base class builds the entities from the rows. This class's BuildEntityFromReader
            // override then attaches the documents of each control.
            return BuildEntitiesFromSql(builder.ToString()); ;
        }

        #endregion

        #region ChildCallback initialisation

        /// <summary>
        /// Maps the ControlID column to AppendIso27001Control, so the raw ID read from a row
        /// becomes a full control object on the entity.
        /// </summary>
        protected override void InitialiseChildCallbacks()
        {
            ChildCallbacks.Add(Iso27001ControlDocumentationFactory.FieldNames.ControlID, AppendIso27001Control);
        }

        /// <summary>
        /// The (int) cast unboxes, so it throws InvalidCastException if the value is not a boxed
        /// int, for example a DBNull or a long. FindControlByID returns null when no control
        /// matches, and only the debug-build assert would flag that.
        /// </summary>
        private void AppendIso27001Control(Iso27001ControlDocumentation isoDocumentation, object controlID)
        {
            IIso27001ControlRepository repos = Infrastructure.RepositoryFramework.RepositoryFactory.GetRepository<IIso27001ControlRepository, Iso27001ControlBase>();
            isoDocumentation.IsoControl = repos.FindControlByID((int)controlID);
            System.Diagnostics.Debug.Assert(isoDocumentation.IsoControl != null);
        }

        #endregion

        #region BuildEntityFromReader

        /// <summary>
        /// The base builder fills ProjectID and IsoControl. The links for that project and control
        /// are then loaded one repository call per row, so N rows cost N extra queries.
        /// </summary>
        protected override Iso27001ControlDocumentation BuildEntityFromReader(IDataReader reader)
        {
            Iso27001ControlDocumentation isoDoc = base.BuildEntityFromReader(reader);
            System.Diagnostics.Debug.Assert(isoDoc.IsoControl != null);
            System.Diagnostics.Debug.Assert(isoDoc.IsoControl.ID > 0);

            IIsmsDocumentLinkRepository repos = RepositoryFactory.GetRepository<IIsmsDocumentLinkRepository, IsmsDocumentLink>();
            IList<IsmsDocumentLink> docs =
                repos.GetDocumentsForIso27001Control(isoDoc.ProjectID, isoDoc.IsoControl.ID);
            foreach (IsmsDocumentLink doc in docs)
            {
                isoDoc.AddDocument(doc);
            }


            return isoDoc;
        }

        #endregion

        #region Support methods

        /// <summary>
        /// This select lists all three columns that make up a row, so the factory and the ControlID
        /// callback both find their fields.
        /// </summary>
        protected override string GetBaseQuery()
        {
            return string.Format("SELECT {0},{1},{2} FROM [Iso27001ControlDocuments]",
                Iso27001ControlDocumentationFactory.FieldNames.ControlID,
                Iso27001ControlDocumentationFactory.FieldNames.DocumentID,
                Iso27001ControlDocumentationFactory.FieldNames.ProjectID);
        }

        /// <summary>
        /// Returns a template, not a finished clause. The {0} and {1} placeholders are filled by
        /// BuildBaseWhereClause(int, int), so project 3 and control 7 give " WHERE ProjectID=3 AND
        /// ControlID=7".
        /// </summary>
        protected override string GetBaseWhereClause()
        {
            StringBuilder builder = new StringBuilder(" WHERE ");
            builder.Append(Iso27001ControlDocumentationFactory.FieldNames.ProjectID).Append("={0} AND ")
                .Append(Iso27001ControlDocumentationFactory.FieldNames.ControlID).Append("={1}");
            return builder.ToString();
        }

        protected override string BuildBaseWhereClause(object id)
        {
            throw new NotImplementedException("");
        }

        protected virtual string BuildBaseWhereClause(int projectID, int controlID)
        {
            return string.Format(GetBaseWhereClause(), projectID, controlID);
        }

        /// <summary>
        /// With no documents, every row for the project and control is deleted. With documents,
        /// only their rows are deleted: documents 4 and 9 add " AND (DocumentID IN (4,9))", with
        /// each ID formatted by GetSqlValue.
        /// </summary>
        protected override void PersistDeletedItem(Iso27001ControlDocumentation item)
        {
            System.Diagnostics.Debug.Assert(item.IsoControl != null);
            System.Diagnostics.Debug.Assert(item.IsoControl.ID > 0);

            string Sql = string.Format("DELETE FROM [Iso27001ControlDocuments] {0}",
                BuildBaseWhereClause(item.ProjectID, item.IsoControl.ID));

            if (item.Documents.Count() > 0)
            {
                StringBuilder builder = new StringBuilder();
                foreach (IsmsDocumentLink doc in item.Documents)
                {
                    builder.Append(DataHelper.GetSqlValue(doc.DocumentID)).Append(",");
                }
                // This drops the comma left after the last ID. It is only reached when the count
                // is above zero, so at least one comma is there to remove.
                builder.Length -= ",".Length;
                Sql += " AND (" + Iso27001ControlDocumentationFactory.FieldNames.DocumentID + " IN (" + builder.ToString() + "))";
            }
            Database.ExecuteNonQuery(Database.GetSqlStringCommand(Sql));
        }

        /// <summary>
        /// Builds one template whose project and control values are already filled, leaving {0} for
        /// the document ID, because the final Append adds ",{0});" as literal text. The template is
        /// then formatted once per document. Project 3, control 7 and document 4 give "INSERT INTO
        /// [Iso27001ControlDocuments](ProjectID,ControlID,DocumentID) VALUES (3,7,4);". An item
        /// with no documents inserts nothing.
        /// </summary>
        protected override void PersistNewItem(Iso27001ControlDocumentation item)
        {
            StringBuilder builder = new StringBuilder(256);
            builder.AppendFormat("INSERT INTO [Iso27001ControlDocuments]({0},{1},{2})",
                Iso27001ControlDocumentationFactory.FieldNames.ProjectID,
                Iso27001ControlDocumentationFactory.FieldNames.ControlID, 
                Iso27001ControlDocumentationFactory.FieldNames.DocumentID)
                .AppendFormat(" VALUES ({0},{1}",
                    DataHelper.GetSqlValue(item.ProjectID),DataHelper.GetSqlValue(item.IsoControl.ID))
                    .Append(",{0});");

            int rows;
            foreach (IsmsDocumentLink doc in item.Documents)
            {
                rows = Database.ExecuteNonQuery(Database.GetSqlStringCommand(
                    String.Format(builder.ToString(), DataHelper.GetSqlValue(doc.DocumentID))));
                // Each insert is expected to add one row, but this is checked only in debug
                // builds.
                System.Diagnostics.Debug.Assert(rows > 0);
            }
        }

        /// <summary>
        /// old carries the same project and control but no documents, so PersistDeletedItem takes
        /// its no-documents branch and removes every row for the pair. The delete must come before
        /// the insert, or it would also remove the rows just written.
        /// </summary>
        protected override void PersistUpdatedItem(Iso27001ControlDocumentation item)
        {
            Iso27001ControlDocumentation old = new Iso27001ControlDocumentation();
            old.ProjectID = item.ProjectID;
            old.IsoControl = item.IsoControl;
            System.Diagnostics.Debug.Assert(old.IsoControl != null && old.IsoControl.ID > 0);
            //delete all
            PersistDeletedItem(old);
            //and recreate!
            PersistNewItem(item);
        }

        #endregion
    }
}
