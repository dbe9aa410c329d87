/*
 * Hides how CancellationTokenSource instances are made behind a single Create method.
 */
using System.Threading;

namespace Common.Domain.Promises
{
    public interface ICancellationTokenSourceFactory
    {
        CancellationTokenSource Create();
    }
}
