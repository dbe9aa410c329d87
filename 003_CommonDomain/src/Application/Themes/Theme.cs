/*
 * Two themes; as the first member, Light is the enum's default value.
 */
namespace Common.Domain.Application.Themes
{
	public enum Theme
	{
		Light,

		Dark
	}
}
