/*
 * Registered as a single instance, it maps a position impact to its localized label. The interface
 * method forwards to the static Localize, so the same mapping can be called without a resolved
 * instance. Null maps to the not-available string, and any undefined enum value throws
 * ArgumentOutOfRangeException.
 */
using System;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using static Core.Container.Attributes.InstanceKind;

namespace Common.Domain.Deals
{
    [Export(SingleInstance, typeof(IPositionImpactLocalizationService))]
    public class PositionImpactLocalizationService : IPositionImpactLocalizationService
    {
        string IPositionImpactLocalizationService.Localize(PositionImpact? positionImpact)
        {
            return Localize(positionImpact);
        }

        public static string Localize(PositionImpact? positionImpact)
        {
            return positionImpact switch
            {
                PositionImpact.Opening => MobileStrings.Opening,
                PositionImpact.Closing => MobileStrings.Closing,
                null => MobileStrings.NA,
                _ => throw new ArgumentOutOfRangeException(nameof(positionImpact), positionImpact, null)
            };
        }
    }
}
