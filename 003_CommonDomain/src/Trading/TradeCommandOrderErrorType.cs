/*
 * Failure kinds for trade commands; the data contract serializes each by member name.
 */
using System.Runtime.Serialization;

namespace Common.Domain.Trading
{
	[DataContract]
	public enum TradeCommandOrderErrorType
	{
		[EnumMember]
		TradeError,

		[EnumMember]
		Disconnected,

		[EnumMember]
		CouldNotConnect,

		[EnumMember]
		UnknownError
	}
}
