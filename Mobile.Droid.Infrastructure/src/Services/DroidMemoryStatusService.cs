/*
 * Reports memory in whole megabytes by integer division, which truncates. For example, 1,572,864
 * bytes (1.5 MB) reports as 1.
 */
using System;
using System.Diagnostics;
using Core.Framework.Extension.Application.Instrumentation.Performance;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Memory figures of the app's process and of the device, in whole megabytes.
    /// </summary>
    public class DroidMemoryStatusService : IMemoryStatusService
    {
        private const long BytesInMegabyte = 1024 * 1024;

        public long GetTotalUsedMemoryInMegabytes()
        {
            using var process = Process.GetCurrentProcess();
            return process.WorkingSet64 / BytesInMegabyte;
        }

        /// <summary>
        /// Passing false does not wait for a garbage collection, so the figure can still count
        /// objects that are already unreachable.
        /// </summary>
        public long GetManagedUsedMemoryInMegabytes() => GC.GetTotalMemory(false) / BytesInMegabyte;

        public long GetTotalDeviceMemoryInMegabytes() => GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / BytesInMegabyte;
    }
}
