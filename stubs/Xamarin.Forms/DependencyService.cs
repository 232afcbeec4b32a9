// Stand-in for Xamarin.Forms: DependencyService, the platform services the head registers and the app gets.
using System;
using System.Collections.Generic;

namespace Xamarin.Forms
{
    public enum DependencyFetchTarget { GlobalInstance, NewInstance }

    public static class DependencyService
    {
        static readonly Dictionary<Type, Type> types = new Dictionary<Type, Type>();
        static readonly Dictionary<Type, object> instances = new Dictionary<Type, object>();

        public static void Register<T>() where T : class => Register<T, T>();

        public static void Register<T, TImpl>() where T : class where TImpl : class, T
        {
            lock (types)
            {
                types[typeof(T)] = typeof(TImpl);
                instances.Remove(typeof(T));
            }
        }

        public static T Get<T>(DependencyFetchTarget fetchTarget = DependencyFetchTarget.GlobalInstance) where T : class
        {
            lock (types)
            {
                // Only types passed to Register are found; Xamarin.Forms also discovers
                // implementations marked with the Dependency assembly attribute.
                if (!types.TryGetValue(typeof(T), out var type)) return null;
                if (fetchTarget == DependencyFetchTarget.NewInstance) return (T)Activator.CreateInstance(type);
                if (!instances.TryGetValue(typeof(T), out var instance))
                    instances[typeof(T)] = instance = Activator.CreateInstance(type);
                return (T)instance;
            }
        }
    }
}
