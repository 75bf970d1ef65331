// Stands in for Prism (Prism.Forms): the container abstraction (registry and provider) that the app,
// its modules and the navigation use, and ContainerLocator, which holds the app's container. The
// container itself comes from Prism.Unity.Forms.
using System;
using Prism.Mvvm;
using Xamarin.Forms;

namespace Prism.Ioc
{
    public interface IContainerRegistry
    {
        IContainerRegistry RegisterInstance(Type type, object instance);

        IContainerRegistry Register(Type from, Type to, string name = null);

        IContainerRegistry RegisterSingleton(Type from, Type to);

        IContainerRegistry Register(Type type, Func<IContainerProvider, object> factory);

        IContainerRegistry RegisterSingleton(Type type, Func<IContainerProvider, object> factory);

        bool IsRegistered(Type type, string name = null);
    }

    public interface IContainerProvider
    {
        object Resolve(Type type);

        object Resolve(Type type, string name);

        /// <summary>
        /// Resolves with the given objects used for any dependency of the given types.
        /// </summary>
        object Resolve(Type type, params (Type Type, object Instance)[] parameters);
    }

    public interface IContainerExtension : IContainerRegistry, IContainerProvider
    {
    }

    public static class ContainerLocator
    {
        internal static IContainerExtension Current { get; private set; }

        public static IContainerProvider Container => Current;

        public static void SetContainerExtension(IContainerExtension container)
        {
            Current = container;
        }
    }

    public static class IContainerProviderExtensions
    {
        public static T Resolve<T>(this IContainerProvider provider) => (T)provider.Resolve(typeof(T));

        public static T Resolve<T>(this IContainerProvider provider, string name) => (T)provider.Resolve(typeof(T), name);
    }

    public static class IContainerRegistryExtensions
    {
        public static IContainerRegistry Register<TFrom, TTo>(this IContainerRegistry registry, string name = null) where TTo : TFrom
            => registry.Register(typeof(TFrom), typeof(TTo), name);

        public static IContainerRegistry Register<T>(this IContainerRegistry registry, Func<T> factory)
            => registry.Register(typeof(T), _ => factory());

        public static IContainerRegistry Register<T>(this IContainerRegistry registry, Func<IContainerProvider, T> factory)
            => registry.Register(typeof(T), provider => factory(provider));

        public static IContainerRegistry RegisterSingleton<TFrom, TTo>(this IContainerRegistry registry) where TTo : TFrom
            => registry.RegisterSingleton(typeof(TFrom), typeof(TTo));

        public static IContainerRegistry RegisterSingleton<T>(this IContainerRegistry registry)
            => registry.RegisterSingleton(typeof(T), typeof(T));

        public static IContainerRegistry RegisterInstance<T>(this IContainerRegistry registry, T instance)
            => registry.RegisterInstance(typeof(T), instance);

        public static IContainerRegistry RegisterSingleton<T>(this IContainerRegistry registry, Func<T> factory)
            => registry.RegisterSingleton(typeof(T), _ => factory());

        public static IContainerRegistry RegisterSingleton<TFrom, TTo>(this IContainerRegistry registry, Func<TTo> factory) where TTo : TFrom
            => registry.RegisterSingleton(typeof(TFrom), _ => factory());

        /// <summary>
        /// Registers the page under the name that navigation URIs use (the class name when no
        /// name is given).
        /// </summary>
        public static IContainerRegistry RegisterForNavigation<TView>(this IContainerRegistry registry, string name = null) where TView : Page
            => registry.Register(typeof(Page), typeof(TView), name ?? typeof(TView).Name);

        /// <summary>
        /// As RegisterForNavigation&lt;TView&gt;, and the page gets a TViewModel as its view model.
        /// </summary>
        public static IContainerRegistry RegisterForNavigation<TView, TViewModel>(this IContainerRegistry registry, string name = null) where TView : Page
        {
            ViewModelLocator.Register(typeof(TView), typeof(TViewModel));
            return registry.RegisterForNavigation<TView>(name);
        }
    }
}
