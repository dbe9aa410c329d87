/*
 * Chains dynamic registration sources and asks them in list order for a service source, taking the
 * first one that answers. A reader-writer lock lets many lookups run at once, while adding a
 * source takes exclusive access. Open generic sources are not stored in this list. They go to the
 * first AggregatedGenericsDynamicRegistrationSource in it, which keys them by generic type
 * definition. Such an aggregator must therefore be in the list before
 * AddOpenGenericRegistrationSource is called.
 */
using System.Threading;
using Core.Container.Build;
using Core.Container.Registration.ResolutionContext;
using Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics.Lazy;
using Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics;

namespace Core.Container.Registration.ServiceSource.Dynamic;

public class AggregatedDynamicRegistrationSource : IAggregatedDynamicRegistrationSource
{
    private readonly ReaderWriterLockSlim _readerWriterLockSlim = new();

    /// <summary>
    /// List order is lookup priority. The constructor's list object itself is kept, so whoever
    /// built it shares it.
    /// </summary>
    private List<IDynamicRegistrationSource> RegistrationSources { get; }

    public AggregatedDynamicRegistrationSource(List<IDynamicRegistrationSource> innerRegistrationSources)
    {
        RegistrationSources = innerRegistrationSources;
    }

    public void AddDynamicRegistrationSource(IDynamicRegistrationSource dynamicRegistrationSource)
    {
        _readerWriterLockSlim.EnterWriteLock();
        try
        {
            RegistrationSources.Add(dynamicRegistrationSource);
        }
        finally
        {
            _readerWriterLockSlim.ExitWriteLock();
        }
    }

    public void AddOpenGenericRegistrationSource(Type serviceType,
        IDynamicRegistrationSource openGenericRegistrationSource)
    {
        _readerWriterLockSlim.EnterWriteLock();
        try
        {
            // First throws InvalidOperationException when no generic aggregator is present. The
            // write lock also covers that aggregator's plain Dictionary, whose reads happen under
            // the read lock below.
            RegistrationSources
                .OfType<AggregatedGenericsDynamicRegistrationSource>()
                .First()
                .AddGenericTypeSource(serviceType, openGenericRegistrationSource);
        }
        finally
        {
            _readerWriterLockSlim.ExitWriteLock();
        }
    }

    public bool TryFindServiceSource(IDynamicRegistrationSearchContext searchContext, Type serviceType,
        out IServiceSource? serviceSource)
    {
        _readerWriterLockSlim.EnterReadLock();
        try
        {
            // Earlier sources win. An out value left by a source that said no is overwritten by
            // the next attempt or set to null after the loop.
            foreach (var registrationSource in RegistrationSources)
            {
                if (registrationSource.TryFindServiceSource(searchContext, serviceType, out serviceSource))
                    return true;
            }

            serviceSource = null;
            return false;
        }
        finally
        {
            _readerWriterLockSlim.ExitReadLock();
        }
    }
}
