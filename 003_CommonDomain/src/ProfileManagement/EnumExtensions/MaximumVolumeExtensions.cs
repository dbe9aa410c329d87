/*
 * Maps the three MaximumVolume tiers, 10K, 13K and 30K euro, to their MobileStrings labels.
 * Anything else throws ArgumentOutOfRangeException with the rejected value.
 */
using Common.Domain.ProfileManagement.Enums;
using Mobile.LocalizedStrings;
using System;

namespace Common.Domain.ProfileManagement.EnumExtensions
{
    public static class MaximumVolumeExtensions
    {
        public static string ToText(this MaximumVolume maximumVolume)
        {
            switch (maximumVolume)
            {
                case MaximumVolume.Euro10K:
                    return MobileStrings.ProfileManagement_Euro10K;
                case MaximumVolume.Euro13K:
                    return MobileStrings.ProfileManagement_Euro13K;
                case MaximumVolume.Euro30K:
                    return MobileStrings.ProfileManagement_Euro30K;
                default:
                    throw new ArgumentOutOfRangeException("maximumVolume", maximumVolume, null);
            }
        }
    }
}
