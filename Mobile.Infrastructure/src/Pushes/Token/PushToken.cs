using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Pushes.Token
{
    /// <summary>
    /// The platform push service's library: the device's current push token.
    /// </summary>
    public interface IPushTokenLibrary
    {
        /// <summary>
        /// The token the push service holds for this device; fails when the service cannot be reached.
        /// </summary>
        Task<string> GetTokenAsync();
    }

    /// <summary>
    /// Where the app takes the device's push token from: read from the library at start and again whenever the push
    /// service issues a new one.
    /// </summary>
    public interface IPushTokenSource
    {
        string Token { get; }
        event Action TokenChanged;
        void Start();
    }

    public class PushTokenSource : IPushTokenSource
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PushTokenSource));
        private readonly IPushTokenLibrary _pushTokenLibrary;
        private readonly PushTokenRefreshEventSource _pushTokenRefreshEventSource;
        private bool _isStarted;

        public PushTokenSource(IPushTokenLibrary pushTokenLibrary, PushTokenRefreshEventSource pushTokenRefreshEventSource)
        {
            _pushTokenLibrary = pushTokenLibrary;
            _pushTokenRefreshEventSource = pushTokenRefreshEventSource;
        }

        public string Token { get; private set; }

        public event Action TokenChanged;

        public void Start()
        {
            if (_isStarted)
                return;

            _isStarted = true;
            _pushTokenRefreshEventSource.TokenRefreshed += ReadToken;
            ReadToken();
        }

        /// <summary>
        /// A failed read keeps the token known so far; listeners hear only of a token that differs from it.
        /// </summary>
        private async void ReadToken()
        {
            try
            {
                var token = await _pushTokenLibrary.GetTokenAsync();
                if (token == Token)
                    return;

                Token = token;
                TokenChanged?.Invoke();
            }
            catch (Exception exception)
            {
                _logger.Warn(exception, "Could not read the push token");
            }
        }
    }

    /// <summary>
    /// Tells its listeners that the push service has issued a new device token.
    /// </summary>
    public class PushTokenRefreshEventSource
    {
        public event Action TokenRefreshed;

        public void OnTokenRefresh() => TokenRefreshed?.Invoke();
    }
}
