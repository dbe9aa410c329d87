using System;
using System.Threading.Tasks;
using Common.Domain.CId.ThirdPartyAuthentication;
using Core.Framework.Extension.Threading;

namespace Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google
{
    /// <summary>
    /// One Google sign-in: shows the account chooser and completes with the account's token or the error.
    /// </summary>
    public interface IGoogleTokenReceiver : IDisposable
    {
        Task<RequestExternalTokenResult> Task { get; }
    }

    public interface IGoogleTokenReceiverFactory
    {
        IGoogleTokenReceiver Create();
    }

    /// <summary>
    /// Each request runs one receiver on the UI thread (it starts the sign-in activity) and releases it once it completes.
    /// </summary>
    public class GoogleTokenProvider : IGoogleTokenProvider
    {
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly IGoogleTokenReceiverFactory _googleTokenReceiverFactory;

        public GoogleTokenProvider(IUIThreadDispatcher uiThreadDispatcher, IGoogleTokenReceiverFactory googleTokenReceiverFactory)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
            _googleTokenReceiverFactory = googleTokenReceiverFactory;
        }

        public Task<RequestExternalTokenResult> RequestToken() =>
            _uiThreadDispatcher.ExecuteAsync(async () =>
            {
                using var receiver = _googleTokenReceiverFactory.Create();
                return await receiver.Task;
            });
    }
}
