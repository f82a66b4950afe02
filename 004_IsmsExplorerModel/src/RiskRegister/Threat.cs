using System;

using IsmsExplorer.Infrastructure.DomainBase;
using IsmsExplorer.Model.AssetRegister;

using IsmsExplorer.Model.Documents;

namespace IsmsExplorer.Model.RiskRegister
{
    /// <summary>
    /// Represents a threat to an asset within a project's risk register.
    /// </summary>
    public class Threat : EntityBase, ICloneable
    {
        private int _projectID;

        /// <summary>
        /// A Threat register identified by an internal value of its unique ID. The project ID
        /// associates it with some external arbitrary auditable unique key
        /// </summary>
        public int ProjectID
        {
            get { return _projectID; }
            set { _projectID = value; }
        }

        private Asset _asset;

        /// <summary>
        /// The asset that this threat is impacting
        /// </summary>
        public Asset Asset
        {
            get { return _asset; }
            set { _asset = value; }
        }

        private string _threatIdentification;

        /// <summary>
        /// Information that identifies the threat. This might be CVE number or some threat
        /// refending system.
        /// </summary>
        public string ThreatIdentification
        {
            get { return _threatIdentification; }
            set { _threatIdentification = value; }
        }

        private string _threatDescription;

        /// <summary>
        /// Any added description that provides some detail to helcp determine unique
        /// vulnerability for this project
        /// </summary>
        public string ThreatDescription
        {
            get { return _threatDescription; }
            set { _threatDescription = value; }
        }

        private int _vulnerability;

        /// <summary>
        /// How vulnerable the asset is to the threat it is susceptible to.
        /// </summary>
        public int Vulnerability
        {
            get { return _vulnerability; }
            set { _vulnerability = value; }
        }

        int _likelihood;

        public int Likelihood
        {
            get { return _likelihood; }
            set { _likelihood = value; }
        }

        int _impact;

        public int Impact
        {
            get { return _impact; }
            set { _impact = value; }
        }

        /// <summary>
        /// A measure of the risk an asset is exposed to given the threat to it.
        /// It is the sum of vulnerability, likelihood and impact.
        /// </summary>
        public int RiskExposure
        {
            // A plain sum, for example Vulnerability 2, Likelihood 3, Impact 4 gives 9.
            get { return Vulnerability + Likelihood + Impact; }
        }

        private Treatment _treatment;

        public Treatment Treatment
        {
            get { return _treatment; }
            set 
            {
                _treatment = value;
                // The inequality check ends the mutual setter calls after one round trip.
                if (_treatment != null && _treatment.Threat != this)
                {
                    _treatment.Threat = this;
                }
                
            }

        }

        #region Constructors
        /// <summary>
        /// Create a new, identified Threat with a knowlegdge of its 
        /// associated asset with which it is impacting.
        /// 
        /// </summary>
        /// <param name="id">The ID this Isms Risk Threat should have
        /// </param>
        /// <param name="asset">The asset impacted by this threat
        /// </param>
        public Threat(int id, Asset asset) : base(id)
        {
            // Sets the field only; the threat is not added to the asset's threat list.
            _asset = asset;
        }


        /// <summary>
        /// Create a new Threat with no ID and no asset assigned to it
        /// </summary>
        public Threat() : this (0, null) { }
        #endregion


        #region ICloneable Members

        public object Clone()
        {
            Threat clone = new Threat();
            // The asset is shared; the clone is not added to that asset's threat list.
            clone.Asset = Asset;
            clone.ID = ID;
            clone.Impact = Impact;
            clone.Likelihood = Likelihood;
            clone.ProjectID = ProjectID;
            clone.ThreatDescription = ThreatDescription;
            clone.ThreatIdentification = ThreatIdentification;
            // The treatment is deep-cloned, and the clone's own setter links the copy to the
            // clone; this.Treatment stays the original.
            clone.Treatment = this.Treatment == null ? null : this.Treatment.Clone() as Treatment ;
            clone.Vulnerability = Vulnerability;
            return clone;
        }

        #endregion
    }
}
