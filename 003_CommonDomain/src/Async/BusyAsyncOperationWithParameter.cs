/*
 * Runs an asynchronous function while refusing overlapping starts: a call made while a previous
 * run is pending returns false at once. IsBusy and its change event track whether a run is in
 * progress.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Async
{
    public class BusyAsyncOperationWithParameter<TParameter> : IBusyAsyncOperationWithParameter<TParameter>
    {
        private readonly Func<TParameter, Task> _createTaskFunction;

        private bool _isBusy;

        public BusyAsyncOperationWithParameter(Func<TParameter, Task> createTaskFunction)
        {
            _createTaskFunction = createTaskFunction;
        }

        public bool IsBusy
        {
            get => _isBusy;
            private set
            {
                // Setting the same value raises nothing, so listeners see one event per real
                // change.
                if (_isBusy == value)
                    return;

                _isBusy = value;
                IsBusyChanged.Raise();
            }
        }

        public event Action IsBusyChanged;

        public async Task<bool> TryStartAsync(TParameter parameter)
        {
            if (IsBusy)
                return false;

            try
            {
                IsBusy = true;
                await _createTaskFunction(parameter);
            }
            finally
            {
                // This resets even when the function throws. The exception then propagates, and
                // TryStartAsync does not return true for that run.
                IsBusy = false;
            }

            return true;
        }
    }
}
