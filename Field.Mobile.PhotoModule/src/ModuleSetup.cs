/*
 * Defines a Prism module whose OnInitialized only writes a debug line and whose InitialUri gives
 * the absolute app URI of its starting page. It keeps the Unity container passed at construction,
 * and Unity fills Logger through property injection.
 */
using System;
using System.Diagnostics;
using Field.Mobile.Common.Services;
using Field.Mobile.Common.Services.Interfaces;
using Field.Mobile.Common.Settings;
using Field.Mobile.PhotoModule.Services;
using Prism.Ioc;
using Prism.Modularity;
using Unity;
using DralaRix.Common.Module;

namespace Field.Mobile.PhotoModule
{
    public class ModuleSetup : IModule, IModuleHasNavigation
    {
        readonly IUnityContainer _container;
        const string Photos = "Photos";
        /// <summary>
        /// 1024 * 1024 * 200 = 209,715,200 bytes.
        /// </summary>
        const long PhotoCacheLimit = 1024 * 1024 * 200; // 200mb CacheLimit

        /// <summary>
        /// Unity sets this after construction, but only when the module is resolved through the
        /// container.
        /// </summary>
        [Dependency]
        public ILogger Logger { get; set; }

        public ModuleSetup(IUnityContainer container)
        {
            _container = container;
        }

        public void OnInitialized(IContainerProvider containerProvider)
        {
            System.Diagnostics.Debug.WriteLine("OnInitialized - Photos Module");
        }

        public Uri InitialUri()
        {
            return new Uri("app:///PhotoExplorer", UriKind.Absolute);
        }
    }
}
