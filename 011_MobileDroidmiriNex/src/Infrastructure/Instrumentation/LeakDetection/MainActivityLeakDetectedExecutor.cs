/*
 * Java executor that runs each submitted command synchronously on the calling thread, with no
 * queuing or thread switch.
 */
using System;
using Mobile.Infrastructure.Threading;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation.LeakDetection;

public class MainActivityLeakDetectedExecutor : Java.Lang.Object, Java.Util.Concurrent.IExecutor
{
    public void Execute(Java.Lang.IRunnable command)
    {
        command.Run();
    }
}
