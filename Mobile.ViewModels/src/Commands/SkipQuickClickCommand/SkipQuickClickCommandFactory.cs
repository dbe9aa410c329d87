/*
 * Creates skip-quick-click wrappers; each call returns a new wrapper around the given command and
 * interval.
 */
using System;
using Core.Binding.Core;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Commands.SkipQuickClickCommand
{
    [Export(typeof(ISkipQuickClickCommandFactory))]
    public class SkipQuickClickCommandFactory : ISkipQuickClickCommandFactory
    {
        public IMobileCommand Create(IMobileCommand command, TimeSpan minimalInterval)
        {
            return new SkipQuickClickCommand(command, minimalInterval);
        }
    }
}
