/*
 * Keeps a value readable in two threads, UI and main. Each thread has its own current value, a
 * plain change event and an event whose delegate, declared below, passes the old and new values.
 */
using System;

namespace Common.Domain.Context {
  public interface IThreadSafeContext<T> {
    T UiThreadValue { get; }
    T MainThreadValue { get; }

    void SetValue(T value);

    event Action ChangedInUiThread;
    event Action ChangedInMainThread;
    event DidChangeValueDelegate<T> DidChangeValueInMainThread;
    event DidChangeValueDelegate<T> DidChangeValueInUIThread;
  }

  public delegate void DidChangeValueDelegate<in T>(T oldValue, T newValue);
}
