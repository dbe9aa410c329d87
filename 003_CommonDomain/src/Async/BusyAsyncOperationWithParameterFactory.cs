/*
 * Creates a new busy-guarded operation around the given function on each call; the operations it
 * returns share no state with one another.
 */
using System;
using System.Threading.Tasks;

namespace Common.Domain.Async
{
    public class BusyAsyncOperationWithParameterFactory : IBusyAsyncOperationWithParameterFactory
    {
        public IBusyAsyncOperationWithParameter<TParameter> Create<TParameter>(Func<TParameter, Task> createTaskFunction)
        {
            return new BusyAsyncOperationWithParameter<TParameter>(createTaskFunction);
        }
    }
}
