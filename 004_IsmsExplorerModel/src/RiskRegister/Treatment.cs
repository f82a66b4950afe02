using System;
using System.Collections.Generic;
using System.Linq;

using IsmsExplorer.Infrastructure.DomainBase;
using IsmsExplorer.Model.AssetRegister;
using IsmsExplorer.Model.Iso27001;
using IsmsExplorer.Model.Projects;

using IsmsExplorer.Model.Documents;


namespace IsmsExplorer.Model.RiskRegister
{
    /// <summary>
    /// A treatment represents a particular association to an Iso27001 control associted with 
    /// a particular threat. There should only be one treatment per RiskRegister. But a Threat may have many 
    /// Treatments to it. Because a threat may be impacting many assets.
    /// </summary>
    public class Treatment : EntityBase, ICloneable
    {
        private int _projectID;

        /// <summary>
        /// The RiskRegister project ID that this Treatment is associated with
        /// </summary>
        public int ProjectID
        {
            get { return _projectID; }
            set { _projectID = value; }
        }

        /// <summary>
        /// Threat and Treatment keep a two-way link; each setter updates the other side.
        /// </summary>
        private Threat _threat;

        /// <summary>
        /// The threat that this treatment addresses
        /// </summary>
        public Threat Threat
        {
            get { return _threat; }
            set 
            {
                _threat = value;
                // The inequality check stops the two setters from calling each other without end.
                // Setting null leaves the old threat still pointing at this treatment.
                if (_threat != null && _threat.Treatment != this)
                {
                    _threat.Treatment = this;
                }
            }
        }

        /// <summary>
        /// Each control ID holds at most one documentation entry.
        /// </summary>
        private Dictionary<int, Iso27001ControlDocumentation> _idToControlDocs = new Dictionary<int,Iso27001ControlDocumentation>();

        public IEnumerable<Iso27001ControlDocumentation> ControlDocuments
        {
            get { return _idToControlDocs.Values.AsEnumerable(); }
        }



        /// <summary>
        /// The documentation that has been associated with Iso27001 controls
        /// 
        /// This is what args the Soa is built from
        /// </summary>
        /// <param name="controlID">the ID of the Iso27001 control</param>
        /// <returns>the Iso27001ControlDocumentation for the controlID</returns>
        public Iso27001ControlDocumentation this[int controlID]
        {
            get
            {
                Iso27001ControlDocumentation controlDocumentation;
                if (_idToControlDocs.TryGetValue(controlID, out controlDocumentation))
                {
                    return controlDocumentation;
                }
                else
                {
                    return null;
                }
            }
            set 
            {
                // Setting an existing key to null removes it; a null for a new key is ignored.
                if (_idToControlDocs.ContainsKey(controlID))
                {
                    if (value != null)
                    {
                        _idToControlDocs[controlID] = value;
                    }
                    else
                    {
                        _idToControlDocs.Remove(controlID);
                    }
                }
                else if (value != null)
                {
                    _idToControlDocs.Add(controlID, value);
                }
            }
        }


        /// <summary>
        /// Associate the Iso27001ControlDocumentation with this treatment,
        /// keyed by the ID of its Iso27001 control
        /// </summary>
        /// <param name="doc">the Iso27001 controldocumentation to be added to this treatment.
        /// </param>
        protected void AddControlDocument(Iso27001ControlDocumentation doc)
        {
            if (doc != null)
            {
                // Throws if the control already has documentation, or if IsoControl is null.
                _idToControlDocs.Add(doc.IsoControl.ID, doc);
            }
        }
        protected void RemoveControlDocument(Iso27001ControlDocumentation doc)
        {
            if (doc != null)
            {
                _idToControlDocs.Remove(doc.IsoControl.ID);
            }
        }




        /// <summary>
        /// Returns the list of Iso27001 controls of the control documentation
        /// associated with this treatment
        /// </summary>
        public IList<Iso27001Control> IsoControlList
        {
            get
            {
                // A fresh list on every read, so changing it does not touch this treatment.
                List<Iso27001Control> controls = new List<Iso27001Control>();
                foreach (Iso27001ControlDocumentation iso27001controldoc in ControlDocuments)
                {
                    System.Diagnostics.Debug.Assert(iso27001controldoc.IsoControl != null);
                    controls.Add(iso27001controldoc.IsoControl);
                }
                return controls;
            }
        }


        /// <summary>
        /// A measure of the overall risk that is remaining given that a number of controls 
        /// have been adopted to manage the risk. 
        /// 
        /// This might be described in the terms of the JISC standard as production risk that
        /// is estimated with security risk being the initial risk estimated without adopting any
        /// contols.
        /// </summary>
        public int ManagedRiskExposure
        {
            // A plain sum, for example V=2, L=3, I=4 gives 9; values are not clamped or weighted.
            get { return V+L+I; }
        }

        private int _i;
        /// <summary>
        /// The impact, taken from the Tool's Treatment Quality measures
        /// </summary>
        public int I
        {
            get { return _i; }
            set { _i= value; }
        }

        private int _l;
        /// <summary>
        /// The likelihood, taken from the Tool's Treatment Quality Measures
        /// </summary>
        public int L
        {
            get { return _l; }
            set { _l = value; }
        }

        private int _v;
        /// <summary>
        /// The vulnerability, taken from the Tool's Treatment Quality Measures
        /// </summary>
        public int V
        {
            get { return _v; }
            set { _v = value; }
        }

        private string _reference;
        /// <summary>
        /// A refence to the Soa or some other risk resitster org provided identity that identifies 
        /// this particular treatment in some way. This could be a PMI reference or something.
        /// </summary>
        public string Reference
        {
            get { return _reference; }
            set { _reference = value; }
        }

        /// <summary>
        /// Create an Empty Treatment Object
        /// </summary>
        public Treatment()
            : this (0,null)
        {}

        /// <summary>
        /// Create a new Treatment object with a known ID and 
        /// assoicate it with a Threat
        /// </summary>
        /// <param name="id"></param>
        /// <param name="threat"></param>
        public Treatment(int id, Threat threat) : base(id)
        {
            // Sets the field directly, so threat.Treatment is not pointed back at this treatment.
            _threat = threat;
        }

        public object Clone()
        {
            Treatment t = new Treatment();
            t.I = I;
            t.ID = ID;
            t.L = L;
            t.ProjectID = ProjectID;
            t.Reference = Reference;
            // Sets the field directly, as the constructor does, so the shared Threat keeps
            // pointing at the original.
            t._threat = Threat;
            t.V = V;
            foreach (int i in _idToControlDocs.Keys)
            {
                // The documentation objects are shared with the original, not copied.
                t[i] = _idToControlDocs[i];
            }
            return t;
        }

    }
}
