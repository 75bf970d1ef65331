// Stands in for Prism (Prism.Forms): modules, the catalog the app lists them in, and the manager
// that builds each module from the container and initializes it.
using System;
using System.Collections.Generic;
using Prism.Ioc;

namespace Prism.Modularity
{
    public interface IModule
    {
        void OnInitialized(IContainerProvider containerProvider);
    }

    public interface IModuleCatalog
    {
        IEnumerable<Type> Modules { get; }

        IModuleCatalog AddModule<T>() where T : IModule;
    }

    public class ModuleCatalog : IModuleCatalog
    {
        private readonly List<Type> _modules = new List<Type>();

        public IEnumerable<Type> Modules => _modules;

        public IModuleCatalog AddModule<T>() where T : IModule
        {
            if (!_modules.Contains(typeof(T)))
            {
                _modules.Add(typeof(T));
            }
            return this;
        }
    }

    public class ModuleManager
    {
        private readonly IModuleCatalog _catalog;
        private readonly IContainerProvider _container;

        public ModuleManager(IModuleCatalog catalog, IContainerProvider container)
        {
            _catalog = catalog;
            _container = container;
        }

        /// <summary>
        /// Builds each module in catalog order (so its constructor and [Dependency] properties are
        /// filled by the container) and calls its OnInitialized.
        /// </summary>
        public void Run()
        {
            foreach (var moduleType in _catalog.Modules)
            {
                ((IModule)_container.Resolve(moduleType)).OnInitialized(_container);
            }
        }
    }
}
