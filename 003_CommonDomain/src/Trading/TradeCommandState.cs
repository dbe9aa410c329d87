/*
 * Lifecycle state of a trade command, serialized by member name and bound to a localized label key
 * each; InProgress is the default, and Rejected takes its label from the protocol strings rather
 * than the base ones.
 */
using System.Runtime.Serialization;
using Mobile.LocalizedStrings.Application;
using Mobile.LocalizedStrings.Protocol;

namespace Common.Domain.Trading
{
	[DataContract]
	public enum TradeCommandState
	{
		[Localized(typeof(BaseLocalizedStrings), "tradeCommandState_InProgress")]
		[EnumMember]
		InProgress,

		[Localized(typeof(BaseLocalizedStrings), "tradeCommandState_Complete")]
		[EnumMember]
		Complete,

		[Localized(typeof(BaseLocalizedStrings), "tradeCommandState_PartialFill")]
		[EnumMember]
		PartialFill,

		[Localized(typeof(BaseLocalizedStrings), "tradeCommandState_Error")]
		[EnumMember]
		Error,

		[Localized(typeof(ProtocolLocalizedStrings), "orderRejectedLabel")]
		[EnumMember]
		Rejected
	}
}
