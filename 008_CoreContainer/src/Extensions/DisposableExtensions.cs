/*
 * Disposes any object that implements IDisposable and does nothing for other objects or null.
 */
namespace Core.Container.Extensions
{
    internal static class DisposableExtensions
    {
        public static void DisposeIfDisposable(this object disposable)
        {
            (disposable as System.IDisposable)?.Dispose();
        }
    }
}
