/*
 * Column names of the treatment applications table, used by the control documentation repository's
 * FindByTreatment query.
 */
namespace IsmsExplorer.Infrastructure.Repositories.RiskRegister
{
    class TreatmentApplicationFactory
    {
        internal static class FieldNames
        {
            public const string ProjectID = "ProjectID";
            public const string TreatmentID = "TreatmentID";
            public const string ControlID = "ControlID";
        }
    }
}
