/*
 * Supplies the time span a caller waits between reconnection attempts.
 */
using System;

namespace Common.Domain.Connection {
  public interface IReconnectionDelayProvider {
    TimeSpan GetDelayBetweenAttempts();
  }
}
