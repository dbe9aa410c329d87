/*
 * Chooses, once at construction, which performance measurer backs every call, then forwards the
 * whole IPerformanceMeasurer surface to it unchanged. The build configuration's ShowTestTools flag
 * selects PerformanceMeasurer when true and DummyPerformanceMeasurer otherwise. No member adds
 * logic of its own, so timing, nesting and stop behaviour are entirely those of the chosen
 * implementation.
 */
using System;
using System.Collections.Generic;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Common.Domain.Application.Configuration;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.TestInstrumentation
{
    public sealed class PerformanceMeasurerProvider : IPerformanceMeasurer
    {
        /// <summary>
        /// Set only in the constructor and never replaced, so the choice made there holds for the
        /// lifetime of this instance.
        /// </summary>
        private readonly IPerformanceMeasurer _implementation;

        public PerformanceMeasurerProvider(Common.Domain.Application.Configuration.IBuildConfiguration buildConfiguration)
        {
            // The cast requires the configuration object to also implement
            // IShowDevelopmentFeatures, or it throws InvalidCastException. A null configuration
            // passes the cast but fails on the property access with NullReferenceException.
            if (((IShowDevelopmentFeatures)buildConfiguration).ShowTestTools)
            {
                _implementation = new PerformanceMeasurer();
            }
            else
            {
                _implementation = new DummyPerformanceMeasurer();
            }
        }

        /// <summary>
        /// Read through on every access, so the value reflects the wrapped measurer's current state
        /// rather than a snapshot.
        /// </summary>
        public double TotalMeasuredTimeInSeconds => _implementation.TotalMeasuredTimeInSeconds;

        public IReadOnlyList<IPerformanceMeasure> GetRootMeasures()
        {
            return _implementation.GetRootMeasures();
        }

        public void Start()
        {
            _implementation.Start();
        }

        /// <summary>
        /// Callers going through this class get the optional argument defaults declared here. They
        /// are then passed on explicitly, so the wrapped implementation's own defaults never apply.
        /// </summary>
        public IDisposable Measure(string name,
            PerformanceEventLevel level = PerformanceEventLevel.Standard,
            PerformanceEventKind kind = PerformanceEventKind.SynchronousWork)
        {
            return _implementation.Measure(name, level, kind);
        }

        public void Measure(Action action,
            string name = null,
            PerformanceEventLevel level = PerformanceEventLevel.Standard,
            PerformanceEventKind kind = PerformanceEventKind.SynchronousWork)
        {
            _implementation.Measure(action, name, level, kind);
        }

        public void Measure<T>(Action<T> action,
            T parameter,
            string name = null,
            PerformanceEventLevel level = PerformanceEventLevel.Standard,
            PerformanceEventKind kind = PerformanceEventKind.SynchronousWork)
        {
            _implementation.Measure(action, parameter, name, level, kind);
        }

        public T Measure<T>(Func<T> func,
            string name = null,
            PerformanceEventLevel level = PerformanceEventLevel.Standard,
            PerformanceEventKind kind = PerformanceEventKind.SynchronousWork)
        {
            return _implementation.Measure(func, name, level, kind);
        }

        public void StopWindowShown()
        {
            _implementation.StopWindowShown();
        }

        public void StopActivated()
        {
            _implementation.StopActivated();
        }

        public void StopToCollectMeasuring()
        {
            _implementation.StopToCollectMeasuring();
        }

        public void RemoveCurrentMeasure(IPerformanceMeasure measure)
        {
            _implementation.RemoveCurrentMeasure(measure);
        }

        public bool StopCurrentWithName(string name)
        {
            return _implementation.StopCurrentWithName(name);
        }
    }
}
