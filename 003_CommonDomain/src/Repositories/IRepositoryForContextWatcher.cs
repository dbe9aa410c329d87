/*
 * Disposable repository that exposes IRepositoryItems of TDomainObject, together with both a
 * loading status and a ready status.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Repositories
{
    public interface IRepositoryForContextWatcher<out TDomainObject> : ILoadingStatusProvider, IReadyStatusProvider, IDisposable
    {
        IRepositoryItems<TDomainObject> Items { get; }
    }
}
