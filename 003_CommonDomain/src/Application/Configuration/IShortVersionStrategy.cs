/*
 * Turns a full version string into a shorter form; the rule is left to each implementation.
 */
namespace Common.Domain.Application.Configuration
{
	public interface IShortVersionStrategy
	{
		string GetShortVersion(string version);
	}
}
