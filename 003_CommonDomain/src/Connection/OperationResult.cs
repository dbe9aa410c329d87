/*
 * Outcomes of a server operation; Ok is the default zero value and the other members name kinds of
 * failure.
 */
namespace Common.Domain.Connection {
 public enum OperationResult {
  Ok,
  UnknownError,
  ConnectionError,
  AuthenticationFailed,
  NotEnoughRights,
  Timeout
 }
}
