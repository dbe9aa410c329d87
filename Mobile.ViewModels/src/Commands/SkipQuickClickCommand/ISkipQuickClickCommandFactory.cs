using System;
using Core.Binding.Core;

namespace Mobile.ViewModels.Commands.SkipQuickClickCommand
{
    /// <summary>
    /// Wraps a command so that a click coming too soon after the last one (a double tap) does nothing.
    /// </summary>
    public interface ISkipQuickClickCommandFactory
    {
        /// <summary>The wrapper; dispose it when done, it listens to <paramref name="command"/>.</summary>
        IMobileCommand Create(IMobileCommand command, TimeSpan minimalInterval);
    }
}
