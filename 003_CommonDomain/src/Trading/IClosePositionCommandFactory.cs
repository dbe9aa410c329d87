/*
 * Builds a close command from a PartialClosePositionParameter.
 */
using Common.Domain.Trading.Parameters;

namespace Common.Domain.Trading
{
	public interface IClosePositionCommandFactory
	{
		IClosePositionCommand Create(PartialClosePositionParameter parameter);
	}
}
