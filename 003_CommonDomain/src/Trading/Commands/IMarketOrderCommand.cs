namespace Common.Domain.Trading.Commands
{
	/// <summary>The command that sends a market order; PositionId is the position it opened or changed.</summary>
	public interface IMarketOrderCommand : IMarketCommand
	{
	}
}
