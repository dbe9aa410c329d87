/*
 * Names the selectable parts of a pitchfork drawing: handles A, B, C and D, or its frame.
 */
namespace Common.Domain.Drawings.Selection
{
    public enum PitchforkSelectedShape
    {
        A,
        B,
        C,
        D,
        Frame,
    }
}
