/*
 * Holds the selected project in one static field, shared by all callers without synchronisation or
 * change notice.
 */
using IsmsExplorer.Model.Projects;

namespace IsmsExplorer.Application
{
    public static class UserSession
    {
        private static Project _currentProject;

        public static Project CurrentProject
        {
            get { return _currentProject; }
            set { _currentProject = value; }
        }
    }
}
