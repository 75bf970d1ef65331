/*
 * Plugs the RFI module into Prism's module lifecycle: initialization only writes a debug trace,
 * and the module's navigation entry point is a fixed absolute URI.
 */
using Field.Mobile.Common.Enums;
using Field.Mobile.Common.Services.Interfaces;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Unity;
using System;
using System.Diagnostics;
using DralaRix.Common.Module;

namespace Field.Mobile.RfiModule
{
    public class ModuleSetup : IModule, IModuleHasNavigation
    {
        public void Initialize()
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
            Debug.WriteLine("OnInitialized the Rfi Module");
        }

        public Uri InitialUri()
        {
            // A new Uri is built on every call; with UriKind.Absolute the string must carry a
            // scheme, or the constructor throws.
            return new Uri("Initial:///Main", UriKind.Absolute);
        }
    }
}
