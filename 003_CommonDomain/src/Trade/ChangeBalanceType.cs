/*
 * Lists balance change kinds with explicit numbers from 0 to 38, so each value stays fixed
 * whatever the member order; the first three equal TransactionType's Deposit, Withdraw and
 * ClosePosition.
 */
namespace Common.Domain.Trade
{
	public enum ChangeBalanceType
	{
		Deposit = 0,
		Withdraw = 1,
		ClosePosition = 2,
		/// <summary>
		/// Strategy commission kinds come in Inner pairs (3 and 4) and Outer pairs (11 and 12).
		/// </summary>
		BalanceDepositStrategyCommissionInner = 3,
		WithdrawStrategyCommissionInner = 4,
		BalanceDepositPartnerCommission = 5,
		BalanceDepositPartnerSharedPercentageFromBroker = 6,
		BalanceDepositPartnerSharedPercentageFromSubPartner = 7,
		BalanceWithdrawPartnerSharedPercentage = 8,
		BalanceDepositRebate = 9,
		BalanceWithdrawRebate = 10,
		BalanceDepositStrategyCommissionOuter = 11,
		BalanceWithdrawStrategyCommissionOuter = 12,
		BalanceWithdrawBonusCompensation = 13,
		BalanceWithdrawPartnerSharedPercentageToBroker = 14,
		BalanceDepositDividends = 15,
		BalanceWithdrawDividends = 16,
		BalanceWithdrawGslCharge = 17,
		BalanceWithdrawRollover = 18,
		BalanceDepositNonWithdrawableBonus = 19,
		BalanceWithdrawNonWithdrawableBonus = 20,
		BalanceDepositSwap = 21,
		BalanceWithdrawSwap = 22,
		BalanceWithdrawInvestmentToStrategy = 23,
		BalanceDepositFromInvestor = 24,
		BalanceWithdrawByInvestor = 25,
		BalanceDepositReturnedInvestment = 26,
		BalanceDepositManagementFee = 27,
		BalanceWithdrawManagementFee = 28,
		BalanceDepositPerformanceFee = 29,
		/// <summary>
		/// From here on, values do not follow deposit-withdraw pairing; for example, the
		/// PerformanceFee deposit is 29 but its withdraw is 34.
		/// </summary>
		BalanceWithdrawForSubAccount = 30,
		BalanceDepositToSubAccount = 31,
		BalanceWithdrawFromSubAccount = 32,
		BalanceDepositFromSubAccount = 33,
		BalanceWithdrawPerformanceFee = 34,
		BalanceWithdrawInactivityFee = 35,
		BalanceDepositTransfer = 36,
		BalanceWithdrawTransfer = 37,
		/// <summary>
		/// This is the highest value, so any number above 38 matches no named member.
		/// </summary>
		BalanceDepositConvertedBonus = 38
	}
}
