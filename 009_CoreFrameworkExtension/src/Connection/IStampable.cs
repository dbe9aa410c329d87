namespace Core.Framework.Extension.Connection
{
	/// <summary>
	/// An object that carries the stamp (usually the time) it was created with.
	/// </summary>
	public interface IStampable<out T>
	{
		T GetCreationStamp();
	}
}
