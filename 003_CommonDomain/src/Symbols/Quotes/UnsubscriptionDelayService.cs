/*
 * Supplies a fixed five-second delay, read by each UnsubscribeTimer when it is created.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.Quotes
{
    [Export(InstanceKind.ApplicationLifeCycle, typeof (IUnsubscriptionDelayService))]
    public class UnsubscriptionDelayService : IUnsubscriptionDelayService
    {
        public TimeSpan Delay => 5.Seconds();
    }
}
