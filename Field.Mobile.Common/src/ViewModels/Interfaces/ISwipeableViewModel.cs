/*
 * Extends the team navigation view model for pages shown inside a swipeable carousel. It exposes
 * the entity type as read-only and the current item as settable. It adds hooks for when the
 * carousel navigates to or from the page. It configures the title, the right button and the
 * secondary right button. SaveChangesOrCancel returns a Task of bool that callers can await before
 * leaving.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Field.DTOs.Enums;
using Field.Mobile.Common.Sync;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Field.Mobile.Common.ViewModels.Interfaces
{
    public interface ISwipeableViewModel : ITeamNavigationViewModel
    {
        WorkItemEntityType _entityType { get; }
        ProjectItemIdentifier _currentItem { get; set; }

        bool IsModalPage { get; set; }

        string ModuleName { get; set; }

        void OnCarouselNavigatedTo();

        void OnCarouselNavigatedFrom();

        bool IsEntityActionEnabled { get; set; }

        bool IsRightButtonEnabled { get; set; }

        bool IsRightButtonVisible { get; set; }

        string RightButtonText { get; set; }

        ICommand RightButtonCommand { get; set; }

        ImageSource RightButtonImageSource { get; set; }

        ICommand SecondaryRightButtonCommand { get; set; }
        string SecondaryRightButtonText { get; set; }

        bool IsSecondaryRightButtonVisible { get; set; }

        string Title { get; set; }

        Task<bool> SaveChangesOrCancel();
    }
}
