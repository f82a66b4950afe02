/*
 * Pairs a threat with its treatment so that one object can be bound for both risk identification
 * and risk management. The identification properties read and write straight through to the
 * wrapped Threat. The management properties go to the Treatment, and when there is none they fall
 * back to 0, an empty string, an empty read-only control list, or the raw exposure. Setting
 * Treatment also sets it on the threat, so both references stay in step.
 */
using System;
using System.Collections.Generic;
using IsmsExplorer.Model.RiskRegister;
using IsmsExplorer.Model.Iso27001;
using IsmsExplorer.Model.AssetRegister;

namespace IsmsExplorer.UI.Models.DTO
{
    public class ThreatAndTreatmentDTO : ICloneable
    {
        /// <summary>
        /// Treatment is needed only when exposure is above this value, not equal to it: an exposure
        /// of 8 gives TreatmentRequired true, and 7 gives false.
        /// </summary>
        public const int RISK_EXPOSURE_THRESHOLD = 7;

        private Threat _threat;
        private Treatment _treatment;
        /// <summary>
        /// One shared read-only empty list is returned whenever there is no treatment, so
        /// IsoControlList never returns null and callers cannot add to the fallback.
        /// </summary>
        private static readonly IList<Iso27001Control> EMPTY_ISO_LIST = new List<Iso27001Control>().AsReadOnly();

        public Threat Threat
        {
            get { return this._threat; }
            set { this._threat = value; }
        }

        /* Risk Identification properties */
        public int RiskExposure
        {
            // Computed by the threat; this object offers no setter for it.
            get { return this._threat.RiskExposure; }
        }

        public int Impact
        {
            get { return this._threat.Impact; }
            set { this._threat.Impact = value; }
        }

        public int Likelihood
        {
            get { return this._threat.Likelihood; }
            set { this._threat.Likelihood = value; }
        }

        public int Vulnerability
        {
            get { return this._threat.Vulnerability; }
            set { this._threat.Vulnerability = value; }
        }

        public string ThreatDescription
        {
            get { return this._threat.ThreatDescription; }
            set { this._threat.ThreatDescription = value; }
        }

        public string ThreatIdentification
        {
            get { return this._threat.ThreatIdentification; }
            set { this._threat.ThreatIdentification = value; }
        }

        public Asset Asset
        {
            get { return this._threat.Asset; }
        }

        public int ProjectID
        {
            get { return this._threat.ProjectID; }
            set { this._threat.ProjectID = value; }
        }


        /* Risk Management properties */
        public bool TreatmentRequired
        {
            get { return this.RiskExposure > RISK_EXPOSURE_THRESHOLD; }
        }

        public Treatment Treatment
        {
            get { return this._treatment; }
            set
            {
                this._treatment = value;
                // Mirrored onto the threat when there is one, so Threat.Treatment and this
                // property refer to the same object.
                if (this._threat != null)
                {
                    this._threat.Treatment = value;
                }
            }
        }

        public int ManagedRiskExposure
        {
            // Without a treatment, the managed exposure equals the raw exposure. For example, an
            // exposure of 9 with no treatment reports 9.
            get { return (this._treatment != null) ? this._treatment.ManagedRiskExposure : this.RiskExposure; }
        }

        public int I
        {
            get { return (this._treatment != null) ? this._treatment.I : 0; }
            // Reads give 0 and writes are dropped when there is no treatment; L and V below behave
            // the same way.
            set { if (this._treatment != null) this._treatment.I = value; }
        }

        public int L
        {
            get { return (this._treatment != null) ? this._treatment.L : 0; }
            set { if (this._treatment != null) this._treatment.L = value; }
        }

        public int V
        {
            get { return (this._treatment != null) ? this._treatment.V : 0; }
            set { if (this._treatment != null) this._treatment.V = value; }
        }

        public string Reference
        {
            get { return (this._treatment != null) ? this._treatment.Reference : ""; }
            set { if (this._treatment != null) this._treatment.Reference = value; }
        }

        public IList<Iso27001Control> IsoControlList
        {
            get { return (this._treatment != null) ? this._treatment.IsoControlList : EMPTY_ISO_LIST; }
        }


        /* Constructors */
        public ThreatAndTreatmentDTO() { }

        public ThreatAndTreatmentDTO(Threat t)
        {
            if (t == null) throw new ArgumentException("Threat cannot be null");
            this._threat = t;
            // The treatment is read from the threat, so the two start out in step.
            this._treatment = t.Treatment;
        }

        public object Clone()
        {
            // The copy wraps a clone of the threat, and its treatment is whatever that clone's
            // Treatment holds; without a threat, an empty object is returned.
            if (this.Threat != null)
            {
                return new ThreatAndTreatmentDTO(this.Threat.Clone() as Threat);
            }
            return new ThreatAndTreatmentDTO();
        }
    }
}
