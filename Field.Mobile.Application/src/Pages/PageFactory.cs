/*
 * Caches pages by name. The first request resolves a Page from the Prism container under that name
 * and stores it, and later requests reuse that same instance. Every call runs PrepareContent
 * before returning the page.
 */
using System.Collections.Generic;
using Prism.Ioc;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Field.Mobile.Application.Pages
{
    public class PageFactory
    {
        #region Methods

        #region Public Methods

        /// <summary>
        /// Being static, it keeps one page per name for the life of the process.
        /// </summary>
        private static Dictionary<string, Page> pageDictionary = new Dictionary<string, Page>();

        public static Page CreatePage(string PageName, INavigationParameters parameters = null)
        {
            if (!pageDictionary.TryGetValue(PageName, out var Page))
            {
                Page = ContainerLocator.Container.Resolve<Page>(PageName);

                pageDictionary.Add(PageName, Page);
            }

            Page.PrepareContent();

            return pageDictionary[PageName];
        }

        #endregion

        #endregion
    }

    [ContentProperty(nameof(ViewModel))]
    public class ViewModelSource : DynamicResource
    {
        public string ViewModel { get; set; }
    }
}
