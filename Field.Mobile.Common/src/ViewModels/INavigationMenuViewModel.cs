/*
 * Describes the navigation menu's view model: two selection flags, the current Project and a
 * string-keyed navigate command. LoadNavItems is awaitable, and Destroy is separate.
 */
using System.Threading.Tasks;
using Prism.Commands;
using Field.Models;

namespace Field.Mobile.Common.ViewModels
{
    public interface INavigationMenuViewModel
    {
        bool AssignedToMeSelected { get; set; }
        bool RecentProjectSelected { get; set; }
        Project CurrentProject { get; set; }
        DelegateCommand<string> NavigateCommand { get; }
        bool IsImpersonating { get; }

        void Destroy();
        Task LoadNavItems();
    }
}
