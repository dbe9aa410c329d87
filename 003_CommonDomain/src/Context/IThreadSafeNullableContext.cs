/*
 * A reference-type form of the two-thread context; it has the plain change events but no
 * old-and-new value events.
 */
using System;

namespace Common.Domain.Context {
  public interface IThreadSafeNullableContext<T> where T: class {
    T UiThreadValue { get; }
    T MainThreadValue { get; }

    void SetValue(T value);

    event Action ChangedInUiThread;
    event Action ChangedInMainThread;
  }
}
