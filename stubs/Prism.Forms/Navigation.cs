// Stands in for Prism (Prism.Forms): the navigation contract that view models and services use, its
// parameters and result, and the interfaces through which pages and view models take part in a
// navigation (PageNavigationService calls them).
using System;
using System.Threading.Tasks;
using Prism.Common;

namespace Prism.Navigation
{
    public interface INavigationService
    {
        /// <summary>
        /// Navigates to a registered page name or a path of them ("A/B", "../A", "/Root/A?x=1");
        /// a leading "/" or a scheme ("app:///A") replaces the whole stack. The parameters go to
        /// every page of the path. useModalNavigation null pushes inside the current
        /// NavigationPage when there is one, else modally.
        /// </summary>
        Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true);

        Task<INavigationResult> NavigateAsync(Uri uri, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true);

        Task<INavigationResult> GoBackAsync(INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true);

        Task<INavigationResult> GoBackToRootAsync(INavigationParameters parameters = null);
    }

    public interface INavigationParameters : IParameters
    {
    }

    public class NavigationParameters : ParametersBase, INavigationParameters
    {
        public NavigationParameters()
        {
        }

        public NavigationParameters(string query) : base(query)
        {
        }
    }

    public enum NavigationMode
    {
        Back,
        New
    }

    public static class INavigationParametersExtensions
    {
        internal const string NavigationModeKey = "__NavigationMode";

        /// <summary>
        /// New when the page is being navigated to, Back when it shows again after the page above
        /// it left. Parameters made by hand, as a carousel hands them to the page it shows, are a
        /// first showing: New.
        /// </summary>
        public static NavigationMode GetNavigationMode(this INavigationParameters parameters)
        {
            return parameters.ContainsKey(NavigationModeKey) ? parameters.GetValue<NavigationMode>(NavigationModeKey) : NavigationMode.New;
        }
    }

    public interface INavigationResult
    {
        bool Success { get; }

        Exception Exception { get; }
    }

    public class NavigationResult : INavigationResult
    {
        public bool Success { get; set; }

        public Exception Exception { get; set; }
    }

    /// <summary>
    /// Called on a new page (and its view model) before it is shown.
    /// </summary>
    public interface IInitialize
    {
        void Initialize(INavigationParameters parameters);
    }

    public interface IInitializeAsync
    {
        Task InitializeAsync(INavigationParameters parameters);
    }

    public interface INavigatedAware
    {
        void OnNavigatedFrom(INavigationParameters parameters);

        void OnNavigatedTo(INavigationParameters parameters);
    }

    public interface INavigationAware : INavigatedAware
    {
    }

    /// <summary>
    /// Asked before the page is left; false cancels the navigation.
    /// </summary>
    public interface IConfirmNavigation
    {
        bool CanNavigate(INavigationParameters parameters);
    }

    public interface IConfirmNavigationAsync
    {
        Task<bool> CanNavigateAsync(INavigationParameters parameters);
    }

    /// <summary>
    /// Called once a page has left the navigation stack for good.
    /// </summary>
    public interface IDestructible
    {
        void Destroy();
    }
}
