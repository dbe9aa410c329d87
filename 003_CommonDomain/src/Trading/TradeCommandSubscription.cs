using System.Threading;
using Common.Domain.Promises;
using Common.Domain.Trading.Commands;

namespace Common.Domain.Trading
{
	/// <summary>
	/// Completes its promise when the command is done (success) or fails (failure), then stops listening.
	/// </summary>
	public class TradeCommandSubscription
	{
		private readonly ITradeCommand _command;
		private readonly Promise<PromiseResult> _promise = new Promise<PromiseResult>(CancellationToken.None);

		public TradeCommandSubscription(ITradeCommand command)
		{
			_command = command;
			_command.Done += OnDone;
			_command.Error += OnError;
		}

		public IPromise<PromiseResult> Promise => _promise;

		private void OnDone(ITradeCommand command) => Complete(PromiseResult.Success);

		private void OnError(ITradeCommand command, OrderErrorEventArgs args) => Complete(PromiseResult.Failure);

		private void Complete(PromiseResult result)
		{
			_command.Done -= OnDone;
			_command.Error -= OnError;
			_promise.RaiseCompleted(result);
		}
	}

	public static class TradeCommandStateExtensions
	{
		/// <summary>A command that filled, wholly or in part, succeeded.</summary>
		public static bool IsSuccess(this TradeCommandState state) =>
			state == TradeCommandState.Complete || state == TradeCommandState.PartialFill;
	}
}
