/*
 * Receives an Android activity result: the request code used at launch, the result code and the
 * returned intent.
 */
using Android.App;
using Android.Content;

namespace Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling
{
	public interface IActivityResultsHandler
	{
		void OnActivityResult(int requestCode, Result resultCode, Intent data);
	}
}
