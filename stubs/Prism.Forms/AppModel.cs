// Stands in for Prism (Prism.Forms): the page appearing/disappearing hook that pages built by
// navigation pass on to themselves and their view models.
namespace Prism.AppModel
{
    public interface IPageLifecycleAware
    {
        void OnAppearing();

        void OnDisappearing();
    }
}
