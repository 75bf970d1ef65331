/*
 * Sets up the drawings module for Prism: OnInitialized only writes a debug message, and InitialUri
 * returns a relative URI naming DrawingExplorer.
 */
using System;
using System.Diagnostics;
using Prism.Ioc;
using Prism.Modularity;
using Unity;
using DralaRix.Common.Module;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.DrawingModule.Services;
using Field.Mobile.DrawingModule.Services.Interfaces;
using Field.Mobile.Common.Repositories;

namespace Field.Mobile.DrawingModule
{
    public class ModuleSetup : IModule, IModuleHasNavigation
    {
        private readonly IUnityContainer _container;

        /// <summary>
        /// Unity fills Logger by property injection after the constructor runs, so it is still
        /// unset inside the constructor.
        /// </summary>
        [Dependency]
        public ILogger Logger { get; set; }

        public ModuleSetup(IUnityContainer container)
        {
            _container = container;
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
            Debug.WriteLine("OnInitialized - Drawings Module");
        }

        public Uri InitialUri()
        {
            var uri = new Uri("DrawingExplorer", UriKind.Relative);
            return uri;
        }
    }
}
