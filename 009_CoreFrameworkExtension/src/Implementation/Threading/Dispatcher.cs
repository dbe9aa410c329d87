using Core.Container.Attributes;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Core.Framework.Extension.Implementation.Threading;

/// <summary>
/// Runs queued work on its own thread: higher priorities first, equal priorities in the order queued.
/// Work whose token is cancelled before it starts is dropped and its task cancelled. A dispatcher made
/// over a synchronization context runs on that context's thread instead of its own.
/// </summary>
public class Dispatcher : IDispatcher, IDisposable
{
    private readonly PriorityQueue<Action, (int, long)> _queue = new();
    private readonly Thread _thread;
    private readonly SynchronizationContext _context;
    private long _sequence;
    private bool _isDisposed;

    public Dispatcher(string name)
    {
        _thread = new Thread(Run) { Name = name, IsBackground = true };
        _thread.Start();
    }

    /// <summary>
    /// Made on the context's own thread, which becomes the dispatcher's thread.
    /// </summary>
    protected Dispatcher(SynchronizationContext context)
    {
        _context = context ?? throw new InvalidOperationException("The current thread has no synchronization context");
        _thread = Thread.CurrentThread;
    }

    protected int ThreadId => _thread.ManagedThreadId;

    public bool CheckAccess() => Thread.CurrentThread == _thread;

    public Task ExecuteAsync(Action action, DispatcherPriority priority = DispatcherPriority.Normal, IPublicCancellationToken privateCancellationToken = null) =>
        Enqueue(() => { action(); return true; }, priority, privateCancellationToken?.SystemThreadingToken ?? CancellationToken.None);

    public Task ExecuteAsync(Action action, DispatcherPriority priority, CancellationToken cancellationToken) =>
        Enqueue(() => { action(); return true; }, priority, cancellationToken);

    public Task ExecuteAsync(Func<Task> action, DispatcherPriority priority = DispatcherPriority.Normal, IPublicCancellationToken privateCancellationToken = null) =>
        Enqueue(action, priority, privateCancellationToken?.SystemThreadingToken ?? CancellationToken.None).Unwrap();

    public Task<T> ExecuteAsync<T>(Func<T> func, DispatcherPriority priority = DispatcherPriority.Normal, IPublicCancellationToken privateCancellationToken = null) =>
        Enqueue(func, priority, privateCancellationToken?.SystemThreadingToken ?? CancellationToken.None);

    public Task<T> ExecuteAsync<T>(Func<Task<T>> func, DispatcherPriority priority = DispatcherPriority.Normal, IPublicCancellationToken privateCancellationToken = null) =>
        Enqueue(func, priority, privateCancellationToken?.SystemThreadingToken ?? CancellationToken.None).Unwrap();

    public void TryExecuteSyncOrSchedule(Action action, IPublicCancellationToken cancellationToken)
    {
        if (cancellationToken.IsCanceled) return;

        if (CheckAccess()) action();
        else ExecuteAsync(action, DispatcherPriority.Normal, cancellationToken);
    }

    public void Dispose()
    {
        lock (_queue)
        {
            _isDisposed = true;
            Monitor.PulseAll(_queue);
        }
    }

    private Task<T> Enqueue<T>(Func<T> func, DispatcherPriority priority, CancellationToken cancellationToken)
    {
        var completion = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
        void Work()
        {
            if (cancellationToken.IsCancellationRequested)
            {
                completion.TrySetCanceled(cancellationToken);
                return;
            }

            try
            {
                completion.TrySetResult(func());
            }
            catch (Exception exception)
            {
                completion.TrySetException(exception);
            }
        }

        lock (_queue)
        {
            if (_isDisposed) throw new ObjectDisposedException(nameof(Dispatcher));

            _queue.Enqueue(Work, (-(int)priority, _sequence++));
            Monitor.Pulse(_queue);
        }

        // Each post runs the most urgent item queued at that moment.
        _context?.Post(_ => RunNext(), null);
        return completion.Task;
    }

    private void Run()
    {
        SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(this));
        while (true)
        {
            Action work;
            lock (_queue)
            {
                while (_queue.Count == 0 && !_isDisposed) Monitor.Wait(_queue);
                if (_isDisposed) return;
                work = _queue.Dequeue();
            }

            work();
        }
    }

    private void RunNext()
    {
        Action work;
        lock (_queue)
        {
            if (_isDisposed || _queue.Count == 0) return;
            work = _queue.Dequeue();
        }

        work();
    }

    /// <summary>
    /// Sends awaits that resume on the dispatcher's thread back through its queue.
    /// </summary>
    private sealed class DispatcherSynchronizationContext : SynchronizationContext
    {
        private readonly Dispatcher _dispatcher;

        public DispatcherSynchronizationContext(Dispatcher dispatcher) => _dispatcher = dispatcher;

        /// <summary>An await that resumes after the dispatcher was disposed has no thread to run on: it is dropped.</summary>
        public override void Post(SendOrPostCallback d, object state)
        {
            try { _dispatcher.ExecuteAsync(() => d(state)); }
            catch (ObjectDisposedException) { }
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (_dispatcher.CheckAccess()) d(state);
            else _dispatcher.ExecuteAsync(() => d(state)).Wait();
        }
    }
}

/// <summary>
/// The UI thread: made on it, over the synchronization context of its looper.
/// </summary>
public class UIThreadDispatcher : Dispatcher, IUIThreadDispatcher
{
    public UIThreadDispatcher() : base(SynchronizationContext.Current)
    {
        ThreadAssert.UIThreadId = ThreadId;
    }
}

/// <summary>
/// The domain's main thread.
/// </summary>
[Export(InstanceKind.Singleton, typeof(IMainThreadDispatcher))]
public class MainThreadDispatcher : Dispatcher, IMainThreadDispatcher
{
    public MainThreadDispatcher() : base("Main")
    {
        ThreadAssert.MainThreadId = ThreadId;
    }
}
