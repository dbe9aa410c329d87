using System;
using System.Diagnostics.CodeAnalysis;

namespace Common.Domain.ReferenceCounter
{
    /// <summary>
    /// Read and write access to reference counted value.
    /// The instance must be disposed to release the value.
    /// </summary>
    public interface IRW<out TValue> : IDisposable
    {
        TValue Value { get; }
    }
}
