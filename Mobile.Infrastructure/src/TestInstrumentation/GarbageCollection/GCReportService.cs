using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.TestInstrumentation.GarbageCollection
{
    /// <summary>
    /// Test tool: logs every garbage collection (collection counts per generation and the managed heap
    /// size). Started by being resolved; it lives as long as the process.
    /// </summary>
    [Export(typeof(GCReportService), InstanceKind.Singleton)]
    public class GCReportService
    {
        private static readonly ILogger Logger = LoggerFactory.GetClassLogger(nameof(GCReportService));

        public GCReportService()
        {
            _ = new CollectionSentinel(this);
        }

        private void Report()
        {
            Logger.Info($"GC: gen0 {GC.CollectionCount(0)}, gen1 {GC.CollectionCount(1)}, gen2 {GC.CollectionCount(2)}, heap {GC.GetTotalMemory(false) / 1024} KB");
        }

        /// <summary>
        /// An unreferenced object whose finalizer runs after each collection and puts a new one in its place.
        /// </summary>
        private sealed class CollectionSentinel
        {
            private readonly GCReportService _owner;

            public CollectionSentinel(GCReportService owner) => _owner = owner;

            ~CollectionSentinel()
            {
                if (Environment.HasShutdownStarted)
                    return;

                _owner.Report();
                _ = new CollectionSentinel(_owner);
            }
        }
    }
}
