namespace Mobile.Droid.miriNex.Infrastructure.Network
{
	/// <summary>
	/// The device's connectivity for the main thread.
	/// </summary>
	public interface IConnectivityMainThreadValueSource
	{
	}

	public class DroidConnectivityValueSource : IConnectivityMainThreadValueSource
	{
	}
}
