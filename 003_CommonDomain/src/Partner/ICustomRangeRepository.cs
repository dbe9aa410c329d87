/*
 * A generic repository of domain objects exposed as IRepositoryItems that combines loading and
 * ready status with disposal. CanRequestItems tells whether a request is allowed now, and
 * CanRequestItemsChanged signals when that answer changes.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Partner
{
    public interface
        ICustomRangeRepository<TDomainObject> : ILoadingStatusProvider, IDisposable, IReadyStatusProvider
    {
        IRepositoryItems<TDomainObject> Items { get; }

        bool CanRequestItems { get; }

        event Action CanRequestItemsChanged;
    }
}
