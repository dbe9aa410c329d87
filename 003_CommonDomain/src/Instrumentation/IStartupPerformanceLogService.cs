/*
 * Collects startup performance measures and exposes them in three forms: a full text report,
 * read-only lists by category, and the total measured time. The categories are critical events,
 * container events, bootstrapper events, UI events, hotspots and unfinished measures. Initialize
 * is a separate call from construction, and readiness is reported through IReadyStatusProvider.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Application.Instrumentation.Performance;

namespace Common.Domain.Instrumentation
{
    public interface IStartupPerformanceLogService : IReadyStatusProvider
    {
        string FullReport { get; }

        IReadOnlyList<IPerformanceMeasure> CriticalEvents { get; }

        IReadOnlyList<IPerformanceMeasure> ContainerEvents { get; }

        IReadOnlyList<IPerformanceMeasure> BootstrapperEvents { get; }

        IReadOnlyList<IPerformanceMeasure> UIEvents { get; }

        IReadOnlyList<IPerformanceMeasure> Hotspots { get; }

        IReadOnlyList<IPerformanceMeasure> UnfinishedMeasures { get; }

        TimeSpan TotalMeasuredTime { get; }

        void Initialize();
    }
}
