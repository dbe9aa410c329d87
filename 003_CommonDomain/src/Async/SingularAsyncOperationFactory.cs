/*
 * Exported as the ISingularAsyncOperationFactory singleton, it builds singular async operations
 * through the container factory. That factory receives the callback as its creation argument.
 */
using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Async
{
    [Export(InstanceKind.Singleton, typeof(ISingularAsyncOperationFactory))]
    public class SingularAsyncOperationFactory : ISingularAsyncOperationFactory
    {
        private readonly IFactory<Func<object, IPublicCancellationToken,
            Task>, ISingularAsyncOperation> _factory;

        public SingularAsyncOperationFactory(IFactory<Func<object, IPublicCancellationToken,
            Task>, ISingularAsyncOperation> factory)
        {
            _factory = factory;
        }

        public ISingularAsyncOperation Create(Func<IPublicCancellationToken, Task> asyncCallback)
        {
            // Adapts a callback that needs only the token by ignoring the state value passed at
            // start.
            return _factory.Create((state, token) => asyncCallback(token));
        }

        public ISingularAsyncOperation Create(Func<object, IPublicCancellationToken, Task> asyncCallback)
        {
            // The callback is passed on unchanged, so it receives the start state.
            return _factory.Create(asyncCallback);
        }
    }
}
