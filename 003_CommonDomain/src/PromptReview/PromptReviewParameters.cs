/*
 * Immutable parameter holder carrying a single profit amount in US dollars.
 */
namespace Common.Domain.PromptReview
{
    public class PromptReviewParameters
    {
        public PromptReviewParameters(decimal profitInUsd)
        {
            ProfitInUsd = profitInUsd;
        }

        public decimal ProfitInUsd { get; }
    }
}
