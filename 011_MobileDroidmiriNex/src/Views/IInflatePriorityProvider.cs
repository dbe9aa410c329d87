/*
 * Holds a settable inflation priority for a view.
 */
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Views
{
	public interface IInflatePriorityProvider
	{
		InflatePriority InflatePriority { get; set; }
	}
}
