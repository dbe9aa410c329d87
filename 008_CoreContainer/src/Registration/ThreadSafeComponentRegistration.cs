/*
 * Wraps a SingleThreadComponentRegistration so many threads can read its service sources while
 * additions and imports take a write lock. A registration with no source fills itself lazily: it
 * first asks the resolution context's dynamic sources, then a fallback context, and stores what it
 * finds so later calls use it directly. Resolve uses the last added source and ResolveAll uses all
 * of them. Failures during resolution are wrapped so the exception lists the chain of service
 * types involved.
 */
using System.Threading;
using Core.Container.Build;
using Core.Container.Registration.ResolutionContext;
using Core.Container.Registration.ServiceSource;
using Core.Container.Registration.ServiceSource.Delegation;

namespace Core.Container.Registration;

public class ThreadSafeComponentRegistration : IComponentRegistration
{
    /// <summary>
    /// Recursion is allowed, so a thread already holding the read lock can take it again, as
    /// happens when resolving this service leads back to it.
    /// </summary>
    private readonly ReaderWriterLockSlim _readerWriterLockSlim;
    private readonly SingleThreadComponentRegistration _singleThreadComponentRegistration;
    /// <summary>
    /// Readers hold only the shared lock, yet a lazy lookup writes to the wrapped registration.
    /// This monitor keeps two readers from storing a dynamic source at the same time.
    /// </summary>
    private readonly object _dynamicSourceLock = new object();

    public ThreadSafeComponentRegistration(SingleThreadComponentRegistration singleThreadComponentRegistration)
    {
        _singleThreadComponentRegistration = singleThreadComponentRegistration;
        _readerWriterLockSlim = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
    }

    public IServiceSource? LastServiceSource
    {
        get
        {
            _readerWriterLockSlim?.EnterReadLock();
            try
            {
                return _singleThreadComponentRegistration.LastServiceSource;
            }
            finally
            {
                _readerWriterLockSlim?.ExitReadLock();
            }
        }
    }

    public Type ServiceType => _singleThreadComponentRegistration.ServiceType;

    public object[] ResolveAll(IResolutionContext resolutionContext, IComponentContext componentContext)
    {
        _readerWriterLockSlim?.EnterReadLock();
        try
        {
            // With no source stored yet, the dynamic lookup runs first. If it finds nothing, the
            // result is an empty array rather than an error.
            if (_singleThreadComponentRegistration.LastServiceSource == null)
                if (!TryFindDynamicServiceSource(resolutionContext))
                    return Array.Empty<object>();

            // When ServiceSourceList is null, only LastServiceSource is resolved. Otherwise every
            // source in the list is resolved, in list order.
            var serviceSources = _singleThreadComponentRegistration.ServiceSourceList;
            return serviceSources != null
                ? serviceSources.Select(source => source.Resolve(resolutionContext)).ToArray()
                : new[] { _singleThreadComponentRegistration.LastServiceSource.Resolve(resolutionContext) };
        }
        finally
        {
            _readerWriterLockSlim?.ExitReadLock();
        }
    }

    public void AddServiceSource(IServiceSource serviceSource)
    {
        _readerWriterLockSlim?.EnterWriteLock();
        try
        {
            _singleThreadComponentRegistration.Add(serviceSource);
        }
        finally
        {
            _readerWriterLockSlim?.ExitWriteLock();
        }
    }

    public bool HasAnyServiceSource(IDynamicRegistrationSearchContext dynamicRegistrationSearchContext)
    {
        _readerWriterLockSlim?.EnterReadLock();
        try
        {
            // This can run the dynamic lookup and store what it finds, so a mere check may fill
            // the registration.
            return TryGetSingleServiceSource(dynamicRegistrationSearchContext, out var _);
        }
        finally
        {
            _readerWriterLockSlim?.ExitReadLock();
        }
    }

    public object Resolve(IResolutionContext resolutionContext)
    {
        _readerWriterLockSlim?.EnterReadLock();
        try
        {
            var serviceType = _singleThreadComponentRegistration.ServiceType;
            // This throw sits outside the inner try, so it is not wrapped here. An enclosing
            // Resolve that depends on this type will wrap it through its own catch.
            if (!TryGetSingleServiceSource(resolutionContext, out var singleServiceSource))
                throw new EmptyRegistrationException(serviceType,
                    $"Could not find registration for {serviceType}");

            try
            {
                return singleServiceSource.Resolve(resolutionContext);
            }
            catch (ResolutionSequenceException exception)
            {
                // An inner registration has already started the chain. Appending this type and
                // rethrowing extends it outward, for example [B] becomes [B, A].
                exception.ResolvedTypesReversedSequence.Add(serviceType);
                throw;
            }
            catch (Exception exception)
            {
                // Any other failure starts a new chain containing just this type, with the
                // original exception kept as the inner exception.
                throw new ResolutionSequenceException(
                    $"Error while resolving {serviceType}, for details see inner exception.", exception)
                {
                    ResolvedTypesReversedSequence =
                    {
                        serviceType
                    }
                };
            }
        }
        finally
        {
            _readerWriterLockSlim?.ExitReadLock();
        }
    }

    private bool TryGetSingleServiceSource(IDynamicRegistrationSearchContext resolutionContextForDependencies,
        out IServiceSource? serviceSource)
    {
        // The dynamic lookup runs only when no source is stored. Either way, the source returned
        // is whatever is now last.
        var foundServiceRegistration =
            _singleThreadComponentRegistration.LastServiceSource != null ||
            TryFindDynamicServiceSource(resolutionContextForDependencies);

        serviceSource = _singleThreadComponentRegistration.LastServiceSource;
        return foundServiceRegistration;
    }

    private bool TryFindDynamicServiceSource(IDynamicRegistrationSearchContext resolutionContext)
    {
        lock (_dynamicSourceLock)
        {
            // Checked again inside the monitor, because another thread may have stored a source
            // while this one waited.
            if (_singleThreadComponentRegistration.LastServiceSource != null)
                return true;

            var serviceType = _singleThreadComponentRegistration.ServiceType;
            if (resolutionContext.TryFindServiceSource(resolutionContext, serviceType, out var serviceSource))
            {
                _singleThreadComponentRegistration.Add(serviceSource);
                return true;
            }

            // When no dynamic source matches, the whole service is delegated to a fallback
            // component context, if the resolution context supplies one.
            if (resolutionContext.TryFindFallbackContext(serviceType, out var componentContext))
            {
                _singleThreadComponentRegistration.Add(new ComponentContextDelegatingServiceSource(componentContext, serviceType));
                return true;
            }


            return false;
        }
    }

    public void Import(SingleThreadComponentRegistration otherRegistration)
    {
        _readerWriterLockSlim.EnterWriteLock();
        try
        {
            // Imported sources are appended after the local ones. The last imported source
            // therefore becomes the one Resolve returns.
            if (otherRegistration.ServiceSourceList != null)
            {
                foreach (var serviceSource in otherRegistration.ServiceSourceList)
                    _singleThreadComponentRegistration.Add(serviceSource);
                return;
            }

            // Without a list, only the other registration's last source is copied, and only if it
            // has one.
            if (otherRegistration.LastServiceSource != null)
                _singleThreadComponentRegistration.Add(otherRegistration.LastServiceSource);
        }
        finally
        {
            _readerWriterLockSlim.ExitWriteLock();
        }
    }

    public void Dispose()
    {
        // Only the lock is disposed here; the wrapped registration and its sources are not
        // touched.
        _readerWriterLockSlim?.Dispose();
    }
}
