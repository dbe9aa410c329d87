/*
 * Names the selectable parts of a triangle drawing: points A, B and C, or its frame.
 */
namespace Common.Domain.Drawings.Selection
{
    public enum TriangleSelectedShape
    {
        A,
        B,
        C,
        Frame,
    }
}
