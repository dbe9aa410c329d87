/*
 * Names the part of a beam drawing that is selected: its start, middle, end or frame.
 */
namespace Common.Domain.Drawings.Selection
{
    public enum BeamSelectedShape
    {
        Start,
        Middle,
        End,
        Frame,
    }
}
