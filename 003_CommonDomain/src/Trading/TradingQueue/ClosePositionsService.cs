using System.Linq;
using System.Threading;
using Common.Domain.Promises;
using Common.Domain.Trading.Parameters;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Trading.TradingQueue
{
	/// <summary>
	/// Closes positions one command each, through the command service; the promise settles when all have answered. A close
	/// without a promise may be asked from any thread: it runs on the main thread, where the commands' promises belong.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IClosePositionsService))]
	public class ClosePositionsService : IClosePositionsService
	{
		private readonly ITradeCommandFactory _tradeCommandFactory;
		private readonly ITradingCommandService _tradingCommandService;
		private readonly IMainThreadDispatcher _mainThread;

		public ClosePositionsService(ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService,
			IMainThreadDispatcher mainThread)
		{
			_mainThread = mainThread;
			_tradeCommandFactory = tradeCommandFactory;
			_tradingCommandService = tradingCommandService;
		}

		public void ClosePositions(ClosePositionParameter[] closePositionParameters) =>
			_mainThread.TryExecuteSyncOrSchedule(() => ClosePositionsAsync(closePositionParameters), PublicCancellationToken.None);

		/// <summary>Succeeds when every position closed.</summary>
		public IPromise<PromiseResult> ClosePositionsAsync(ClosePositionParameter[] parameters)
		{
			var promise = new Promise<PromiseResult>(CancellationToken.None);
			var commands = parameters.Select(_tradeCommandFactory.ClosePositionCommand).ToList();
			var left = commands.Count;
			var failed = false;
			if (left == 0)
				promise.RaiseCompleted(PromiseResult.Success);
			foreach (var command in commands)
			{
				command.ToPromise().Completed += result =>
				{
					failed |= !result.Succeed;
					if (--left == 0)
						promise.RaiseCompleted(failed ? PromiseResult.Failure : PromiseResult.Success);
				};
				_tradingCommandService.ExecuteCommandWithNotification(command);
			}
			return promise;
		}
	}
}
