// Stand-in for Prism.Unity.Forms (and Prism.Forms' application and services): PrismApplication over the Unity container, its registry and the device service.
using System;
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Prism
{
    public interface IPlatformInitializer
    {
        void RegisterTypes(IContainerRegistry containerRegistry);
    }
}

namespace Prism.Ioc
{
    public interface IContainerRegistry
    {
        IContainerRegistry RegisterInstance(Type type, object instance);
        IContainerRegistry RegisterSingleton(Type from, Type to);
        IContainerRegistry RegisterSingleton(Type from, Type to, string name);
        IContainerRegistry Register(Type from, Type to);
        IContainerRegistry Register(Type from, Type to, string name);
        bool IsRegistered(Type type);
    }

    public interface IContainerProvider
    {
        object Resolve(Type type);
        object Resolve(Type type, string name);
    }

    public static class IContainerRegistryExtensions
    {
        public static IContainerRegistry RegisterInstance<T>(this IContainerRegistry registry, T instance) => registry.RegisterInstance(typeof(T), instance);
        public static IContainerRegistry RegisterSingleton<TFrom, TTo>(this IContainerRegistry registry) where TTo : TFrom => registry.RegisterSingleton(typeof(TFrom), typeof(TTo));
        public static IContainerRegistry RegisterSingleton<TFrom, TTo>(this IContainerRegistry registry, string name) where TTo : TFrom => registry.RegisterSingleton(typeof(TFrom), typeof(TTo), name);
        public static IContainerRegistry Register<TFrom, TTo>(this IContainerRegistry registry) where TTo : TFrom => registry.Register(typeof(TFrom), typeof(TTo));
        public static IContainerRegistry Register<TFrom, TTo>(this IContainerRegistry registry, string name) where TTo : TFrom => registry.Register(typeof(TFrom), typeof(TTo), name);
        public static bool IsRegistered<T>(this IContainerRegistry registry) => registry.IsRegistered(typeof(T));

        public static void RegisterForNavigation<TView>(this IContainerRegistry registry, string name = null) where TView : Page
            => PageNavigationService.Pages[name ?? typeof(TView).Name] = typeof(TView);

        public static void RegisterForNavigation<TView, TViewModel>(this IContainerRegistry registry, string name = null) where TView : Page
        {
            registry.RegisterForNavigation<TView>(name);
            ViewModelLocationProvider.Register<TView, TViewModel>();
        }
    }

    public static class IContainerProviderExtensions
    {
        public static T Resolve<T>(this IContainerProvider provider) => (T)provider.Resolve(typeof(T));
        public static T Resolve<T>(this IContainerProvider provider, string name) => (T)provider.Resolve(typeof(T), name);
    }
}

namespace Prism.Services
{
    public class DeviceService : IDeviceService
    {
        public void BeginInvokeOnMainThread(Action action) => Device.BeginInvokeOnMainThread(action);

        /// <summary>
        /// Prism's DeviceService opens the URI through Xamarin.Forms' Device.OpenUri. This one
        /// opens nothing and only passes a text naming it to Prompts.Notice.
        /// </summary>
        public void OpenUri(Uri uri) => Prompts.Notice("Opened in browser: " + uri);
    }
}

namespace Prism.Unity
{
    public class UnityContainerExtension : IContainerRegistry, IContainerProvider
    {
        public IUnityContainer Instance { get; } = new UnityContainer();

        public IContainerRegistry RegisterInstance(Type type, object instance) { Instance.RegisterInstance(type, instance); return this; }
        public IContainerRegistry RegisterSingleton(Type from, Type to) => RegisterSingleton(from, to, null);
        public IContainerRegistry RegisterSingleton(Type from, Type to, string name) { Instance.RegisterType(from, to, name, new ContainerControlledLifetimeManager()); return this; }
        public IContainerRegistry Register(Type from, Type to) => Register(from, to, null);
        public IContainerRegistry Register(Type from, Type to, string name) { Instance.RegisterType(from, to, name); return this; }
        public bool IsRegistered(Type type) => Instance.IsRegistered(type);

        public object Resolve(Type type) => Instance.Resolve(type);
        public object Resolve(Type type, string name) => Instance.Resolve(type, name);
    }

    public abstract class PrismApplication : Application
    {
        protected PrismApplication(IPlatformInitializer initializer = null)
        {
            var container = new UnityContainerExtension();
            Container = container;
            ViewModelLocationProvider.SetDefaultViewModelFactory((view, type) =>
                container.Instance.Resolve(type, new DependencyOverride(typeof(INavigationService), new PageNavigationService(container, view as Page))));
            // Only IContainerProvider and IDeviceService are registered before the app's own
            // types. Prism's application also registers its other services, such as the event
            // aggregator and the page dialog service, and those cannot be resolved here.
            container.RegisterInstance(typeof(IContainerProvider), container);
            container.RegisterSingleton(typeof(IDeviceService), typeof(DeviceService));
            initializer?.RegisterTypes(container);
            RegisterTypes(container);
            NavigationService = new PageNavigationService(container, null);
            Screen.BackHandler = async () =>
            {
                if (!(await NavigationService.GoBackAsync(new NavigationParameters())).Success) Prompts.Notice("Back: nothing to go back to, the app would close");
            };
            OnInitialized();
        }

        public IContainerProvider Container { get; }

        protected INavigationService NavigationService { get; set; }

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected abstract void OnInitialized();
    }
}
