/*
 * An IProtection that also reports whether the stop loss is guaranteed.
 */
namespace Common.Domain.Protection
{
	public interface IStopLossProtection : IProtection
	{
		bool IsGuaranteed { get; }
	}
}
