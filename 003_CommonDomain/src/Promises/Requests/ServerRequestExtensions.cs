/*
 * Adds OnComplete to IServerRequest, which runs an action once on the request's next Complete
 * event.
 */
using System;
using Common.Domain.Connection;

namespace Common.Domain.Promises.Requests
{
  public static class ServerRequestExtensions
  {
    public static void OnComplete(this IServerRequest serverRequest,
      Action<OperationResultArgs> action)
    {
      ServerRequestCompleteSubscription.Create(serverRequest, action);
    }
  }
}
