using IsmsExplorer.UI.Common;

namespace IsmsExplorer.UI.Views
{
    /// <summary>
    /// The open-ISMS dialog that OpenProjectViewModel drives.
    /// </summary>
    public interface IOpenProjectView : IView
    {
    }
}
