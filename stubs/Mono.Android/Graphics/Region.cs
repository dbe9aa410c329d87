// Stand-in for Mono.Android's Android.Graphics.Region: only the clip operations the app names.
namespace Android.Graphics
{
	public class Region : Java.Lang.Object
	{
		public enum Op { Difference, Intersect, Union, Xor, ReverseDifference, Replace }
	}
}
