/*
 * Partial part of the issue module's Prism entry point: it only logs when the module is
 * initialized and gives the "Issues" page the module opens on.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using Field.Mobile.Common.Extensions;
using Field.Mobile.Common.Sync;
using Field.Mobile.IssueModule.Services;
using Field.Mobile.IssueModule.Services.Interfaces;
using Field.Mobile.IssueModule.ViewModels;
using Field.Mobile.IssueModule.Views;
using Field.Mobile.IssueModule.Views.Controls;
using Field.Models;
using Field.Models.Enums;
using Field.Strings;
using Prism.Ioc;
using Unity.Lifetime;
using DralaRix.Common.Module;

namespace Field.Mobile.IssueModule
{
    public partial class ModuleSetup : Prism.Modularity.IModule, IModuleHasNavigation
    {
        public void OnInitialized(IContainerProvider containerProvider)
        {
            // Only logs; the module does no setup work here.
            Debug.WriteLine("OnInitialized the Issues Module");
        }

        /// <see cref="IModuleHasNavigation.InitialUri"/>
        public Uri InitialUri()
        {
            return new Uri("Issues", UriKind.Relative);
        }
    }
}
