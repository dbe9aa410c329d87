/*
 * Holds an order expiry setting: an enabled flag, a settable expiry time, a read-only nullable UTC
 * form of that time, and a change event for each setting; it is disposable.
 */
using System;

namespace Common.Domain.Context {
  public interface IOrderExpiryContext : IDisposable {
    bool IsEnabled { get; set; }
    DateTime ExpiryDateTime { get; set; }
    DateTime? UtcExpiryDateTime { get; }

    event Action IsEnabledChanged;
    event Action ExpiryDateTimeChanged;
  }
}
