/*
 * Supplies a text description of the operating system the program runs on.
 */
namespace Core.Framework.Extension.Application.Instrumentation
{
	public interface IOperationSystemInfoProvider
	{
		string OperationSystemInfo { get; }
	}
}
