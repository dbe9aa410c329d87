/*
 * Opens an Android trace section on Start and closes it when the returned object is disposed, so
 * callers wrap the traced work in a using block. Android trace sections nest, so on one thread
 * they must end in the reverse order of starting.
 */
using System;
using Core.Framework.Extension.Performance;

namespace Mobile.Droid.miriNex.Services.Trace
{
    /// <summary>
    /// Traced sections go to Android's system trace (visible in the system profiler).
    /// </summary>
    public class DroidSystemTrace : ISystemTrace
    {
        public IDisposable Start(string sectionName)
        {
            Android.OS.Trace.BeginSection(sectionName);
            return new Section();
        }

        private sealed class Section : IDisposable
        {
            private bool _isEnded;

            public void Dispose()
            {
                // A second Dispose does nothing; otherwise it would call EndSection again and
                // close whatever section encloses this one.
                if (_isEnded)
                {
                    return;
                }

                _isEnded = true;
                Android.OS.Trace.EndSection();
            }
        }
    }
}
