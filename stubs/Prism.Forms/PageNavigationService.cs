// Stands in for Prism (Prism.Forms): the navigation service. It builds registered pages from the
// container, gives them their view models, places them as a phone app does (Application.MainPage,
// NavigationPage.PushAsync, PushModalAsync) and calls the navigation interfaces of the pages and
// their view models: IConfirmNavigation(Async) on the page left, IInitialize(Async) on a new page
// before it shows, OnNavigatedFrom/OnNavigatedTo after, Destroy on pages that leave the stack.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.AppModel;
using Prism.Common;
using Prism.Ioc;
using Prism.Mvvm;
using Xamarin.Forms;

namespace Prism.Navigation
{
    public class PageNavigationService : INavigationService
    {
        private const string UseModalNavigationKey = "useModalNavigation";

        /// <summary>
        /// Pages this service is removing itself, so the handlers for pops made by the system
        /// back button leave them alone.
        /// </summary>
        private static readonly HashSet<Page> PagesLeaving = new HashSet<Page>();

        private static Application _appWatchingModalPops;

        private readonly IContainerExtension _container;
        private readonly Page _page;

        /// <summary>
        /// With a page, navigation starts from that page while it is in the app; otherwise, or
        /// once it has left, from the page on screen.
        /// </summary>
        public PageNavigationService(IContainerExtension container, Page page)
        {
            _container = container;
            _page = page;
        }

        private Page CurrentPage => _page != null && IsInApplication(_page) ? _page : PageUtilities.GetCurrentPage(Application.Current?.MainPage);

        public Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            return Run(() => Navigate(name, parameters ?? new NavigationParameters(), useModalNavigation, animated));
        }

        public Task<INavigationResult> NavigateAsync(Uri uri, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            return NavigateAsync(uri.OriginalString, parameters, useModalNavigation, animated);
        }

        public Task<INavigationResult> GoBackAsync(INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            return Run(() => GoBack(SegmentParameters(string.Empty, parameters ?? new NavigationParameters(), NavigationMode.Back), useModalNavigation, animated));
        }

        public Task<INavigationResult> GoBackToRootAsync(INavigationParameters parameters = null)
        {
            return Run(() => GoBackToRoot(SegmentParameters(string.Empty, parameters ?? new NavigationParameters(), NavigationMode.Back)));
        }

        /// <summary>
        /// A failed navigation is reported in the result, not thrown.
        /// </summary>
        private static async Task<INavigationResult> Run(Func<Task<bool>> navigation)
        {
            try
            {
                return new NavigationResult { Success = await navigation() };
            }
            catch (Exception e)
            {
                return new NavigationResult { Success = false, Exception = e };
            }
        }

        private async Task<bool> Navigate(string path, INavigationParameters parameters, bool? useModalNavigation, bool animated)
        {
            var scheme = path.IndexOf("://", StringComparison.Ordinal);
            var query = path.IndexOf('?');
            var absolute = path.StartsWith("/", StringComparison.Ordinal) || (scheme >= 0 && (query < 0 || scheme < query));
            if (scheme >= 0 && (query < 0 || scheme < query))
            {
                // "scheme://host/A/B": the path after the host names the pages.
                path = path.Substring(scheme + 3);
                var slash = path.IndexOf('/');
                path = slash < 0 ? string.Empty : path.Substring(slash);
            }
            var segments = new Queue<string>(path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries));
            if (segments.Count == 0)
            {
                throw new ArgumentException($"'{path}' names no page.", nameof(path));
            }

            var current = CurrentPage;
            absolute |= current == null;
            var removing = new List<Page>();
            if (!absolute && segments.Peek() == "..")
            {
                // Each "../" takes one page off the current NavigationPage stack once the new pages
                // are in place, the first the stack's top page, even its root (as Prism's
                // RemoveAndPush: only a NavigationPage around the current page is needed).
                var stack = current.Navigation.NavigationStack;
                var index = stack.Contains(current) ? stack.Count - 1 : -1;
                while (segments.Count > 0 && segments.Peek() == "..")
                {
                    segments.Dequeue();
                    if (index < 0)
                    {
                        throw new InvalidOperationException("\"../\" needs a page in a NavigationPage.");
                    }
                    removing.Add(stack[index--]);
                }
            }

            var firstParameters = SegmentParameters(segments.Count > 0 ? segments.Peek() : string.Empty, parameters);
            if (current != null && !await CanNavigate(current, firstParameters))
            {
                return false;
            }
            var leaving = absolute && Application.Current.MainPage != null ? PagesIn(Application.Current.MainPage) : removing;

