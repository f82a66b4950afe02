/*
 * Caches the full list of ISO 27001 controls from Iso27001ControlService in static fields, loading
 * it on first use, and builds an ID lookup over that list the first time GetControlForID is
 * called.
 */
using System.Collections.Generic;
using IsmsExplorer.Model.Iso27001;
using IsmsExplorer.Application.Iso27001;

namespace IsmsExplorer.UI.Common
{
    internal static class Iso27001Controls
    {
        private static IList<Iso27001Control> _controls;
        private static Dictionary<int, Iso27001Control> _idToControl;
        
        #region Properties
        
        internal static IList<Iso27001Control> Controls
        {
            get 
            {
                // Reloads when the cached list is null or empty, so an empty result is fetched
                // again on every read.
                if (_controls == null || _controls.Count <= 0)
                {
                    _controls = Iso27001ControlService.FindAllControls(null);
                }

                return _controls;
            }
        }
        #endregion
        
        #region Internal methods

        internal static Iso27001Control GetControlForID(int id)
        {
            // The map is built once, from whatever Controls returns at that moment; an id not in
            // it makes the indexer below throw KeyNotFoundException.
            if (_idToControl == null)
            {
                CreateIdToControlMap();
            }

            return _idToControl[id];
        }
        #endregion

        private static void CreateIdToControlMap()
        {
            _idToControl = new Dictionary<int, Iso27001Control>();
            foreach (Iso27001Control control in Controls)
            {
                _idToControl.Add(control.ID, control);
            }
        }
    }
}
