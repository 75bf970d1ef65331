/*
 * Builds the display data of one quick-navigation tab: the page it opens, whether it is a
 * favourite, whether it is the page now shown, its title and its icon path. Both public
 * constructors go through the private one, which fixes the title and icon at construction.
 * IsFavorite is the only property that can change later, and the property-changed weaving lets
 * bound views follow that change.
 */
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Helpers;
using Field.Strings;
using PropertyChanged;

namespace Field.Mobile.Common.Models
{
    /// <summary>
    /// A page that can be a favourite tab of the quick navigation footer. The title is the
    /// enterprise's module label where the page is a module.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class NavigationItem
    {
        /// <summary>
        /// This constructor is used where no current page is known: IsCurrentPage is false, and
        /// titles come from the app-wide module labels.
        /// </summary>
        public NavigationItem(ProjectNavigationItem projectNavigationItem, bool isFavorite)
            : this(projectNavigationItem, isFavorite, false, null)
        {
        }

        /// <summary>
        /// Every item built this way is a favourite. It counts as the current page only when it
        /// equals currentPage.
        /// </summary>
        public NavigationItem(ProjectNavigationItem projectNavigationItem, ProjectNavigationItem currentPage,
            EnterpriseModuleNames moduleNames)
            : this(projectNavigationItem, true, projectNavigationItem == currentPage, moduleNames)
        {
        }

        NavigationItem(ProjectNavigationItem projectNavigationItem, bool isFavorite, bool isCurrentPage,
            EnterpriseModuleNames moduleNames)
        {
            ProjectNavigationItem = projectNavigationItem;
            IsFavorite = isFavorite;
            IsCurrentPage = isCurrentPage;
            // When no enterprise labels are given, Constants.CustomResources.Modules supplies
            // them, so GetTitle always has a label object to read.
            Title = GetTitle(projectNavigationItem, moduleNames ?? Constants.CustomResources.Modules);
            ImageResourcePath = GetImageResourcePath(projectNavigationItem);
        }

        public ProjectNavigationItem ProjectNavigationItem { get; }

        public bool IsFavorite { get; set; }

        public bool IsCurrentPage { get; }

        public string Title { get; }

        public string ImageResourcePath { get; }

        /// <summary>
        /// The home and contacts pages use fixed localized strings, and module pages use the
        /// enterprise labels. Any other page falls back to the enum member's name as text.
        /// </summary>
        static string GetTitle(ProjectNavigationItem item, EnterpriseModuleNames moduleNames)
        {
            switch (item)
            {
                case ProjectNavigationItem.ProjectHome: return FieldLocalization.Page_Project_Home;
                case ProjectNavigationItem.Contacts: return FieldLocalization.Contacts;
                case ProjectNavigationItem.Submittals: return moduleNames.Submittals;
                case ProjectNavigationItem.RFIs: return moduleNames.RFIs;
                case ProjectNavigationItem.Issues: return moduleNames.Issues;
                case ProjectNavigationItem.DailyLogs: return moduleNames.DailyLogs;
                case ProjectNavigationItem.Documents: return moduleNames.Documents;
                case ProjectNavigationItem.Drawings: return moduleNames.Drawings;
                case ProjectNavigationItem.Photos: return moduleNames.Photos;
                case ProjectNavigationItem.Forms: return moduleNames.Forms;
                case ProjectNavigationItem.PCOLog: return moduleNames.PCOs;
                default: return item.ToString();
            }
        }

        /// <summary>
        /// Only five pages have their own icon. Every other page gets the generic file icon,
        /// including modules such as RFIs, Issues and Submittals.
        /// </summary>
        static string GetImageResourcePath(ProjectNavigationItem item)
        {
            switch (item)
            {
                case ProjectNavigationItem.Documents: return SVGResourcePaths.Documents;
                case ProjectNavigationItem.Drawings: return SVGResourcePaths.Drawings;
                case ProjectNavigationItem.Forms: return SVGResourcePaths.Form;
                case ProjectNavigationItem.Photos: return SVGResourcePaths.Camera;
                case ProjectNavigationItem.Contacts: return SVGResourcePaths.Users;
                default: return SVGResourcePaths.File;
            }
        }
    }
}
