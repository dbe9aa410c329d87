/*
 * Adapts the promise-based request sender to tasks. A request is sent through the wrapped sender
 * and awaited. Cancellation is checked both before sending and after the response arrives. The
 * untyped response is then cast to the requested type and placed in a RequestResult. The factory
 * wraps the given promise sender in a new adapter on each call.
 */
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Cancellation;
using Core.Container.Attributes;
using Common.Domain.Promises;
using JetBrains.Annotations;
using System;
using System.Threading;
using System.Threading.Tasks;


namespace Common.Domain.Connection.Tasks
{
    public class RequestAsTaskSenderAdapter : IRequestAsTaskSender
    {
        private readonly IRequestAsPromiseSender _requestAsPromiseSender;

        public RequestAsTaskSenderAdapter([NotNull] IRequestAsPromiseSender requestAsPromiseSender)
        {
            _requestAsPromiseSender = requestAsPromiseSender;
        }

        [ItemNotNull]
        public async Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>([NotNull] object request, CancellationToken cancellationToken)
            where TResponse : class
        {
            if (cancellationToken.IsCancellationRequested)
            {
                throw new TaskCanceledException();
            }
            var requestResult = await _requestAsPromiseSender.SendRequestAsPromise(request, cancellationToken);

            // Checked again because the token may be cancelled while awaiting; a late cancellation
            // then throws instead of returning the response.
            if (cancellationToken.IsCancellationRequested)
            {
                throw new TaskCanceledException();
            }
            // The as cast yields null when the response is missing or of another type, while
            // Succeed and Error pass through unchanged. RequestResult's constructor asserts the
            // main thread, so this continuation is expected to run there.
            var response = requestResult.Response as TResponse;
            return new RequestResult<TResponse>(requestResult.Succeed, response, requestResult.Error);
        }

        [ItemNotNull]
        public Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>([NotNull] object request, IPublicCancellationToken cancellationToken)
            where TResponse : class
        {
            return SendRequestAsTask<TResponse>(request, cancellationToken.SystemThreadingToken);
        }
    }

    [Export(typeof(IRequestAsTaskSenderAdapterFactory))]
    public class RequestAsTaskSenderAdapterFactory : IRequestAsTaskSenderAdapterFactory
    {
        public IRequestAsTaskSender Create(IRequestAsPromiseSender requestAsPromiseSender)
        {
            return new RequestAsTaskSenderAdapter(requestAsPromiseSender);
        }
    }
}
