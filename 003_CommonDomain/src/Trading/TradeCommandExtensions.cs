/*
 * Converts a trade command to a promise: an in-progress command gets a pending promise from a
 * subscription, and a finished command gets an already-resolved Success or Failure, chosen by
 * IsSuccess on its state.
 */
using Common.Domain.Promises;
using Common.Domain.Trading.Commands;

namespace Common.Domain.Trading
{
    public static class TradeCommandExtensions
    {
        public static IPromise<PromiseResult> ToPromise(this ITradeCommand command)
        {
            if (command.State == TradeCommandState.InProgress)
            {
                var subscription = new TradeCommandSubscription(command);
                return subscription.Promise;
            }

            if (!command.State.IsSuccess())
            {
                return Promise.WithResult(PromiseResult.Failure);
            }

            return Promise.WithResult(PromiseResult.Success);
        }
    }
}
