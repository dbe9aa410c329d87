/*
 * Three item kinds; Channel, as the first member, is the enum default.
 */
namespace Common.Domain.Autochartist
{
	public enum AutochartistType
	{
		Channel,

		Fibonacci,

		KeyLevel
	}
}
