/*
 * Names the selectable parts of a Fibonacci expansion drawing: points A, B and C, or its frame.
 */
namespace Common.Domain.Drawings.Selection
{
    public enum FibonacciExpansionSelectedShape
    {
        A,
        B,
        C,
        Frame,
    }
}
