/*
 * Two hooks a view model receives when its page appears and disappears.
 */
namespace Field.Mobile.Common.ViewModels
{
    public interface IPageLifeCycleAware
    {
        void OnAppearing();

        void OnDisappearing();
    }
}
