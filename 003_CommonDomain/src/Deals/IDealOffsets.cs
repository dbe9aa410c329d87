/*
 * Offsets of a deal in both directions: the deals it is offset by, and the deals it offsets.
 */
namespace Common.Domain.Deals
{
	public interface IDealOffsets
	{
		IOffset[] OffsetBy { get; }
		IOffset[] Offsetting { get; }
	}
}
