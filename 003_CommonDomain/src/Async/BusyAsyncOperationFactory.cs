/*
 * Creates parameterless busy-guarded operations, handing each one the parameterized factory this
 * factory was built with plus the caller's task function. Each call returns a new operation.
 */
using System;
using System.Threading.Tasks;

namespace Common.Domain.Async
{
    public class BusyAsyncOperationFactory : IBusyAsyncOperationFactory
    {
        private readonly IBusyAsyncOperationWithParameterFactory _busyAsyncOperationWithParameterFactory;

        public BusyAsyncOperationFactory(IBusyAsyncOperationWithParameterFactory busyAsyncOperationWithParameterFactory)
        {
            _busyAsyncOperationWithParameterFactory = busyAsyncOperationWithParameterFactory;
        }

        public IBusyAsyncOperation Create(Func<Task> createTaskFunction)
        {
            return new BusyAsyncOperation(_busyAsyncOperationWithParameterFactory, createTaskFunction);
        }
    }
}
