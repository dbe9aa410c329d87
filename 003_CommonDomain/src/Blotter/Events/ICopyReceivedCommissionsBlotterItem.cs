/*
 * Commissions a strategy provider received, including a volume fee that the paid variant lacks,
 * with a single transaction id string and no follower id.
 */
using Common.Domain.CId.Account;

namespace Common.Domain.Blotter.Events
{
	public interface ICopyReceivedCommissionsBlotterItem : IBlotterItem
	{
		ICIdTraderAccount SubTraderAccount { get; }

		decimal CurrentBalance { get; }

		decimal ManagementFee { get; }

		decimal PerformanceFee { get; }

		decimal VolumeFee { get; }

		decimal ReceivedAmount { get; }

		string TransactionId { get; }

		string StrategyProviderName { get; }

		long StrategyProviderId { get; }

		string Currency { get; }
	}
}
