/*
 * Flags telling whether test tools and development features should be shown.
 */
namespace Core.Framework.Extension.Application.Configuration
{
	public interface IShowDevelopmentFeatures
	{
		bool ShowTestTools    { get; }
		bool ShowDevelopmentFeatures    { get; }
	}
}
