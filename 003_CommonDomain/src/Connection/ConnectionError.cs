/*
 * Error subtype that marks connection failures, keyed only by an error code.
 */
namespace Common.Domain.Connection
{
    public class ConnectionError : Error
    {
        public ConnectionError(string errorCode) : base(errorCode)
        {
        }
    }
}
