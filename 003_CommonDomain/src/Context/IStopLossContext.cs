/*
 * Extends the protection context with three stop loss options (trailing, trigger method and
 * guaranteed), each with its own change event, and builds an IStopLoss from the current settings.
 */
using System;
using Common.Domain.Protection;
using Common.Domain.Trading.Protection;

namespace Common.Domain.Context {
  public interface IStopLossContext : IProtectionContext {
    bool IsTrailing { get; set; }
    OrderTriggerMethod TriggerMethod { get; set; }
    bool IsGuaranteed { get; set; }

    event Action IsTrailingChanged;
    event Action TriggerMethodChanged;
    event Action IsGuaranteedChanged;

    IStopLoss CreateProtection();
  }
}
