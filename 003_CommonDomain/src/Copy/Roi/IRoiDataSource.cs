/*
 * Exposes ROI points and a PeriodRoi, with a write-only period setter, a nullable live flag,
 * readiness, an Updated event and disposal.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Ready;

namespace Common.Domain.Copy.Roi {
  public interface IRoiDataSource : IReadyStatusProvider, IDisposable {
    IReadOnlyList<Roi> Rois { get; }
    Roi PeriodRoi { get; }

    StrategyRoiPeriod StrategyRoiPeriod { set; }

    event Action Updated;

    bool? IsLive { get; }
  }
}
