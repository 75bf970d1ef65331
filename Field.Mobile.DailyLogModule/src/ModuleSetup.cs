/*
 * Acts as the Prism module entry point for daily logs, logging a debug message once initialized
 * and reporting the relative URI where the module's navigation starts.
 */
using System;
using System.Diagnostics;
using DralaRix.Common.Module;
using Prism.Ioc;
using Prism.Modularity;

namespace Field.Mobile.DailyLogModule
{
    public class ModuleSetup : IModule, IModuleHasNavigation
    {
        public void Initialize()
        {
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
            Debug.WriteLine("OnInitialized the DailyLog Module");
        }

        public Uri InitialUri()
        {
            return new Uri("DailyLogs", UriKind.Relative);
        }
    }
}
