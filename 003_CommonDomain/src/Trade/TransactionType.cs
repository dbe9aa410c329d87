/*
 * Transaction kinds; the values 0 to 2 equal the matching ChangeBalanceType members.
 */
namespace Common.Domain.Trade
{
	public enum TransactionType
	{
		Deposit = 0,
		Withdraw = 1,
		ClosePosition = 2
	}
}
