/*
 * Throws when the build handles registration attributes at runtime and any type in the assemblies
 * of the three AssemblyModule types carries ExportAttribute. The exception names the first such
 * type found. Other handling modes skip the reflection scan entirely.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Common.Domain.Application.Configuration;

namespace Mobile.Droid.miriNex.Infrastructure.Container
{
	public static class DroidExportAttributesAssertionService
	{
		public static void AssertIfNeeded()
		{
			if (DroidBuildConfiguration.Instance.RegistrationAttributeHandlingMode() != AttributeHandlingMode.Runtime)
			{
				return;
			}

			Type[] attributesInUse = new[]
			{
				typeof(AssemblyModule),
				typeof(Mobile.Droid.Infrastructure.AssemblyModule),
				typeof(Mobile.Droid.ViewModels.AssemblyModule)
			}.SelectMany(t => t.Assembly.GetTypes()).ToArray().Where(t => t.HasAttribute<ExportAttribute>()).ToArray();
			if (attributesInUse.Any())
			{
				throw new NotSupportedException(
					$"{nameof(ExportAttribute)} is used for {attributesInUse[0].Name}. " +
					$"{nameof(ExportAttribute)}s cannot be used in platform-specific projects and Mobile.Views");
			}
		}
	}
}
