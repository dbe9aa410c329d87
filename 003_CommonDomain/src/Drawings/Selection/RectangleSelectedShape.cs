/*
 * Names the selectable handles of a rectangle drawing: A to D, their counterparts A1 to D1, O, and
 * the frame.
 */
namespace Common.Domain.Drawings.Selection
{
    public enum RectangleSelectedShape
    {
        A,
        A1,
        B,
        B1,
        C,
        C1,
        D,
        D1,
        O,
        Frame,
    }
}
