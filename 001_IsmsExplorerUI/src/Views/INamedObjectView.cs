using IsmsExplorer.UI.Common;

namespace IsmsExplorer.UI.Views
{
    /// <summary>
    /// The view of a list of named items (asset categories, locations, owner roles) that
    /// NamedObjectViewModel drives.
    /// </summary>
    public interface INamedObjectView : IView
    {
    }
}
