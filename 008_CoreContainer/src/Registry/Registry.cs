/*
 * Maps service types to their registrations behind a reader-writer lock and hands out the
 * thread-safe wrappers. An unknown type gets a registration on demand, taken from the compile-time
 * set for that type or created empty, using a read-then-write double check. Import merges another
 * map into this one. Dispose releases the lock and every registration held.
 */
using System.Threading;
using Core.Container.Build;
using Core.Container.Registration;

namespace Core.Container.Registry;

internal class Registry : IDisposable
{
    /// <summary>
    /// The caller's dictionary is used directly and is mutated by this registry.
    /// </summary>
    private readonly Dictionary<Type, SingleThreadComponentRegistration> _registrations;
    private readonly ICompileTimeRegistrations _compileTimeRegistrations;
    private readonly ReaderWriterLockSlim _lock;

    public Registry(Dictionary<Type, SingleThreadComponentRegistration> registrations,
        ICompileTimeRegistrations compileTimeRegistrations)
    {
        _registrations = registrations;
        _compileTimeRegistrations = compileTimeRegistrations;
        // Every entry gets its thread-safe wrapper up front, so ThreadSafeComponentRegistration is
        // ready for each one.
        foreach (var registration in registrations.Values)
            registration.EnsureThreadSafeComponentRegistrationCreated();
        _lock = new ReaderWriterLockSlim();
    }

    public IEnumerable<IComponentRegistration> Registrations
    {
        get
        {
            _lock.EnterReadLock();
            try
            {
                // ToArray copies under the lock, so callers enumerate a snapshot instead of the
                // live dictionary.
                return _registrations.Values.Select(registration => registration.ThreadSafeComponentRegistration).ToArray();
            }
            finally
            {
                _lock.ExitReadLock();
            }
        }
    }

    public bool HasRegistration(Type serviceType)
    {
        _lock.EnterReadLock();
        try
        {
            // Only types already in the map count; compile-time registrations are not consulted
            // here.
            return _registrations.ContainsKey(serviceType);
        }
        finally
        {
            _lock.ExitReadLock();
        }
    }


    public IComponentRegistration GetOrCreate(Type serviceType)
    {
        _lock.EnterReadLock();
        try
        {
            if (_registrations.TryGetValue(serviceType, out var registration))
                return registration.ThreadSafeComponentRegistration;
        }
        finally
        {
            _lock.ExitReadLock();
        }

        // Fetched outside any lock. Concurrent callers may each fetch a set, and a set goes unused
        // when another thread stores the type first.
        var compileTimeRegistrations = _compileTimeRegistrations.GetRegistrations(serviceType);


        _lock.EnterWriteLock();
        try
        {
            // Checked again because another thread may have added the type between leaving the
            // read lock and taking the write lock.
            if (_registrations.TryGetValue(serviceType, out var newRegistration))
                return newRegistration.ThreadSafeComponentRegistration;

            // A compile-time set can cover several types at once, and all of them are stored
            // together.
            if (compileTimeRegistrations.Length > 0)
                return AddCompileTimeRegistrations(serviceType, compileTimeRegistrations);

            // Otherwise an empty registration is stored. Later lookups return it, and dynamic
            // sources can fill it when it is resolved.
            var singleThreadComponentRegistration = new SingleThreadComponentRegistration(serviceType);
            singleThreadComponentRegistration.EnsureThreadSafeComponentRegistrationCreated();
            _registrations[serviceType] = singleThreadComponentRegistration;

            return singleThreadComponentRegistration.ThreadSafeComponentRegistration;
        }
        finally
        {
            _lock.ExitWriteLock();
        }

    }

    private IComponentRegistration AddCompileTimeRegistrations(Type serviceType,
        SingleThreadComponentRegistration[] compileTimeRegistrations)
    {
        IComponentRegistration? componentRegistration = null;
        foreach (var compileTimeRegistration in compileTimeRegistrations)
        {
            compileTimeRegistration.EnsureThreadSafeComponentRegistrationCreated();
            // Any existing entry for the same type is replaced.
            _registrations[compileTimeRegistration.ServiceType] = compileTimeRegistration;

            if (compileTimeRegistration.ServiceType == serviceType)
                componentRegistration = compileTimeRegistration.ThreadSafeComponentRegistration;
        }

        // The set must contain serviceType itself. If it does not, the entries stored above stay
        // in the map and this throws.
        if (componentRegistration == null)
            throw new RuntimeContainerException("Invalid compile-time registrations for service " + serviceType.Name);

        return componentRegistration;
    }

    public void Import(Dictionary<Type, SingleThreadComponentRegistration> otherRegistryRegistrations)
    {
        _lock.EnterWriteLock();
        try
        {
            // ToArray copies the pairs first, because entries are removed from the other
            // dictionary inside the loop.
            foreach (var (type, registration) in otherRegistryRegistrations.ToArray())
            {
                // For a known type, the incoming sources are merged into the local registration,
                // and the incoming entry stays in the other dictionary.
                if (_registrations.TryGetValue(type, out var localRegistration))
                    localRegistration.ThreadSafeComponentRegistration.Import(registration);
                else
                {
                    _registrations[type] = registration;
                    registration.EnsureThreadSafeComponentRegistrationCreated();
                    // A new type is taken over whole and removed from the caller's map. Afterwards
                    // that map holds only the types that were merged.
                    otherRegistryRegistrations.Remove(type);
                }
            }
        }
        finally
        {
            _lock.ExitWriteLock();
        }
    }

    public void Dispose()
    {
        _lock.Dispose();

        // Registrations are disposed after the lock is gone, without taking it.
        foreach (var registration in _registrations.Values)
            registration.Dispose();
    }
}
