/*
 * File payload with a name and raw bytes that reports whether its data exceeds a fixed size limit.
 */
using System;
using JetBrains.Annotations;

namespace Common.Domain.Services.Files
{
    public class File : IFile
    {
        public File(string name, byte[] data)
        {
            Name = name;
            Data = data;
        }

        /// <summary>
        /// 10 * 1024^2 = 10,485,760 bytes.
        /// </summary>
        public int MaxFileSizeInBytes { get; } = (int)(10 * Math.Pow(1024, 2));// 10 Mb

        public bool IsMaxFileSizeExceeded => Data.Length > MaxFileSizeInBytes;

        public string Name { get; }

        [NotNull]
        public byte[] Data { get; }
    }
}
