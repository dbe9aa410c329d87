/*
 * Immutable carrier for an order failure: a required error category, plus an error code and
 * message that stay null when omitted.
 */
namespace Common.Domain.Trading
{
    public class OrderErrorEventArgs
    {
        public OrderErrorEventArgs(
            TradeCommandOrderErrorType orderErrorType,
            ErrorCode? errorCode = null,
            string errorMessage = null)
        {
            ErrorMessage = errorMessage;
            OrderErrorType = orderErrorType;
            ErrorCode = errorCode;
        }

        public TradeCommandOrderErrorType OrderErrorType { get; }

        /// <summary>Gets ErrorCode (may be null).</summary>
        public ErrorCode? ErrorCode { get; }

        /// <summary>Gets ErrorMessage.</summary>
        public string ErrorMessage { get; }
    }
}
