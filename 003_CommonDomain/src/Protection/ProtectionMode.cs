/*
 * Two protection modes: Pips is 0 and Price is 1.
 */
namespace Common.Domain.Protection
{
	public enum ProtectionMode
	{
		Pips,
		Price
	}
}
