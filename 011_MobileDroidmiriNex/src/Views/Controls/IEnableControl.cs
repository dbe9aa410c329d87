/*
 * Control with a settable enabled state.
 */
namespace Mobile.Droid.miriNex.Views.Controls
{
	public interface IEnableControl
	{
		bool Enabled { get; set; }
	}
}
