using System;
using System.Collections.Generic;
using IsmsExplorer.Infrastructure.DomainBase;
using IsmsExplorer.Model.Projects;
using IsmsExplorer.Model.RiskRegister;


namespace IsmsExplorer.Model.AssetRegister
{
    /// <summary>
    /// Amongst others assets can be others projects, goods, credibitlity, information, etc. 
    /// 
    /// All threats and risk exposures are evaluted in the context of the significance of the 
    /// compromised assets to the organisation.
    /// </summary>
    public class Asset : IdNameEntity
    {
        private int _valueCIA;
        private Project _project;
        private AssetCategory _category;
        private Role _owner;
        private Location _location;
        /// <summary>
        /// Starts empty, so Threats never returns null.
        /// </summary>
        private List<Threat> _threats = new List<Threat>();

        /// <summary>
        /// Create a new asset
        /// </summary>
        /// <param name="id">The ID of the asset</param>
        /// <param name="name">The name of the asset</param>
        /// <param name="valueCIA">The value of the asset</param>
        public Asset(int id, string name, int valueCIA) : base(id, name) 
        {
            _valueCIA = valueCIA;
        }

        /// <summary>
        /// ID 0, an empty name and a CIA value of 0 describe a new, unstored asset.
        /// </summary>
        public Asset() : this(0, String.Empty,0) { }


        public int ValueCIA
        {
            get { return _valueCIA; }
            set { _valueCIA = value; }
        }

        public Project Project
        {
            get { return _project; }
            set { _project = value; }
        }


        public AssetCategory Category
        {
            get { return _category; }
            set { _category = value; }
        }


        public Role Owner
        {
            get { return _owner; }
            set
            {
                _owner = value;
             }
        }


        public Location Location
        {
            get { return _location; }
            set { _location = value; }
        }

        public IEnumerable<Threat> Threats
        {
            // A read-only wrapper, so threats can only be added through AddThreat, which also sets
            // the back-reference.
            get { return _threats.AsReadOnly(); }
        }

        /// <summary>
        /// A duplicate, judged by Threat's ==, throws. The threat is moved onto this asset without
        /// being taken off any earlier asset's list.
        /// </summary>
        public void AddThreat(Threat threat)
        {
            foreach (Threat t in _threats)
            {
                if (t == threat)
                    throw new InvalidOperationException("threat already added");
            }
            // Passing null throws here, before anything is added to the list.
            threat.Asset = this;
            _threats.Add(threat);
        }

        public void RemoveThreat(Threat threat)
        {
            // Leaves threat.Asset pointing at this asset; only the list entry is dropped.
            _threats.Remove(threat);
        }
    }
}
