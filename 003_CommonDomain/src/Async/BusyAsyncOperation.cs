/*
 * Offers a parameterless busy-guarded operation by wrapping the parameterized one from the
 * factory, using an object parameter that is always null and ignored. IsBusy, IsBusyChanged and
 * TryStartAsync all forward to that inner operation, so the busy state lives there.
 */
using System;
using System.Threading.Tasks;

namespace Common.Domain.Async
{
    public class BusyAsyncOperation : IBusyAsyncOperation
    {
        private readonly IBusyAsyncOperationWithParameter<object>
            _innerBusyAsyncOperationWithDummyParameter;

        public BusyAsyncOperation(IBusyAsyncOperationWithParameterFactory busyAsyncOperationWithParameterFactory,
            Func<Task> createTaskFunction)
        {
            // The wrapper discards the dummy parameter and calls the function again on each start,
            // so each run gets a fresh task.
            _innerBusyAsyncOperationWithDummyParameter =
                busyAsyncOperationWithParameterFactory.Create<object>(_ => createTaskFunction());
        }

        public bool IsBusy => _innerBusyAsyncOperationWithDummyParameter.IsBusy;

        public event Action IsBusyChanged
        {
            add => _innerBusyAsyncOperationWithDummyParameter.IsBusyChanged += value;
            remove => _innerBusyAsyncOperationWithDummyParameter.IsBusyChanged -= value;
        }

        public async Task<bool> TryStartAsync()
        {
            return await _innerBusyAsyncOperationWithDummyParameter.TryStartAsync(null);
        }
    }
}
