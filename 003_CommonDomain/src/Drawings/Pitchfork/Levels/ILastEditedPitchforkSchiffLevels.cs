using Common.Domain.Drawings.Levels;

namespace Common.Domain.Drawings.Pitchfork.Levels
{
	/// <summary>
	/// Last edited Schiff pitchfork levels; adds no members, only its type.
	/// </summary>
	public interface ILastEditedPitchforkSchiffLevels : ILastEditedLevels
	{
	}
}
