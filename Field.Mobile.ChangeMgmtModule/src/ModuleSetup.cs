/*
 * Registers the change-management module with Prism: InitialUri gives the relative route
 * "ChangeMgmt" as its entry point, and OnInitialized only writes a debug message.
 */
using System;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Navigation;
using Unity;
using DralaRix.Common.Module;

namespace Field.Mobile.ChangeMgmtModule
{
    public class ModuleSetup : IModule, IModuleHasNavigation
    {
        public Uri InitialUri()
        {
            return new Uri("ChangeMgmt", UriKind.Relative);
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
            System.Diagnostics.Debug.WriteLine("OnInitialized the ChangeMgmt Module");
        }
    }
}
