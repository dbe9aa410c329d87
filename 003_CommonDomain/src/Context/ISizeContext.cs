/*
 * Has the same shape as IContext for a Size value, but is declared on its own rather than derived
 * from IContext.
 */
using System;
using Common.Domain.Sizes;

namespace Common.Domain.Context {
  public interface ISizeContext {
    Size Value { get; set; }
    long RuntimeId { get; }
    event Action ValueChanged;
  }
}
