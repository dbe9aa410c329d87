/*
 * Four take-profit slots valued 0 to 3; DataContractSerializer writes enum members by name, so
 * renaming one changes serialized data.
 */
using System.Runtime.Serialization;

namespace Common.Domain.Trading.Positions.Protections
{
	[DataContract]
	public enum AdvancedTakeProfitType
	{
		[EnumMember]
		TakeProfit1 = 0,

		[EnumMember]
		TakeProfit2 = 1,

		[EnumMember]
		TakeProfit3 = 2,

		[EnumMember]
		TakeProfit4 = 3,
	}
}
