/*
 * One-shot listener that completes an ExchangeAsync task. It exchanges the stored value once the
 * exchanger can exchange, or completes with null on a fault.
 */
using System.Threading.Tasks;

namespace Common.Domain.Symbols.Exchangers.Defer
{
	internal class SimpleDeferExchangerChangedListener : IDeferExchangerChangedListener
	{
		private readonly TaskCompletionSource<decimal?> _completionSource;
		private readonly decimal? _valueToExchange;
		/// <summary>
		/// This is set once the task has been completed, so later change notifications are ignored
		/// and SetResult, which throws on a second call, is not called twice.
		/// </summary>
		private bool                          _handled;

		public SimpleDeferExchangerChangedListener(decimal? valueToExchange, TaskCompletionSource<decimal?> completionSource)
		{
			_valueToExchange = valueToExchange;
			_completionSource = completionSource;
		}

		/// <summary>
		/// A fault completes with null unless the task has already completed.
		/// </summary>
		public void OnDeferExchangerChanged(IDeferExchanger deferExchanger)
		{
			if (deferExchanger.IsFaulted)
			{
				_handled = true;
				_completionSource.TrySetResult(null);
				return;
			}
			if (!deferExchanger.CanExchange || _handled)
			{
				return;
			}
			_handled = true;
			decimal? result = deferExchanger.ExchangeSafe(_valueToExchange);
			_completionSource.SetResult(result);
		}
	}
}
