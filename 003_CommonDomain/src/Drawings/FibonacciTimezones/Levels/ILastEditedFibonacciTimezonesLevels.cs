using Common.Domain.Drawings.Levels;

namespace Common.Domain.Drawings.FibonacciTimezones.Levels
{
	/// <summary>
	/// Last edited Fibonacci timezones levels; adds no members, only its type.
	/// </summary>
	public interface ILastEditedFibonacciTimezonesLevels : ILastEditedLevels
	{
	}
}
