/*
 * Adds no members; it gives Fibonacci levels a type of their own to register and request.
 */
using Common.Domain.Drawings.Levels;


namespace Common.Domain.Drawings.FibonacciRetracement.Levels
{
    public interface ILastEditedFibonacciLevels : ILastEditedLevels
    {
    }
}
