namespace Common.Domain.Drawings
{
	/// <summary>
	/// Keeps the last-edited drawing parameters in step with the drawings' settings; resolved only to start it.
	/// </summary>
	public interface ILastEditedDrawingParametersMonitor
	{
	}
}
