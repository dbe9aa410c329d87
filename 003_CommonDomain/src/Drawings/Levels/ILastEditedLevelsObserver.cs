namespace Common.Domain.Drawings.Levels
{
	/// <summary>
	/// Saves the levels of edited drawings as the defaults of their kind; resolved only to start it.
	/// </summary>
	public interface ILastEditedLevelsObserver
	{
	}
}
