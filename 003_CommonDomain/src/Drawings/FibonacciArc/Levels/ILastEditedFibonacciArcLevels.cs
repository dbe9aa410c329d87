using Common.Domain.Drawings.Levels;

namespace Common.Domain.Drawings.FibonacciArc.Levels
{
	/// <summary>
	/// Last edited Fibonacci arc levels; adds no members, only its type.
	/// </summary>
	public interface ILastEditedFibonacciArcLevels : ILastEditedLevels
	{
	}
}
