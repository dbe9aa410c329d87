/*
 * A server result that also carries the raw, untyped response object, so callers cast it to the
 * response type they expect.
 */
using JetBrains.Annotations;


namespace Common.Domain.Connection.Promises
{
    [PublicAPI]
    public class PromiseResultWithResponse : ServerResult, IResultWithResponse
    {
        public PromiseResultWithResponse(bool succeed, object response, Error error)
            : base(succeed, error)
        {
            Response = response;
        }

        [CanBeNull]
        public object Response { get; }
    }
}
