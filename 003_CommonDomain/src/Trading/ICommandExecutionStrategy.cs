/*
 * Decides from a count whether a command may execute.
 */
namespace Common.Domain.Trading
{
	public interface ICommandExecutionStrategy
	{
		bool CanExecuteCommand(int count);
	}
}
