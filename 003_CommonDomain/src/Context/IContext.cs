/*
 * Holds a settable value of T with a RuntimeId and a ValueChanged event for observers.
 */
using System;

namespace Common.Domain.Context {
  public interface IContext<T> {
    T Value { get; set; }
    long RuntimeId { get; }

    event Action ValueChanged;
  }
}
