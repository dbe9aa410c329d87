using System;
using System.Threading;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Application.Startup.Main;

namespace Mobile.Droid.Infrastructure.Bootstrapper
{
    /// <summary>
    /// On Android the main initialization runs on the app's main (logic) thread, so the UI thread
    /// goes on to create the first activity meanwhile.
    /// </summary>
    public class DroidMainBootstrapperInitializationStrategy : IMainBootstrapperInitializationStrategy
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidMainBootstrapperInitializationStrategy));
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        public DroidMainBootstrapperInitializationStrategy(IMainThreadDispatcher mainThreadDispatcher)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
        }

        public async void Initialize(Action initializeMain)
        {
            try
            {
                await _mainThreadDispatcher.ExecuteAsync(initializeMain, DispatcherPriority.Highest, CancellationToken.None);
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Main initialization failed");
            }
        }
    }
}
