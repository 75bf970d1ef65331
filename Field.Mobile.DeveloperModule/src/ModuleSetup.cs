/*
 * Defines a Prism module that writes a debug message once it has been initialized and supplies a
 * relative "Utilities" URI as its starting navigation target.
 */
using System;
using System.Diagnostics;
using Prism.Ioc;
using Prism.Modularity;
using Unity;
using DralaRix.Common.Module;
using Xamarin.Forms;

namespace Field.Mobile.DeveloperModule
{
    public class ModuleSetup : IModule, IModuleHasNavigation
    {
        private IUnityContainer _container = null;

        public void Initialize()
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
            Debug.WriteLine("OnInitialized the Developer Module");
        }

        public Uri InitialUri()
        {
            // UriKind.Relative is needed because "Utilities" has no scheme, so parsing it as an
            // absolute URI would throw.
            return new Uri("Utilities", UriKind.Relative);
        }
    }
}
