/*
 * Pairs a success flag with the untyped response object that a request produced.
 */
namespace Common.Domain.Connection {
  public interface IResultWithResponse {
    bool Succeed { get; }
    object Response { get; }
  }
}
