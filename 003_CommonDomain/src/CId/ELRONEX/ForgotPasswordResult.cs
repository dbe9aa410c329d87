/*
 * Server result for a password reset request, extended with an optional error code. Ok copies an
 * existing result and stores no code. Failure builds a failed result that always has a code. The
 * public constructor copies the Succeed flag and the error from any result.
 */
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Trading;

namespace Common.Domain.CId.ELRONEX;

public class ForgotPasswordResult : ServerResult
{
    public ForgotPasswordResult(ServerResult result, ErrorCode? errorCode) : base(result.Succeed, result.Error) =>
        ErrorCode = errorCode;

    /// <summary>
    /// Private, so the only way to get a failure with a non-null code from outside is Failure.
    /// </summary>
    private ForgotPasswordResult(Error error, ErrorCode errorCode) : base(false, error) => ErrorCode = errorCode;
    public ErrorCode? ErrorCode { get; }

    public static ForgotPasswordResult Ok(ServerResult result) =>
        new ForgotPasswordResult(result, default(ErrorCode?));

    public static ForgotPasswordResult Failure(Error error, ErrorCode errorCode) => new ForgotPasswordResult(error, errorCode);
}
