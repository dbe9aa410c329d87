/*
 * Sends an untyped request object and returns an IServerRequest handle for following its outcome.
 */
namespace Common.Domain.Connection {
  public interface IRequestSender {
    IServerRequest SendRequest(object request);
  }
}
