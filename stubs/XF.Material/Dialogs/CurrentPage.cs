// Stands in for the XF.Material package: finds the page now on screen, whose own DisplayAlert and
// DisplayActionSheet answer the material dialogs.
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace XF.Material.Forms.UI.Dialogs
{
    internal static class CurrentPage
    {
        internal static Page Find()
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

        /// <summary>
        /// Runs a dialog of the current page on the main thread; with no page on screen nobody can
        /// answer, so the answer is the given default.
        /// </summary>
        internal static Task<T> AskAsync<T>(Func<Page, Task<T>> dialog, T noPage)
        {
            var page = Find();
            return page == null ? Task.FromResult(noPage) : Device.InvokeOnMainThreadAsync(() => dialog(page));
        }
    }
}
