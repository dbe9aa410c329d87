using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Core.Container;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Modules;
using Core.Container.Registry;
using Core.Framework.Extension.Threading;
using Core.Mapper.Configuration;
using Mobile.Infrastructure.Application.Startup.Main;

namespace Mobile.Droid.miriNex.Infrastructure.App.Startup.Main
{
    /// <summary>
    /// Builds the main container over the root one: the app's assembly module, the Android view
    /// models' and the protocol parts' modules, the map modules, and every [Export] class of the app's
    /// assemblies. What it lacks comes from the root container; the dispatchers are always the root's,
    /// so the process has one UI and one main thread.
    /// </summary>
    public class DroidMainContainerFactory : IMainContainerFactory
    {
        private readonly ILifetimeScope _rootContainer;

        public DroidMainContainerFactory(ILifetimeScope rootContainer)
        {
            _rootContainer = rootContainer;
        }

        public IContainer Create()
        {
            var appTypes = AppAssemblies().SelectMany(GetTypes).Where(type => type.IsClass && !type.IsAbstract).ToList();
            var builder = new ContainerBuilder
            {
                CompileTimeRegistrations = new ExportedTypesRegistrations(appTypes.Where(type => type.IsDefined(typeof(ExportAttribute), false)))
            };
            builder.RegisterFallbackContext(_rootContainer);
            builder.Delegate<IMainThreadDispatcher>(_rootContainer);
            builder.Delegate<IUIThreadDispatcher>(_rootContainer);

            // The app's own module (not the root one), then the libraries' and the protocol parts'.
            foreach (var moduleType in appTypes.Where(type => type.Assembly == typeof(DroidMainContainerFactory).Assembly
                                                              && typeof(IAssemblyModule).IsAssignableFrom(type)
                                                              && type.Name != "AssemblyModuleForRootContainer"))
            {
                builder.RegisterModule((IAssemblyModule)Activator.CreateInstance(moduleType));
            }

            builder.RegisterModule(new Mobile.Infrastructure.AssemblyModule());
            builder.RegisterModule(new Mobile.Droid.Infrastructure.AssemblyModule());
            builder.RegisterModule(new Mobile.Droid.ViewModels.AssemblyModule());
            builder.RegisterModule(new Core.Connection.Protobuf.Server.AssemblyModule());
            builder.RegisterModule(new Core.Connection.Protobuf.CId.Messages.AssemblyModule());
            builder.RegisterModule(new Core.Connection.Protobuf.JavaMirror.AssemblyModule());

            foreach (var mapModuleType in appTypes.Where(type => typeof(MapModule).IsAssignableFrom(type)))
            {
                builder.RegisterInstance((MapModule)Activator.CreateInstance(mapModuleType)).As<MapModule>();
            }

            return builder.Build();
        }

        /// <summary>
        /// This assembly and the program's assemblies it references, directly or not (the platform's and tools' left out).
        /// </summary>
        private static IEnumerable<Assembly> AppAssemblies()
        {
            var found = new Dictionary<string, Assembly>();
            var pending = new Stack<Assembly>();
            pending.Push(typeof(DroidMainContainerFactory).Assembly);
            while (pending.Count > 0)
            {
                var assembly = pending.Pop();
                if (!found.TryAdd(assembly.GetName().Name, assembly))
                {
                    continue;
                }

                foreach (var name in assembly.GetReferencedAssemblies())
                {
                    if (!found.ContainsKey(name.Name) && !IsPlatformAssembly(name.Name))
                    {
                        pending.Push(Assembly.Load(name));
                    }
                }
            }

            return found.Values;
        }

        private static bool IsPlatformAssembly(string name) =>
            name.StartsWith("System", StringComparison.Ordinal) || name.StartsWith("Microsoft", StringComparison.Ordinal)
            || name == "netstandard" || name == "mscorlib" || name.StartsWith("protobuf-net", StringComparison.Ordinal)
            || name.StartsWith("JetBrains", StringComparison.Ordinal) || name.StartsWith("Newtonsoft", StringComparison.Ordinal);

        private static IEnumerable<Type> GetTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException exception)
            {
                return exception.Types.Where(type => type != null);
            }
        }
    }
}
