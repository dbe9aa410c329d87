/*
 * Creates UnsubscribeTimer instances for any item type. Each one gets the shared timer factory and
 * delay service, so every timer uses the delay the service reports when that timer is built.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Common.Domain.Symbols.Quotes
{
    [Export(InstanceKind.ApplicationLifeCycle, typeof (IUnsubscribeTimerFactory))]
    public class UnsubscribeTimerFactory : IUnsubscribeTimerFactory
    {
        private readonly IUnsubscriptionDelayService _delayService;
        private readonly IPowerConsumingMainThreadTimerFactory _timerFactory;

        public UnsubscribeTimerFactory(IPowerConsumingMainThreadTimerFactory timerFactory, IUnsubscriptionDelayService delayService)
        {
            _timerFactory = timerFactory;
            _delayService = delayService;
        }

        public IUnsubscribeTimer<T> Create<T>(T symbol) => new UnsubscribeTimer<T>(symbol, _timerFactory, _delayService);
    }
}
