/*
 * Result codes for depositing into and withdrawing from an investment; in both enums, Success is
 * the default zero value.
 */
namespace Common.Domain.Copy.Followers.FundsManagement {
  public enum DepositInvestmentResult {
    Success,
    NotEnoughMoney,
    UnspecifiedError
  }

  public enum WithdrawInvestmentResult {
    Success,
    InsufficientFunds,
    UnspecifiedError
  }

}
