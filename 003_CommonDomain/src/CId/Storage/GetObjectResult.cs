/*
 * Wraps the object read from server storage together with the request's success flag and error.
 */
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using JetBrains.Annotations;


namespace Common.Domain.CId.Storage
{
    [PublicAPI]
    public sealed class GetObjectResult<TObject> : ServerResult
    {
        public GetObjectResult(bool succeed, TObject value, Error error)
            : base(succeed, error)
        {
            Value = value;
        }

        public TObject Value { get; }
    }
}
