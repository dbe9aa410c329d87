namespace Common.Domain.Drawings
{
	/// <summary>
	/// Marks a drawing that is not placed on the chart yet.
	/// </summary>
	public interface IMainThreadDrawingPrototype
	{
	}
}
