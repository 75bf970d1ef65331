/*
 * Module entry for the forms feature: its navigation starts at the relative URI "Forms", and
 * initialization only writes a debug trace.
 */
using Prism.Ioc;
using Prism.Modularity;
using System;
using System.Diagnostics;
using DralaRix.Common.Module;

namespace Field.Mobile.FormModule
{
    public partial class ModuleSetup : IModule, IModuleHasNavigation
    {
        public Uri InitialUri()
        {
            return new Uri("Forms", UriKind.Relative);
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
            Debug.WriteLine($"OnInitialized the Forms Module");
        }
    }
}
