using Common.Domain.Protection;
using Common.Domain.Symbols;
using Common.Domain.Sizes;
using Common.Domain.Trade;
using Common.Domain.Traders;

namespace Common.Domain.Trading.Commands
{
	/// <summary>
	/// Raised with the command itself once its order is accepted; the contravariant parameter lets
	/// a handler for a base type subscribe.
	/// </summary>
	public delegate void OrderAcceptedEventHandler<in TCommand>(TCommand marketCommand);

	/// <summary>
	/// A command that creates an order; OrderId is settable so it can be filled in once the order
	/// exists.
	/// </summary>
	public interface ICreateOrderCommand : ITradeCommand
	{
		long OrderId { get; set; }

		/// <summary>
		/// The name of the GUI channel through which this command was sent
		/// </summary>
		string Channel { get; }

		/// <summary>
		/// Size to be executed
		/// </summary>
		Size Size { get;}

		/// <summary>
		/// Order type to be used for modifing positions. It will be usually Market, but may be limit for pending position modifications.
		/// </summary>
		OrderType OrderType { get; }

		/// <summary>
		/// Trade direction
		/// </summary>
		TradeSide TradeSide { get; }

		/// <summary>
		/// Expected to hold one of the MethodNames tags describing where the trade was started.
		/// </summary>
		string MethodName { get; }
		
		

		/// <summary>
		/// Fires on acceptance, which may come before Done when the order is not yet executed.
		/// </summary>
		event OrderAcceptedEventHandler<ICreateOrderCommand> OrderAccepted;

		bool HasStopLoss { get; }
		bool HasTakeProfit { get; }

	}
}
