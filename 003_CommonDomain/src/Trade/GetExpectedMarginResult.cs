/*
 * Carries an expected margin with a success flag; the two factory methods set the flag so callers
 * need not pass it.
 */
using Common.Domain.Promises;

namespace Common.Domain.Trade
{
    public class GetExpectedMarginResult : PromiseResult
    {
        public GetExpectedMarginResult(bool succeed, ExpectedMargin expectedMargin) : base(succeed)
        {
            ExpectedMargin = expectedMargin;
        }

        public ExpectedMargin ExpectedMargin { get; }

        public static GetExpectedMarginResult CreateSuccess(ExpectedMargin expectedMargin)
        {
            return new GetExpectedMarginResult(true, expectedMargin);
        }

        public static GetExpectedMarginResult CreateFailure()
        {
            // A failure still holds an ExpectedMargin: the default struct, whose Size is null and
            // whose margins are zero, so callers must check the flag first.
            return new GetExpectedMarginResult(false, default(ExpectedMargin));
        }
    }
}
