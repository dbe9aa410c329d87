/*
 * Holds the current position as a context value, with separate events for position updates and
 * recalculations; it is disposable.
 */
using System;
using Common.Domain.Trading.Positions;

namespace Common.Domain.Context {
  public interface IPositionContext : IContext<IPosition>, IDisposable {
    event Action PositionUpdated;
    event Action PositionRecalculated;
  }
}
