// Stand-in for AndroidX Lifecycle's ProcessLifecycleOwner: the lifecycle of the app's process as a whole.
namespace AndroidX.Lifecycle
{
	public class ProcessLifecycleOwner : Java.Lang.Object
	{
	}
}
