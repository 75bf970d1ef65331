/*
 * Combines Prism's initialize, navigated and destructible hooks with property change notification
 * and event subscription, and adds the menu view model and navigation service.
 */
using System.ComponentModel;
using Prism.Navigation;

namespace Field.Mobile.Common.ViewModels
{
    public interface ITeamNavigationViewModel : IInitialize, INavigatedAware, INotifyPropertyChanged, IEventSubscriber, IDestructible
    {
        INavigationMenuViewModel NavigationMenuViewModel { get; set; }

        INavigationService PrismNavigationService { get; set; }
    }
}
