using System;
using Common.Domain.Trading.Commands;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Trading
{
	/// <summary>
	/// Executes trade commands on the main thread (their requests' promises belong to it) and reports each one's start and
	/// outcome; a failure of a notified command is logged with its reason (an error unless the server rejected the order).
	/// </summary>
	[Export(InstanceKind.Single, typeof(ITradingCommandService))]
	public class TradingCommandService : ITradingCommandService
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(TradingCommandService));
		private readonly IMainThreadDispatcher _mainThread;

		public TradingCommandService(IMainThreadDispatcher mainThread)
		{
			_mainThread = mainThread;
		}

		public event Action<ITradeCommand, TradeOperationResult> CommandExecuted;

		public event Action<ITradeCommand> CommandExecuting;

		public void ExecuteCommandWithNotification(ITradeCommand tradeCommand) => Execute(tradeCommand, true);

		public void ExecuteCommandSilently(ITradeCommand tradeCommand) => Execute(tradeCommand, false);

		private void Execute(ITradeCommand command, bool notify)
		{
			void OnDone(ITradeCommand done)
			{
				Unsubscribe();
				CommandExecuted.Raise(done, TradeOperationResult.Successful);
			}
			void OnError(ITradeCommand failed, OrderErrorEventArgs args)
			{
				Unsubscribe();
				// A rejection reaches the user as the server's ORDER_REJECTED event (the blotter and its notification).
				if (notify && failed.State == TradeCommandState.Rejected)
					_logger.Info($"{failed.GetType().Name} on {failed.SymbolName} rejected: {args.ErrorCode} {args.ErrorMessage}");
				else if (notify)
					_logger.Error($"{failed.GetType().Name} on {failed.SymbolName} failed: {args.ErrorCode} {args.ErrorMessage}");
				CommandExecuted.Raise(failed, TradeOperationResult.Error);
			}
			void Unsubscribe()
			{
				command.Done -= OnDone;
				command.Error -= OnError;
			}
			_mainThread.TryExecuteSyncOrSchedule(() =>
			{
				command.Done += OnDone;
				command.Error += OnError;
				CommandExecuting.Raise(command);
				command.Execute();
			}, PublicCancellationToken.None);
		}
	}
}
