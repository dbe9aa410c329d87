// Stand-in for Mono.Android's Java.Lang.Thread: sleeping blocks the calling thread.
namespace Java.Lang
{
	public class Thread : Object
	{
		public static void Sleep(long millis) => System.Threading.Thread.Sleep(System.TimeSpan.FromMilliseconds(millis));
	}
}
