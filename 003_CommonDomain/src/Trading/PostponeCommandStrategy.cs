/*
 * Allows another command only while fewer than 100 are counted as executing; a count of 100 or
 * more makes CanExecuteCommand return false.
 */
using Core.Container.Attributes;

namespace Common.Domain.Trading
{
    [Export(typeof(ICommandExecutionStrategy))]
    public class PostponeCommandStrategy : ICommandExecutionStrategy
    {
        private const int AmountOfSimultaneouslyExecutingCommands = 100;

        public bool CanExecuteCommand(int count) => count < AmountOfSimultaneouslyExecutingCommands;
    }
}
