/*
 * Supplies one string identifier for the user's machine.
 */
namespace Core.Framework.Extension.Application.Instrumentation
{
	public interface IUserMachineIdProvider
	{
		string Id { get; }
	}
}
