using System.Linq;
using System.Threading;
using Common.Domain.Promises;
using Common.Domain.Trading.Parameters;
using Core.Container.Attributes;

namespace Common.Domain.Trading.TradingQueue
{
	/// <summary>Closes positions one command each, through the command service; the promise settles when all have answered.</summary>
	[Export(InstanceKind.Single, typeof(IClosePositionsService))]
	public class ClosePositionsService : IClosePositionsService
	{
		private readonly ITradeCommandFactory _tradeCommandFactory;
		private readonly ITradingCommandService _tradingCommandService;

		public ClosePositionsService(ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService)
		{
			_tradeCommandFactory = tradeCommandFactory;
			_tradingCommandService = tradingCommandService;
		}

		public void ClosePositions(ClosePositionParameter[] closePositionParameters) => ClosePositionsAsync(closePositionParameters);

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