            var arrived = new List<(Page Page, INavigationParameters Parameters)>();
            var previous = current;
            var first = true;
            while (segments.Count > 0)
            {
                var segment = segments.Dequeue();
                var segmentParameters = first ? firstParameters : SegmentParameters(segment, parameters);
                var page = CreatePage(segment.Split('?')[0]);
                await Initialize(page, segmentParameters);
                var modal = segmentParameters.ContainsKey(UseModalNavigationKey)
                    ? segmentParameters.GetValue<bool>(UseModalNavigationKey)
                    : first ? useModalNavigation : null;
                if (absolute && first)
                {
                    await ReplaceMainPage(page, leaving);
                }
                else
                {
                    await Push(previous, page, modal, animated && segments.Count == 0);
                }
                arrived.Add((page, segmentParameters));
                previous = page is NavigationPage navigationPage && navigationPage.CurrentPage != null ? navigationPage.CurrentPage : page;
                first = false;
            }

            MarkLeaving(removing);
            foreach (var page in removing)
            {
                page.Navigation.RemovePage(page);
            }
            if (current != null)
            {
                OnNavigatedFrom(current, firstParameters);
            }
            foreach (var (page, pageParameters) in arrived)
            {
                OnNavigatedTo(page, pageParameters);
            }
            Destroy(leaving);
            return true;
        }

        private async Task<bool> GoBack(INavigationParameters parameters, bool? useModalNavigation, bool animated)
        {
            var current = CurrentPage;
            if (current == null || !await CanNavigate(current, parameters))
            {
                return false;
            }
            var modalRoot = current.Parent as NavigationPage ?? current;
            var modal = useModalNavigation ?? current.Navigation.NavigationStack.Count <= 1;
            List<Page> leaving;
            if (!modal)
            {
                leaving = new List<Page> { current };
                MarkLeaving(leaving);
                await current.Navigation.PopAsync(animated);
            }
            else if (Application.Current.MainPage.Navigation.ModalStack.Contains(modalRoot))
            {
                leaving = PagesIn(modalRoot);
                MarkLeaving(leaving);
                await Application.Current.MainPage.Navigation.PopModalAsync(animated);
            }
            else
            {
                return false;
            }
            OnNavigatedFrom(current, parameters);
            OnNavigatedTo(PageUtilities.GetCurrentPage(Application.Current.MainPage), parameters);
            Destroy(leaving);
            return true;
        }

        private async Task<bool> GoBackToRoot(INavigationParameters parameters)
        {
            var current = CurrentPage;
            var stack = current?.Navigation.NavigationStack;
            if (stack == null || stack.Count < 2 || !await CanNavigate(current, parameters))
            {
                return false;
            }
            var leaving = stack.Skip(1).Reverse().ToList();
            MarkLeaving(leaving);
            await current.Navigation.PopToRootAsync(false);
            OnNavigatedFrom(current, parameters);
            OnNavigatedTo(stack[0], parameters);
            Destroy(leaving);
            return true;
        }

        /// <summary>
        /// The query of the segment ("Page?a=1"), plus the navigation's own parameters and the
        /// navigation mode.
        /// </summary>
        private static INavigationParameters SegmentParameters(string segment, INavigationParameters parameters, NavigationMode mode = NavigationMode.New)
        {
            var query = segment.IndexOf('?');
            var segmentParameters = new NavigationParameters(query < 0 ? null : segment.Substring(query));
            foreach (var parameter in parameters.Where(p => !segmentParameters.ContainsKey(p.Key) && p.Key != INavigationParametersExtensions.NavigationModeKey))
            {
                segmentParameters.Add(parameter.Key, parameter.Value);
            }
            if (!segmentParameters.ContainsKey(INavigationParametersExtensions.NavigationModeKey))
            {
                segmentParameters.Add(INavigationParametersExtensions.NavigationModeKey, mode);
            }
            return segmentParameters;
        }

        private Page CreatePage(string name)
        {
            if (!_container.IsRegistered(typeof(Page), name))
            {
                throw new KeyNotFoundException($"No page is registered for navigation under the name '{name}'.");
            }
            var page = (Page)_container.Resolve(typeof(Page), name);
            if (ViewModelLocator.GetAutowireViewModel(page) == null)
            {
                ViewModelLocator.SetAutowireViewModel(page, true);
            }
            page.Appearing += (sender, e) => PageUtilities.InvokeViewAndViewModelAction<IPageLifecycleAware>(page, aware => aware.OnAppearing());
            page.Disappearing += (sender, e) => PageUtilities.InvokeViewAndViewModelAction<IPageLifecycleAware>(page, aware => aware.OnDisappearing());
            if (page is NavigationPage navigationPage)
            {
                navigationPage.Popped += OnSystemPopped;
            }
            return page;
        }

        /// <summary>
        /// Pushes inside the NavigationPage that holds (or is) the page, or modally; when
        /// useModalNavigation is null, modally only where there is no NavigationPage.
        /// </summary>
        private static async Task Push(Page from, Page page, bool? useModalNavigation, bool animated)
        {
            var navigationPage = from as NavigationPage ?? from.Parent as NavigationPage;
            if (useModalNavigation ?? navigationPage == null)
            {
                WatchModalPops();
                await from.Navigation.PushModalAsync(page, animated);
            }
            else if (navigationPage == null)
            {
                // What Xamarin.Forms does on Android for a push outside a NavigationPage.
                throw new InvalidOperationException("PushAsync is not supported globally on Android, please use a NavigationPage.");
            }
            else
            {
                await navigationPage.PushAsync(page, animated);
            }
        }

        private static async Task ReplaceMainPage(Page page, List<Page> leaving)
        {
            var application = Application.Current;
            MarkLeaving(leaving);
            if (application.MainPage != null)
            {
                while (application.MainPage.Navigation.ModalStack.Count > 0)
                {
                    await application.MainPage.Navigation.PopModalAsync(false);
                }
            }
            application.MainPage = page;
        }

        /// <summary>
        /// A page and everything shown inside it (NavigationPage stacks, tabs, flyout and detail)
        /// and, for the main page, the modal pages above it.
        /// </summary>
        private static List<Page> PagesIn(Page page)
        {
            var pages = page.LogicalChildren.OfType<Page>().SelectMany(PagesIn).ToList();
            pages.Add(page);
            if (page == Application.Current?.MainPage)
            {
                pages.AddRange(page.Navigation.ModalStack.SelectMany(PagesIn));
            }
            return pages;
        }

        private static bool IsInApplication(Element element)
        {
            while (element != null && !(element is Application))
            {
                element = element.Parent;
            }
            return element != null;
        }

        private static void MarkLeaving(IEnumerable<Page> pages)
        {
            lock (PagesLeaving)
            {
                PagesLeaving.UnionWith(pages);
            }
        }

        private static bool TakeLeaving(Page page)
        {
            lock (PagesLeaving)
            {
                return PagesLeaving.Remove(page);
            }
        }

        private static async Task<bool> CanNavigate(Page page, INavigationParameters parameters)
        {
            foreach (var target in new object[] { page, page.BindingContext }.Distinct())
            {
                if (target is IConfirmNavigation confirm && !confirm.CanNavigate(parameters))
                {
                    return false;
                }
                if (target is IConfirmNavigationAsync confirmAsync && !await confirmAsync.CanNavigateAsync(parameters))
                {
                    return false;
                }
            }
            return true;
        }

        private static async Task Initialize(Page page, INavigationParameters parameters)
        {
            foreach (var target in new object[] { page, page.BindingContext }.Distinct())
            {
                (target as IInitialize)?.Initialize(parameters);
                if (target is IInitializeAsync initializeAsync)
                {
                    await initializeAsync.InitializeAsync(parameters);
                }
            }
        }

        private static void OnNavigatedFrom(Page page, INavigationParameters parameters)
        {
            PageUtilities.InvokeViewAndViewModelAction<INavigatedAware>(page, aware => aware.OnNavigatedFrom(parameters));
        }

        private static void OnNavigatedTo(Page page, INavigationParameters parameters)
        {
            if (page != null)
            {
                PageUtilities.InvokeViewAndViewModelAction<INavigatedAware>(page, aware => aware.OnNavigatedTo(parameters));
            }
        }

        private static void Destroy(IEnumerable<Page> pages)
        {
            foreach (var page in pages)
            {
                TakeLeaving(page);
                // Prism's DestroyPage also destroys the page's child pages, clears its behaviors
                // and sets its BindingContext to null after Destroy. Here only Destroy is called,
                // on exactly the pages passed in, so behaviors and the view model stay attached.
                PageUtilities.InvokeViewAndViewModelAction<IDestructible>(page, destructible => destructible.Destroy());
            }
        }

        /// <summary>
        /// A pop that this service did not make (the system back button): the pages still learn
        /// that they were left, and the popped page is destroyed.
        /// </summary>
        private static void OnSystemPopped(object sender, NavigationEventArgs e)
        {
            if (!TakeLeaving(e.Page))
            {
                var parameters = SegmentParameters(string.Empty, new NavigationParameters(), NavigationMode.Back);
                OnNavigatedFrom(e.Page, parameters);
                OnNavigatedTo(((NavigationPage)sender).CurrentPage, parameters);
                Destroy(new[] { e.Page });
            }
        }

        private static void WatchModalPops()
        {
            var application = Application.Current;
            if (application == null || application == _appWatchingModalPops)
            {
                return;
            }
            _appWatchingModalPops = application;
            application.ModalPopped += (sender, e) =>
            {
                if (!TakeLeaving(e.Modal))
                {
                    var parameters = SegmentParameters(string.Empty, new NavigationParameters(), NavigationMode.Back);
                    OnNavigatedFrom(PageUtilities.GetCurrentPage(e.Modal), parameters);
                    OnNavigatedTo(PageUtilities.GetCurrentPage(application.MainPage), parameters);
                    Destroy(PagesIn(e.Modal));
                }
            };
        }
    }
}
