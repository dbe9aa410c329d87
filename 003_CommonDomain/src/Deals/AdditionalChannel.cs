/*
 * Extra channels a deal can carry besides its main Channel string.
 */
namespace Common.Domain.Deals
{
	public enum AdditionalChannel
	{
		CrossBroker,
		SharedAccount
	}
}
