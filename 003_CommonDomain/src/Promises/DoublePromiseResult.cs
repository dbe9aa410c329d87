/*
 * Pairs the results of two promises with one overall success flag; the constructor stores all
 * three values as given and does not derive succeed from the two results.
 */
namespace Common.Domain.Promises
{
    public class DoublePromiseResult<TFirstPromiseResult, TSecondPromiseResult> : PromiseResult
    {
        public DoublePromiseResult(bool succeed, TFirstPromiseResult firstPromiseResult,
            TSecondPromiseResult secondPromiseResult) : base(succeed)
        {
            FirstPromiseResult = firstPromiseResult;
            SecondPromiseResult = secondPromiseResult;
        }

        public TFirstPromiseResult FirstPromiseResult { get; }
        public TSecondPromiseResult SecondPromiseResult { get; }
    }
}
