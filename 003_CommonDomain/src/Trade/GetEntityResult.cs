/*
 * Wraps a fetched entity together with the success flag kept by the PromiseResult base.
 */
using Common.Domain.Promises;

namespace Common.Domain.Trade
{
    public class GetEntityResult<T> : PromiseResult
    {
        public GetEntityResult(bool succeed, T entity) : base(succeed)
        {
            Entity = entity;
        }

        public T Entity { get; }
    }
}
