/*
 * Runs code once a provider becomes ready, tests readiness, or fails fast with an exception when
 * the provider is not ready.
 */
using System;
using System.Threading;
using Common.Domain.Application.Ready;

namespace Common.Domain.Extensions
{
    public static class ReadyStatusProviderExtensions
    {
        public static void InvokeOnceWhenReady(this IReadyStatusProvider readyStatusProvider, Action action, CancellationToken cancellationToken)
        {
            if (readyStatusProvider.IsReady)
            {
                action();
                return;
            }

            // Declared before Handler so the local function can capture it; it stays default until
            // Register returns.
            CancellationTokenRegistration registration = default;
            void Handler()
            {
                // Unsubscribing before calling action means only the first IsReadyChanged raised
                // after subscribing triggers it.
                readyStatusProvider.IsReadyChanged -= Handler;
                registration.Dispose();

                action();
            }

            readyStatusProvider.IsReadyChanged += Handler;
            // Cancelling detaches the handler so action never runs. If the token is already
            // cancelled, Register runs this callback immediately.
            registration = cancellationToken.Register(() =>
            {
                readyStatusProvider.IsReadyChanged -= Handler;
                registration.Dispose();
            });
        }

        public static bool IsNotReady(this IReadyStatusProvider readyStatusProvider)
        {
            return !readyStatusProvider.IsReady;
        }
        
        public static void ThrowInvalidOperationExceptionIfNotReady(this IReadyStatusProvider readyStatusProvider, string providerName)
        {
            if (readyStatusProvider.IsReady)
            {
                return;
            }

            throw new InvalidOperationException(providerName + " is not Ready");
        }
    }
}
