using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Common.Domain.Persistence
{
    /// <summary>
    /// Lookups need the memento type to be registered.
    /// </summary>
    public interface IPersistenceService
    {
        /// <exception cref="InvalidOperationException">Occurs if a memento of a type is not registered.</exception>
        IRootMemento GetMementoByType(Type type);
        /// <summary>
        /// Returns void, so callers cannot await its completion.
        /// </summary>
        void LoadAsync();
        Task SaveAsync();
        
        /// <summary>
        /// The new() constraint allows a memento to be created when none exists yet.
        /// </summary>
        TMemento GetMementoBy<TMemento>()
            where TMemento : IRootMemento, new();
    }
}
