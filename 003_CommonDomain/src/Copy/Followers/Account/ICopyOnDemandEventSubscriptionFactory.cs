/*
 * Creates a disposable subscription from a subscribe request object and an unsubscribe request
 * object, each of any type.
 */
using System;
using Common.Domain.Connection;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Copy.Followers.Account {
  public interface ICopyOnDemandEventSubscriptionFactory {
    IDisposable Create<TSubscribeRequest, TUnsubscribeRequest>(TSubscribeRequest subscribeRequest,
      TUnsubscribeRequest unsubscribeRequest);
  }
}
