/*
 * Outcomes of setting or removing an equity threshold, plus an invalid threshold and an unknown
 * error.
 */
namespace Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss {
  public enum SetEquityThresholdResultCode {
    SetSuccessfully,
    RemovedSuccessfully,
    InvalidEquityThreshold,
    UnknownError
  }
}
