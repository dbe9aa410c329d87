using System;
using Core.Framework.Extension.Performance;

namespace Mobile.Droid.miriNex.Views
{
    /// <summary>
    /// Sections of view work that the performance test tools time, measured through the system trace.
    /// </summary>
    public static class TestToolsPerformanceLog
    {
        public static IDisposable Measure(string sectionName)
        {
            return SystemTrace.Measure(() => sectionName);
        }
    }
}
