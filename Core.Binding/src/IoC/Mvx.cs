/*
 * Keeps one factory per interface type in a dictionary guarded by one lock. Resolving looks the
 * factory up under the lock and calls it after releasing it. A singleton's factory returns the
 * captured instance each time; a registered type's factory builds a new instance on every call.
 */
using System;
using System.Collections.Generic;

namespace Core.Binding.IoC
{
    /// <summary>
    /// The binding library's own small service locator: singletons and per-resolve types by
    /// interface. A later registration of the same interface replaces the earlier one.
    /// </summary>
    public static class Mvx
    {
        /// <summary>
        /// Guards every read and write of Factories; no factory runs while it is held.
        /// </summary>
        private static readonly object Sync = new object();
        private static readonly Dictionary<Type, Func<object>> Factories = new Dictionary<Type, Func<object>>();

        public static void RegisterSingleton<TInterface>(TInterface instance) where TInterface : class
        {
            lock (Sync)
            {
                Factories[typeof(TInterface)] = () => instance;
            }
        }

        public static void RegisterType<TInterface, TType>() where TType : class, TInterface
        {
            lock (Sync)
            {
                // Activator.CreateInstance needs a public parameterless constructor on TType.
                Factories[typeof(TInterface)] = () => Activator.CreateInstance(typeof(TType));
            }
        }

        public static TInterface Resolve<TInterface>() where TInterface : class
        {
            Func<object> factory;
            lock (Sync)
            {
                if (!Factories.TryGetValue(typeof(TInterface), out factory))
                {
                    throw new InvalidOperationException($"{typeof(TInterface).FullName} is not registered in the binding IoC");
                }
            }
            // Running the factory outside the lock keeps a slow constructor from blocking other
            // registrations and resolves.
            return (TInterface)factory();
        }

        public static bool TryResolve<TInterface>(out TInterface resolved) where TInterface : class
        {
            Func<object> factory;
            lock (Sync)
            {
                Factories.TryGetValue(typeof(TInterface), out factory);
            }
            // With no registration, factory is null, so resolved is null and the result false; a
            // singleton registered as null also gives false.
            resolved = (TInterface)factory?.Invoke();
            return resolved != null;
        }

        /// <summary>
        /// Forgets every registration; <see cref="BindingInitializer"/> starts from a clean state.
        /// </summary>
        internal static void ClearAll()
        {
            lock (Sync)
            {
                Factories.Clear();
            }
        }
    }
}
