/*
 * Exposes a single call that inflates content on demand.
 */
namespace Mobile.Droid.miriNex.Views.Controls
{
	public interface IInflateOnDemand
	{
		void InflateOnDemand();
	}
}
