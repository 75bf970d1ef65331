using System.Collections.Generic;
using Field.Mobile.Common.ViewModels;
using Prism.Navigation;
using Unity;
using Unity.Resolution;

namespace Field.Mobile.Common.Extensions
{
    public static class UnityContainerExtensions
    {
        /// <summary>
        /// Makes a view model shown inside another page (a split view's list or detail): it gets
        /// the navigation service of that page, and its menu when one is given.
        /// </summary>
        public static T ResolveViewModel<T>(this IUnityContainer container, INavigationService navigationService,
            INavigationMenuViewModel navigationMenuViewModel = null)
        {
            var overrides = new List<ResolverOverride> { new DependencyOverride<INavigationService>(navigationService) };
            if (navigationMenuViewModel != null)
            {
                overrides.Add(new DependencyOverride<INavigationMenuViewModel>(navigationMenuViewModel));
            }
            return container.Resolve<T>(overrides.ToArray());
        }
    }
}
