/*
 * Maps each pitchfork variant to the drawing type that identifies it among chart drawings.
 */
using System;
using Common.Domain.Drawings;
using Common.Domain.Drawings.Pitchfork;

namespace Common.Domain.Extensions
{
    public static class PitchforkTypeExtensions
    {
        public static DrawingType ToDrawingType(this PitchforkType pitchforkType)
        {
            switch (pitchforkType)
            {
                case PitchforkType.Andrews:
                    return DrawingType.PitchforkAndrews;
                case PitchforkType.Schiff:
                    return DrawingType.PitchforkSchiff;
                case PitchforkType.ModifiedSchiff:
                    return DrawingType.PitchforkModifiedSchiff;
                // Unknown variants throw, passing the offending value so the exception reports it.
                default:
                    throw new ArgumentOutOfRangeException(nameof(pitchforkType), pitchforkType, null);
            }
        }
    }
}
