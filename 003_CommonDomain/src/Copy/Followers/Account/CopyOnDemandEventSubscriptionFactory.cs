/*
 * Creates subscriptions that send a subscribe request as soon as followers requests are allowed.
 * Each returns an IDisposable that undoes the subscription. Create starts the subscribe at once.
 * The request token links that in-flight work to the disposable. Disposing cancels any
 * still-pending subscribe. It sends the matching unsubscribe only if the subscribe actually
 * succeeded, so the server never receives an unsubscribe for something it never subscribed.
 */
using System;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection.ConnectionTasks;
using Common.Domain.Connection.Tasks;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Disposables;
using System.Threading.Tasks;

namespace Common.Domain.Copy.Followers.Account
{
	[Export(InstanceKind.InstancePerDependency, "Copy", typeof(ICopyOnDemandEventSubscriptionFactory))]
	public class CopyOnDemandEventSubscriptionFactory : ICopyOnDemandEventSubscriptionFactory
	{
		private readonly ICopyAvailableRequestsStatusReader _availableRequestsStatusReader;
		private readonly ICIdCommunicator _cIdCommunicator;
		private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;

		public CopyOnDemandEventSubscriptionFactory(
			ICIdCommunicator cIdCommunicator,
			ICopyAvailableRequestsStatusReader availableRequestsStatusReader, 
			IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		{
			_cIdCommunicator = cIdCommunicator;
			_availableRequestsStatusReader = availableRequestsStatusReader;
			_privateCancellationTokenFactory = privateCancellationTokenFactory;
		}

		public IDisposable Create<TSubscribeRequest, TUnsubscribeRequest>(
			TSubscribeRequest subscribeRequest, 
			TUnsubscribeRequest unsubscribeRequest)
		{
			// One token covers both the wait for permission and the subscribe call, so a single
			// Cancel stops whichever stage is running.
			var requestToken = _privateCancellationTokenFactory.Create();
			// The subscribe starts here, not on first use of the returned disposable.
			var responseTask = CreateResponseTask(subscribeRequest, requestToken);

			var subscriptionDisposable = new RelayDisposable(async () =>
			{
				requestToken.Cancel();

				var result = await responseTask.HandleCancellation();
				// A null result or a failed subscribe means nothing exists on the other side, so
				// no unsubscribe is sent.
				if (result?.Succeed != true)
				{
					return;
				}

				// If the communicator is not ready, the unsubscribe is skipped rather than sent.
				if (_cIdCommunicator.IsReady)
				{
					_cIdCommunicator.SendRequest(unsubscribeRequest);	
				}
			});
			
			return subscriptionDisposable;
		}

		private async Task<RequestResult<object>> CreateResponseTask<TSubscribeRequest>(
			TSubscribeRequest subscribeRequest, 
			IPrivateCancellationToken requestToken)
		{
			// Waits until followers requests are allowed before sending anything. Cancelling the
			// token ends the wait.
			await _availableRequestsStatusReader.FollowersRequestsAllowedAsync(requestToken.PublicToken);
			
			var subscribeResult = await _cIdCommunicator.SendRequestAsTask<object>(subscribeRequest, requestToken.PublicToken);
			return subscribeResult;
		}
	}
}
