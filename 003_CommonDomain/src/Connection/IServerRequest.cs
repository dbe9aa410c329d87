/*
 * Handle to a sent request, identified by its client message id; Complete carries the operation
 * result, while Success has no arguments.
 */
using System;

namespace Common.Domain.Connection {
 public interface IServerRequest {
  string ClientMessageId { get; }
  event Action<OperationResultArgs> Complete;
  event Action Success;
 }
}
