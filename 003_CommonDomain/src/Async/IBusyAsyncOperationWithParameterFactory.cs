/*
 * Generic factory in which the parameter type comes from the supplied task function.
 */
using System;
using System.Threading.Tasks;

namespace Common.Domain.Async
{
	public interface IBusyAsyncOperationWithParameterFactory
	{
		IBusyAsyncOperationWithParameter<TParameter> Create<TParameter>(Func<TParameter, Task> createTaskFunction);
	}
}
