/*
 * Helpers for converting a nullable amount through an IDeferExchanger, either immediately or once
 * the exchanger becomes able to exchange.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Symbols.Exchangers.Defer
{
	public static class DeferExchangerExtensions
	{
		public static decimal? ExchangeSafe(this IDeferExchanger exchanger, decimal? value)
		{
			if (!value.HasValue)
			{
				return null;
			}
			// Zero converts to zero without consulting the exchanger, so this works even when the
			// exchanger is null or not ready.
			if (value == 0)
			{
				return 0;
			}
			if (exchanger != null && exchanger.CanExchange)
			{
				return exchanger.Exchange(value.Value);
			}
			return null;
		}

		public static Task<decimal?> ExchangeAsync(this IDeferExchanger exchanger, decimal? valueToExchange, IPublicCancellationToken publicCancellationToken)
		{
			var completionSource = new TaskCompletionSource<decimal?>();
			Task<decimal?> task = completionSource.Task;

			if (exchanger.CanExchange)
			{
				completionSource.SetResult(exchanger.ExchangeSafe(valueToExchange));
			}
			else if (exchanger.IsFaulted)
			{
				completionSource.SetResult(null);
			}
			else
			{
				var simpleListener = new SimpleDeferExchangerChangedListener(valueToExchange, completionSource);
				// The cleanup continuation is attached before the listener is added, so the
				// listener is removed once the task completes.
				// TaskScheduler.FromCurrentSynchronizationContext requires a synchronization
				// context on the calling thread.
				task.ContinueWith(t =>
					{
						exchanger.ChangedEvent.RemoveListener(simpleListener);
					},
					publicCancellationToken.SystemThreadingToken,
					TaskContinuationOptions.AttachedToParent,
					TaskScheduler.FromCurrentSynchronizationContext()
				);
				exchanger.ChangedEvent.AddListener(simpleListener);
			}

			return task;
		}
	}
}
