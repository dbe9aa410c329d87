/*
 * Checks that a type marked with ExportAttribute can be registered from that attribute alone. The
 * checks run in a fixed order: at most one attribute, then the feature key, then the listed
 * services, then the shape of the type. The first failure throws with the type's name in the
 * message. Errors in the data throw InvalidDataException, and features that attribute registration
 * does not support throw NotSupportedException.
 */
using System;
using System.IO;
using System.Linq;
using Core.Container.Attributes;

namespace Core.Container.Validation
{
    public static class ExportAttributeValidator
    {
        public static void ThrowExceptionIfNotValid(Type typeWithExportAttribute)
        {
            var type = typeWithExportAttribute;
            var typeName = type.Name;
            var exportAttributes = type.GetCustomAttributes(typeof(ExportAttribute), false);
            if (exportAttributes.Length > 1)
            {
                throw new InvalidDataException(typeName + " has more than 1 [Export] attribute");
            }

            // Single throws if the type has no ExportAttribute, so callers must pass only types
            // that carry one. RegistrationsValidator filters for this.
            var exportAttribute = (ExportAttribute) exportAttributes.Single();
            ValidateFeatureKey(exportAttribute.FeatureKey, typeName);
            ValidateServices(exportAttribute.Services, type);
            ValidateExportedType(type);
        }

        private static void ValidateExportedType(Type exportedType)
        {
            if (exportedType.IsAbstract)
            {
                throw new InvalidDataException("Type " + exportedType.Name + " cannot be exported because it is abstract");
            }

            // A closed generic type is rejected as well as an open one, because IsGenericType is
            // true for both.
            if (exportedType.IsGenericType)
            {
                throw new NotSupportedException("Type " + exportedType.Name +
                                                " cannot be exported because generic types are not supported in attribute registrations");
            }

            if (exportedType.IsNested)
            {
                throw new NotSupportedException("Type " + exportedType.Name + " cannot be exported because it is Nested");
            }

            if (!exportedType.IsPublic)
            {
                throw new NotSupportedException("Type " + exportedType.Name + " cannot be exported because it is not Public");
            }
        }

        private static void ValidateServices(Type[] services, Type type)
        {
            if (services.Length == 0)
            {
                throw new InvalidDataException("Type " + type.Name + " must provide at least one service (interface)");
            }

            foreach (var service in services)
            {
                // Each service must be assignable from the exported type, which means the type
                // implements or derives from it.
                if (!service.IsAssignableFrom(type))
                {
                    throw new InvalidDataException("Type " + type.Name + " cannot export " + service.Name);
                }

                if (service.IsGenericTypeDefinition)
                {
                    throw new NotSupportedException("Type " + service.Name +
                                                    " cannot be used as Service. Open generic types are not supported in attribute registrations");
                }
            }
        }

        private static void ValidateFeatureKey(string featureKey, string typeName)
        {
            // Null means no feature key and is accepted. An empty string is refused so that no-key
            // has one form.
            if (featureKey == null)
            {
                return;
            }

            if (featureKey == "")
            {
                throw new InvalidDataException("Type " + typeName + " has empty FeatureKey, use null instead");
            }

            // Only the space character is rejected; other whitespace passes this check.
            if (featureKey.Contains(" "))
            {
                throw new InvalidDataException("Type " + typeName + " has a space in FeatureKey \"" + featureKey + "\"");
            }
        }
    }
}
