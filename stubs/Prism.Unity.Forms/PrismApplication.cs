// Stands in for Prism (Prism.Unity.Forms): the application base that App.xaml names. On
// construction it builds the container, registers Prism's own services, lets the platform head and
// then the app register theirs, fills the module catalog, initializes the modules and calls
// OnInitialized, where the app navigates to its first page.
using Prism.Events;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Navigation;
using Prism.Services;
using Unity;
using Xamarin.Forms;

namespace Prism.Unity
{
    public abstract class PrismApplicationBase : Application
    {
        public IContainerProvider Container { get; }

        protected INavigationService NavigationService { get; set; }

        protected PrismApplicationBase() : this(null)
        {
        }

        protected PrismApplicationBase(IPlatformInitializer platformInitializer)
        {
            var container = CreateContainerExtension();
            Container = container;
            ContainerLocator.SetContainerExtension(container);

            container.RegisterSingleton(typeof(IEventAggregator), typeof(EventAggregator));
            container.RegisterSingleton(typeof(IPageDialogService), typeof(PageDialogService));
            container.Register(typeof(INavigationService), provider => new PageNavigationService(container, null));
            container.RegisterForNavigation<NavigationPage>();
            platformInitializer?.RegisterTypes(container);
            RegisterTypes(container);

            var moduleCatalog = new ModuleCatalog();
            container.RegisterInstance(typeof(IModuleCatalog), moduleCatalog);
            ConfigureModuleCatalog(moduleCatalog);
            new ModuleManager(moduleCatalog, container).Run();

            NavigationService = new PageNavigationService(container, null);
            OnInitialized();
        }

        protected abstract IContainerExtension CreateContainerExtension();

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected virtual void ConfigureModuleCatalog(IModuleCatalog moduleCatalog)
        {
        }

        protected abstract void OnInitialized();
    }

    public abstract class PrismApplication : PrismApplicationBase
    {
        protected PrismApplication() : this(null)
        {
        }

        protected PrismApplication(IPlatformInitializer platformInitializer) : base(platformInitializer)
        {
        }

        protected override IContainerExtension CreateContainerExtension() => new UnityContainerExtension(new UnityContainer());
    }
}
