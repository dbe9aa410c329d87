using System;
using Common.Domain.Traders;

namespace Common.Domain.Context {
  /// <summary>
  /// Holds the trade side of a protection and follows its changes until disposed.
  /// </summary>
  public interface ITradeSideContext : IContext<TradeSide>, IDisposable {
  }
}
