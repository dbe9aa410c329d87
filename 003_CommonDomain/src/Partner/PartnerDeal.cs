/*
 * Read-only record of one partner deal's execution data and money components, with their sum
 * computed once in the constructor.
 */
namespace Common.Domain.Partner
{
	using System;

	public class PartnerDeal
	{
		public PartnerDeal(
			long login,
			long dealId,
			string symbolName,
			DateTime executionTime,
			decimal filledVolume,
			bool wasCredited,
			decimal clientPaidCommission,
			decimal brokerPaidCommission,
			decimal markupRevenue,
			decimal rebate)
		{
			Rebate = rebate;
			Login = login;
			MarkupRevenue = markupRevenue;
			BrokerPaidCommission = brokerPaidCommission;
			ClientPaidCommission = clientPaidCommission;
			WasCredited = wasCredited;
			FilledVolume = filledVolume;
			ExecutionTime = executionTime;
			SymbolName = symbolName;
			DealId = dealId;

			// Adds the four amounts as given, with no sign change: markup 1.5, broker commission
			// 2, client commission 0.5 and rebate 1 give a Total of 5.
			Total = markupRevenue + brokerPaidCommission + clientPaidCommission + rebate;
		}

		public long DealId { get; }
		public DateTime ExecutionTime { get; }
		public decimal FilledVolume { get; }
		public bool WasCredited { get; }
		public decimal ClientPaidCommission { get; }
		public decimal BrokerPaidCommission { get; }
		public decimal Rebate { get; }
		public long Login { get; }
		public decimal MarkupRevenue { get; }
		public string SymbolName { get; }
		public decimal Total { get; }
	}
}
