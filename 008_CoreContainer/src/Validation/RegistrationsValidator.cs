/*
 * Validates attribute registrations across a set of types. The types that carry ExportAttribute
 * are kept, each one is checked on its own by ExportAttributeValidator, and then the whole set is
 * checked so that no service is exported by more than one type or listed twice. A type without the
 * attribute is ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Container.Extensions;

namespace Core.Container.Validation
{
    public static class RegistrationsValidator
    {
        public static void ThrowExceptionIfNotValid(Type[] types)
        {
            var exportedTypes = types
                .Where(t => t.GetCustomAttributes(typeof(ExportAttribute), false).Any()).ToArray();

            foreach (var exportedType in exportedTypes)
            {
                // Runs before the duplicate check, which then relies on each type having exactly
                // one ExportAttribute.
                ExportAttributeValidator.ThrowExceptionIfNotValid(exportedType);
            }

            ThrowExceptionIfServicesAreDuplicated(exportedTypes);
        }

        private static void ThrowExceptionIfServicesAreDuplicated(Type[] exportedTypes)
        {
            var exportAttributes = exportedTypes.Select(GetExportAttribute).ToArray();
            var duplicatedServices = GetDuplicatedServices(exportAttributes);
            if (duplicatedServices.Any())
            {
                // The message lists each extra occurrence, so a service exported three times is
                // named twice.
                throw new NotSupportedException("The following services registered with " +
                                                       nameof(ExportAttribute) +
                                                       " more than once: " +
                                                       duplicatedServices.Select(t => t.Name).JoinToString(", ") +
                                                       Environment.NewLine +
                                                       "For advanced registrations use AssemblyModules instead of attributes");
            }
        }

        private static ExportAttribute GetExportAttribute(Type exportedType)
        {
            return
                (ExportAttribute) exportedType.GetCustomAttributes(typeof(ExportAttribute), false).Single();
        }

        private static Type[] GetDuplicatedServices(ExportAttribute[] exportAttributes)
        {
            // Removing one occurrence of each distinct service leaves only the surplus. For
            // example, services [A, B, A, A] have distinct [A, B], which leaves [A, A]; a service
            // seen once disappears entirely.
            var allServices = exportAttributes.SelectMany(r => r.Services).ToArray();
            var uniqueServices = allServices.Distinct().ToArray();
            var duplicatedServices = allServices.ToList();
            foreach (var uniqueService in uniqueServices)
            {
                duplicatedServices.Remove(uniqueService);
            }

            return duplicatedServices.ToArray();
        }
    }
}
