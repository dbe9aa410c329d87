using System;

namespace Common.Connection.Connection.Services
{
    /// <summary>
    /// The bytes of one frame that a pipeline message carries; the first Length bytes of Bytes are
    /// the frame. Dispose gives the memory back.
    /// </summary>
    public interface IBuffer : IDisposable
    {
        byte[] Bytes { get; }

        int Length { get; }
    }
}
