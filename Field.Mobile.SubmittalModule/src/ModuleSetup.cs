/*
 * Prism module entry point for submittals: it logs a debug message on initialization and reports
 * the relative "Submittals" URI as the module's starting navigation target.
 */
using System;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Unity;
using DralaRix.Common.Module;
using Xamarin.Forms;

namespace Field.Mobile.SubmittalModule
{
    public class ModuleSetup : IModule, IModuleHasNavigation
    {

        public void OnInitialized(IContainerProvider containerProvider)
        {
            System.Diagnostics.Debug.WriteLine("OnInitialized the Submittals Module");
        }

        public Uri InitialUri()
        {
            return new Uri("Submittals", UriKind.Relative);
        }
    }
}
