/*
 * A trade command that is tied to one IPosition.
 */
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Positions;

namespace Common.Domain.Trading
{
	public interface IAffectingPositionVolumeCommand : ITradeCommand
	{
		IPosition Position { get; }
	}
}
