using Common.Domain.Drawings.Levels;

namespace Common.Domain.Drawings.FibonacciExpansion.Levels
{
	/// <summary>
	/// Last edited Fibonacci expansion levels; adds no members, only its type.
	/// </summary>
	public interface ILastEditedFibonacciExpansionLevels : ILastEditedLevels
	{
	}
}
