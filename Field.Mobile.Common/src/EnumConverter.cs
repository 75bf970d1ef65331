using Field.Mobile.Common.Enums;
using Field.Models.PullQueryParams;

namespace Field.Mobile.Common
{
    /// <summary>
    /// Turns the app's enums into one another's terms.
    /// </summary>
    public static class EnumConverter
    {
        /// <summary>
        /// The module behind a page of the project navigation; None for a page that is no module.
        /// </summary>
        public static ModuleName ConvertProjectNavigationItemToModuleName(ProjectNavigationItem? navigationItem)
        {
            switch (navigationItem)
            {
                case ProjectNavigationItem.Submittals: return ModuleName.Submittal;
                case ProjectNavigationItem.RFIs: return ModuleName.Rfi;
                case ProjectNavigationItem.Issues: return ModuleName.Issue;
                case ProjectNavigationItem.DailyLogs: return ModuleName.DailyLog;
                case ProjectNavigationItem.Documents: return ModuleName.DocumentControl;
                case ProjectNavigationItem.Drawings: return ModuleName.Drawings;
                case ProjectNavigationItem.Photos: return ModuleName.Photos;
                case ProjectNavigationItem.Forms: return ModuleName.Forms;
                case ProjectNavigationItem.PCOLog: return ModuleName.ChangeMgmt;
                default: return ModuleName.None;
            }
        }

        /// <summary>
        /// The column a list is ordered by, as the work item tables name it; callers replace the
        /// columns their table names otherwise. No sort orders by creation.
        /// </summary>
        public static string SortOptionToTableColumnString(SortOption sortOption)
        {
            switch (sortOption)
            {
                case SortOption.Due: return "DateDue";
                case SortOption.Number: return "Number";
                case SortOption.Modified: return "UpdatedDateTime";
                default: return "CreatedDateTime";
            }
        }
    }
}
