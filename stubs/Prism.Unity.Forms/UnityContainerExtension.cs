// Stands in for Prism (Prism.Unity.Forms): Prism's container registry and provider over the Unity
// container. Register gives a new object on each resolve, RegisterSingleton one shared object;
// GetContainer hands out the Unity container itself.
using System;
using System.Linq;
using Prism.Ioc;
using Unity;
using Unity.Injection;
using Unity.Lifetime;
using Unity.Resolution;
using Xamarin.Forms;

namespace Prism.Unity
{
    public class UnityContainerExtension : IContainerExtension
    {
        public IUnityContainer Instance { get; }

        public UnityContainerExtension(IUnityContainer container)
        {
            Instance = container;
            Instance.RegisterInstance<IContainerExtension>(this);
            Instance.RegisterInstance<IContainerRegistry>(this);
            Instance.RegisterInstance<IContainerProvider>(this);
        }

        public IContainerRegistry RegisterInstance(Type type, object instance)
        {
            Instance.RegisterInstance(type, instance);
            return this;
        }

        public IContainerRegistry Register(Type from, Type to, string name = null)
        {
            // Unity takes the longest constructor; a NavigationPage is built empty, not around a
            // blank root page made by the container.
            var members = typeof(NavigationPage).IsAssignableFrom(to) ? new InjectionMember[] { new InjectionConstructor() } : new InjectionMember[0];
            Instance.RegisterType(from, to, name, new TransientLifetimeManager(), members);
            return this;
        }

        public IContainerRegistry RegisterSingleton(Type from, Type to)
        {
            Instance.RegisterType(from, to, new ContainerControlledLifetimeManager());
            return this;
        }

        public IContainerRegistry Register(Type type, Func<IContainerProvider, object> factory)
        {
            Instance.RegisterFactory(type, unity => factory(this), new TransientLifetimeManager());
            return this;
        }

        public IContainerRegistry RegisterSingleton(Type type, Func<IContainerProvider, object> factory)
        {
            Instance.RegisterFactory(type, unity => factory(this), new ContainerControlledLifetimeManager());
            return this;
        }

        public bool IsRegistered(Type type, string name = null) => Instance.IsRegistered(type, name);

        public object Resolve(Type type) => Instance.Resolve(type);

        public object Resolve(Type type, string name) => Instance.Resolve(type, name);

        public object Resolve(Type type, params (Type Type, object Instance)[] parameters)
        {
            return Instance.Resolve(type, parameters.Select(p => (ResolverOverride)new DependencyOverride(p.Type, p.Instance)).ToArray());
        }
    }

    public static class PrismIocExtensions
    {
        /// <summary>
        /// This stub casts to the concrete UnityContainerExtension, whereas Prism casts to
        /// IContainerExtension&lt;IUnityContainer&gt;, so a provider of any other class throws
        /// InvalidCastException here.
        /// </summary>
        public static IUnityContainer GetContainer(this IContainerProvider containerProvider) => ((UnityContainerExtension)containerProvider).Instance;

        public static IUnityContainer GetContainer(this IContainerRegistry containerRegistry) => ((UnityContainerExtension)containerRegistry).Instance;
    }
}
