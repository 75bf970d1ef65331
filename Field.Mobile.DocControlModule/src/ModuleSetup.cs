/*
 * Registers the Document Control module with Prism. Initialization only writes a debug line, and
 * the module's navigation root is the relative URI "DocumentExplorer".
 */
using System;
using System.Diagnostics;
using DralaRix.Common.Module;
using Field.Mobile.Common.Services.Interfaces;
using Prism.Ioc;
using Prism.Modularity;
using Unity;
using Unity.Resolution;

namespace Field.Mobile.DocControlModule
{
    public class ModuleSetup : IModule, IModuleHasNavigation
    {
        private readonly IUnityContainer _container;
        
        /// <summary>
        /// Unity sets this property after construction because of the Dependency attribute, so it
        /// is not yet available inside the constructor.
        /// </summary>
        [Dependency]
        public ILogger Logger { get; set; }
        
        public ModuleSetup(IUnityContainer container)
        {
            _container = container;
        }
        
        public void Initialize() { }

        public void OnInitialized(IContainerProvider containerProvider)
        {
            Debug.WriteLine("OnInitialized the Document Control Module");
        }

        public Uri InitialUri()
        {
            // return highest order container uri that defines this module
            var uri = new Uri("DocumentExplorer", UriKind.Relative);
            return uri;
        }
    }
}
