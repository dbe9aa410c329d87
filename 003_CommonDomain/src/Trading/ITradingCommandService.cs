using Common.Domain.Application.Ready;
using Common.Domain.Trading.Commands;

namespace Common.Domain.Trading
{
	public interface ITradingCommandService
	{
		/// <summary>
		/// CommandExecuting comes before execution and CommandExecuted after, with the result.
		/// </summary>
		event System.Action<ITradeCommand, TradeOperationResult> CommandExecuted;
		/// <summary>
		/// Both execute methods report their outcome through CommandExecuted.
		/// </summary>
		event System.Action<ITradeCommand> CommandExecuting; 
		
		/// <summary>
		/// Execute command with showing info about executing to user through error processing service.
		/// Used for modify operations with already created orders and positions to show the reason why they were not performed.
		/// </summary>
		void ExecuteCommandWithNotification(ITradeCommand tradeCommand);

		/// <summary>
		/// Execute command without any info to user. Result is only in CommandExecuted event.
		/// Used for operations, that can be can be executed later. (create order, modify order)
		/// </summary>
		void ExecuteCommandSilently(ITradeCommand tradeCommand);
	}
}
