using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Repositories.Collections;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Partner
{
    /// <summary>
    /// A partner list loaded whole from the trading server: ready, and items may be requested, while the connection is
    /// ready and no load runs; the items go when the connection does.
    /// </summary>
    public abstract class ServerRangeRepository<T> : ReadyStatusProviderBase, ICustomRangeRepository<T>
    {
        private readonly IServerConnectionStatusProvider _connection;
        private readonly IRepositoryItemsCollection<T> _items = new RepositoryItemsCollection<T>();
        private bool _isLoading;

        protected ServerRangeRepository(IServerConnectionStatusProvider connection)
        {
            _connection = connection;
            InitializeIsReadyWithoutTriggeringEvents(connection.IsReady);
            connection.IsReadyChanged += OnConnectionReadyChanged;
        }

        public IRepositoryItems<T> Items => _items;

        public bool CanRequestItems => _connection.IsReady && !_isLoading;

        public bool IsLoading => _isLoading;

        public event Action CanRequestItemsChanged;

        public event Action IsLoadingChanged;

        public void Dispose() => _connection.IsReadyChanged -= OnConnectionReadyChanged;

        /// <summary>Replaces the items with what the load gives (nothing when the server refuses).</summary>
        protected async void Load(Func<Task<IEnumerable<T>>> load)
        {
            SetLoading(true);
            var items = await load();
            _items.Clear();
            _items.AddRange(items);
            SetLoading(false);
        }

        private void OnConnectionReadyChanged()
        {
            IsReady = _connection.IsReady;
            if (!_connection.IsReady)
                _items.Clear();
            CanRequestItemsChanged.Raise();
        }

        private void SetLoading(bool loading)
        {
            _isLoading = loading;
            IsLoadingChanged.Raise();
            CanRequestItemsChanged.Raise();
        }
    }
}
