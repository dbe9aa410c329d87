using Core.Container.Attributes;
using Mobile.Infrastructure.Pushes.Token;

namespace Mobile.Infrastructure.Pushes
{
    /// <summary>
    /// Starts push handling at the main phase: the device's push token is read and kept up to date (incoming messages
    /// reach the root container's push receiver through the platform's messaging service).
    /// </summary>
    [Export(typeof(IPushSystemBootstrapper))]
    public class PushSystemBootstrapper : IPushSystemBootstrapper
    {
        private readonly IPushTokenSource _pushTokenSource;

        public PushSystemBootstrapper(IPushTokenSource pushTokenSource)
        {
            _pushTokenSource = pushTokenSource;
        }

        public void Start() => _pushTokenSource.Start();
    }
}
