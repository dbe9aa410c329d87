/*
 * Combines a list of promises into one promise that completes once every child has completed,
 * keeping each child's result at that child's index. The non-generic MultiPromise only offers
 * factory overloads, with or without a cancellation token. The constructor subscribes to each
 * child; each completion fills one slot and increments a counter, and when the counter reaches the
 * list's count the combined result is raised, with succeed true only if all children succeeded. A
 * static Promise.WithResult helper builds a promise that is already completed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Common.Domain.Promises;
namespace Common.Domain.Promises
{
    public class MultiPromise
    {
        public static MultiPromise<T> CreateFrom<T>(IList<IPromise<T>> promises) where T : PromiseResult
        {
            return new MultiPromise<T>(promises, System.Threading.CancellationToken.None);
        }

        public static MultiPromise<T> CreateFrom<T>(IList<IPromise<T>> promises, CancellationToken cancellationToken)
            where T : PromiseResult
        {
            return new MultiPromise<T>(promises, cancellationToken);
        }
    }

    public class MultiPromise<TResult> : Promise<MultiPromiseResult<TResult>> where TResult : PromiseResult
    {
        private readonly ICollection<IPromise<TResult>> _promises;
        private readonly TResult[] _results;
        private int _resultsCount;

        public MultiPromise(IList<IPromise<TResult>> promises, System.Threading.CancellationToken cancellationToken)
            : base(cancellationToken)
        {
            _promises = promises;
            _results = new TResult[promises.Count];

            // An empty list completes immediately with success and a zero-length array, because no
            // child callback would ever reach the counter check.
            if (_promises.IsEmpty())
            {
                RaiseCompleted(new MultiPromiseResult<TResult>(true, _results));
                return;
            }

            for (var i = 0; i < promises.Count; i++)
            {
                // Copying the loop index gives each callback its own position; capturing i
                // directly would hand every callback the final value of i.
                var position = i;
                promises[position].OnCompleted(result => OnPromiseCompleted(position, result));
            }
        }

        public MultiPromise(IList<IPromise<TResult>> promises, IPublicCancellationToken publicCancellationToken)
            : this(promises, publicCancellationToken.SystemThreadingToken)
        {
        }

        private void OnPromiseCompleted(int position, TResult result)
        {
            // Example: three children finishing in the order 2, 0, 1 fill slots 2, 0 and 1 while
            // the counter goes 1, 2, 3. Only the third call raises the result, and Results stays
            // in input order.
            _results[position] = result;
            IncreaseCountAndTryToComplete();
        }

        private void IncreaseCountAndTryToComplete()
        {
            _resultsCount++;
            if (_resultsCount == _promises.Count)
            {
                RaiseCompleted(new MultiPromiseResult<TResult>(_results.All(r => r.Succeed), _results));
            }
        }
    }

    public class MultiPromiseResult<T> : PromiseResult
    {
        public MultiPromiseResult(bool succeed, T[] results) : base(succeed)
        {
            Results = results;
        }

        public T[] Results { get; }
    }
}

namespace Common.Domain.Promises
{
    public static class Promise
    {
        public static Promise<TResult> WithResult<TResult>(TResult result) where TResult : PromiseResult
        {
            return new Promise<TResult>(result);
        }
    }
}
