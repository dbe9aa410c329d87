using Core.Container.Attributes;
using Core.Framework.Extension.Application.Configuration;

namespace Core.Framework.Extension.Extensions
{
	public static class AttributeHandlingModeExtensions
	{
		/// <summary>
		/// The app's containers read the [Export] attributes by reflection when they are built
		/// (ExportedTypesRegistrations), in every build.
		/// </summary>
		public static AttributeHandlingMode RegistrationAttributeHandlingMode(this IShowDevelopmentFeatures buildConfiguration)
		{
			return AttributeHandlingMode.Runtime;
		}
	}
}
