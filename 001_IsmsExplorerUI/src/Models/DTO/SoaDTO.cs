/*
 * Copies a statement-of-applicability item into an editable object for the UI and back again. The
 * constructor looks up the full ISO 27001 control from the item's control ID. AsSoaItem turns that
 * control back into an ID and a description when the edit is written out. A null item leaves every
 * property at its default value.
 */
using System;
using IsmsExplorer.Model.Iso27001;
using IsmsExplorer.Model.RiskRegister;
using IsmsExplorer.UI.Common;

namespace IsmsExplorer.UI.Models.DTO
{
    /// <summary>
    /// Data transfer object for the StatementOfApplicbility item
    /// </summary>
    class SoaDTO : ICloneable
    {
        public int ID { get; set; }
        public int ProjectID { get; set; }
        public Iso27001Control Control { get; set; }
        public bool Adopted { get; set; }
        public string Justification { get; set; }
        public string Reference { get; set; }

        public SoaDTO()
            : this(null)
        {
        }

        public SoaDTO(StatementOfApplicability.SoaItem soaItem)
        {
            if (soaItem != null)
            {
                ID = soaItem.ID;
                ProjectID = soaItem.ProjectID;
                Control = Iso27001Controls.GetControlForID(soaItem.ControlID);
                Adopted = soaItem.Adopted;
                Justification = soaItem.Justification;
                // ParseReferenceField returns its input unchanged, so Reference holds the stored
                // text as it is.
                Reference = ParseReferenceField(soaItem.Reference);
            }
        }

        private string ParseReferenceField(string s)
        {
            return s;
        }

        internal StatementOfApplicability.SoaItem AsSoaItem()
        {
            var retVal = new StatementOfApplicability.SoaItem();
            retVal.Adopted = this.Adopted;
            // With no control, ControlID becomes 0 and Description becomes null.
            retVal.ControlID = Control != null ? Control.ID : 0;
            retVal.Description = Control != null ? Control.Name : null;
            retVal.ID = this.ID;
            retVal.Justification = this.Justification;
            retVal.ProjectID = this.ProjectID;
            retVal.Reference = this.Reference;
            return retVal;
        }

        /// <summary>
        /// Explicit interface implementation, so callers must cast to ICloneable. The control gets
        /// its own Clone() call, and `as` yields null if that result is not an Iso27001Control; the
        /// strings are shared, which is enough because strings are immutable.
        /// </summary>
        object ICloneable.Clone()
        {
            return new SoaDTO()
            {
                ID = this.ID,
                ProjectID = this.ProjectID,
                Control = Control != null ? Control.Clone() as Iso27001Control : null,
                Adopted = this.Adopted,
                Justification = this.Justification,
                Reference = this.Reference
            };
        }
    }
}
