/*
 * Shares a bitmap image asynchronously.
 */
using System.Threading.Tasks;
using Android.Graphics;

namespace Mobile.Droid.miriNex.Services.Sharing
{
	public interface IDroidImageSharingService
	{
		Task ShareImage(Bitmap imageToShare);
	}
}
