/*
 * Wraps an operation's outcome with an optional response object.
 */
using System;

namespace Common.Domain.Connection
{
    public class OperationResultArgs : IResultWithResponse
    {
        public OperationResultArgs(OperationResult operationResult, object response = null)
        {
            OperationResult = operationResult;
            Response = response;
            // Succeed is true only when the result is Ok, and it is fixed at construction.
            Succeed = OperationResult == OperationResult.Ok;
        }
        
        [Obsolete("Ambiguous. Use Response property instead.")]
        public OperationResult OperationResult { get; }
        public bool Succeed { get; }
        public object Response { get; }
    }
}
