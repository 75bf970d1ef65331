// Stands in for the Acr.UserDialogs package: UserDialogs.Instance. Loading shows the page on screen
// as busy (Page.IsBusy, the platform's own activity indicator) until it is hidden.
using System.Linq;
using Xamarin.Forms;

namespace Acr.UserDialogs
{
    public class UserDialogs : IUserDialogs
    {
        public static IUserDialogs Instance { get; } = new UserDialogs();

        private Page _loadingPage;

        public string LoadingTitle { get; private set; }

        /// <summary>
        /// Here the title is only kept in LoadingTitle and never shown; Acr.UserDialogs shows a
        /// loading dialog with the title as its text.
        /// </summary>
        public void ShowLoading(string title = null)
        {
            LoadingTitle = title;
            Device.BeginInvokeOnMainThread(() =>
            {
                _loadingPage = CurrentPage();
                if (_loadingPage != null)
                {
                    _loadingPage.IsBusy = true;
                }
            });
        }

        public void HideLoading()
        {
            LoadingTitle = null;
            Device.BeginInvokeOnMainThread(() =>
            {
                if (_loadingPage != null)
                {
                    _loadingPage.IsBusy = false;
                }
                _loadingPage = null;
            });
        }

        private static Page CurrentPage()
        {
            var page = Application.Current?.MainPage;
            page = page?.Navigation.ModalStack.LastOrDefault() ?? page;
            while (true)
            {
                var inner = page is FlyoutPage flyout ? flyout.Detail
                    : page is IPageContainer<Page> container ? container.CurrentPage
                    : page is Shell shell ? shell.CurrentPage
                    : null;
                if (inner == null)
                {
                    return page;
                }
                page = inner;
            }
        }
    }
}
