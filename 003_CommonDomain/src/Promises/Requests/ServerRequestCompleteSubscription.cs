/*
 * One-shot handler for a server request's Complete event. Create subscribes, and the first
 * completion unsubscribes before invoking the action, so the action runs at most once.
 */
using System;
using Common.Domain.Connection;

namespace Common.Domain.Promises.Requests
{
  internal class ServerRequestCompleteSubscription
  {
    private readonly Action<OperationResultArgs> _action;
    private readonly IServerRequest _serverRequest;

    private ServerRequestCompleteSubscription(IServerRequest serverRequest,
      Action<OperationResultArgs> action)
    {
      _serverRequest = serverRequest;
      _action = action;
      _serverRequest.Complete += OnComplete;
    }

    private void OnComplete(OperationResultArgs args)
    {
      _serverRequest.Complete -= OnComplete;
      _action(args);
    }

    public static void Create(IServerRequest serverRequest,
      Action<OperationResultArgs> action)
    {
      // The instance is not kept. The Complete event's delegate holds it until the first
      // completion.
      _ = new ServerRequestCompleteSubscription(serverRequest, action);
    }
  }
}
