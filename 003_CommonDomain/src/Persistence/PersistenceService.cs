using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;

namespace Common.Domain.Persistence
{
    /// <summary>
    /// The app's root mementos (the state it remembers: the last watchlist, the cached watchlist symbols, chart
    /// settings…), one object per memento type, created on first use. The container hands the same objects to the
    /// classes that take a root memento (see RootMementoTypes). They live as long as the process.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IPersistenceService))]
    public class PersistenceService : IPersistenceService
    {
        private readonly Dictionary<Type, IRootMemento> _mementos = new Dictionary<Type, IRootMemento>();

        /// <summary>The root memento types of the domain, which the container resolves through this service.</summary>
        public static IEnumerable<Type> RootMementoTypes => typeof(IRootMemento).Assembly.GetTypes()
            .Where(t => typeof(IRootMemento).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null);

        public IRootMemento GetMementoByType(Type type)
        {
            lock (_mementos)
            {
                if (!_mementos.TryGetValue(type, out var memento))
                {
                    if (!typeof(IRootMemento).IsAssignableFrom(type) || type.GetConstructor(Type.EmptyTypes) == null)
                        throw new InvalidOperationException($"{type.Name} is not a root memento");
                    _mementos[type] = memento = (IRootMemento) Activator.CreateInstance(type);
                }
                return memento;
            }
        }

        public TMemento GetMementoBy<TMemento>() where TMemento : IRootMemento, new() => (TMemento) GetMementoByType(typeof(TMemento));

        /// <summary>The mementos are kept in memory: there is nothing to read.</summary>
        public void LoadAsync()
        {
        }

        public Task SaveAsync() => Task.CompletedTask;
    }
}
