/*
 * Exposes equity points for a settable ROI period, together with a nullable live flag and the
 * deposit currency. It also reports readiness, raises Updated and is disposable.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.Copy.Roi;

namespace Common.Domain.Copy.Equity {
  public interface IEquityDataSource : IReadyStatusProvider, IDisposable {
    IReadOnlyList<Equity> Equities { get; }
    StrategyRoiPeriod StrategyRoiPeriod { get; set; }
    bool? IsLive { get; }
    string DepositCurrency { get; }

    event Action Updated;
  }
}
