/*
 * Singleton factory that returns a new, independent CancellationTokenSource on every Create call.
 */
using System.Threading;
using Core.Container.Attributes;

namespace Common.Domain.Promises
{
    [Export(InstanceKind.Singleton, typeof(ICancellationTokenSourceFactory))]
    public class CancellationTokenSourceFactory : ICancellationTokenSourceFactory
    {
        public CancellationTokenSource Create()
        {
            return new CancellationTokenSource();
        }
    }
}
