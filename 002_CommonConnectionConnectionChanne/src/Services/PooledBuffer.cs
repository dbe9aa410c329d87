using System;
using System.Buffers;

namespace Common.Connection.Connection.Services
{
    /// <summary>
    /// A buffer rented from the shared array pool; Dispose returns the array once.
    /// </summary>
    public sealed class PooledBuffer : IBuffer
    {
        private byte[] _bytes;

        private PooledBuffer(byte[] bytes, int length)
        {
            _bytes = bytes;
            Length = length;
        }

        public byte[] Bytes => _bytes ?? throw new ObjectDisposedException(nameof(PooledBuffer));

        public int Length { get; }

        /// <summary>Rents an array and copies the bytes into it.</summary>
        public static PooledBuffer Copy(ReadOnlySpan<byte> bytes)
        {
            var array = ArrayPool<byte>.Shared.Rent(bytes.Length);
            bytes.CopyTo(array);
            return new PooledBuffer(array, bytes.Length);
        }

        public void Dispose()
        {
            var bytes = _bytes;
            _bytes = null;
            if (bytes != null)
            {
                ArrayPool<byte>.Shared.Return(bytes);
            }
        }
    }
}
