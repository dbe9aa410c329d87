using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Threading;

namespace Core.Framework.Extension.Extensions
{
    /// <summary>
    /// Raises events through their handler field; a null handler (no subscriber) does nothing.
    /// </summary>
    public static class EventExtensions
    {
        public static void Raise(this Action handler) => handler?.Invoke();

        public static void Raise<T>(this Action<T> handler, T parameter) => handler?.Invoke(parameter);

        public static void Raise<T1, T2>(this Action<T1, T2> handler, T1 parameter1, T2 parameter2) => handler?.Invoke(parameter1, parameter2);

        /// <summary>
        /// Without a sender the handlers get null.
        /// </summary>
        public static void Raise(this EventHandler handler) => handler?.Invoke(null, EventArgs.Empty);

        public static void Raise(this EventHandler handler, object sender) => handler?.Invoke(sender, EventArgs.Empty);

        public static void Raise<T>(this EventHandler<T> handler, object sender, T args) => handler?.Invoke(sender, args);

        /// <summary>
        /// Raises on the main thread; the task completes when the handlers have run.
        /// </summary>
        public static Task RaiseInMainThread<T>(this Action<T> handler, T parameter, IMainThreadDispatcher mainThreadDispatcher) =>
            handler == null ? Task.CompletedTask : mainThreadDispatcher.ExecuteAsync(() => handler.Invoke(parameter));
    }
}
