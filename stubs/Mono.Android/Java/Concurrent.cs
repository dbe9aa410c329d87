// Stand-in for Mono.Android's Java.Util.Concurrent.IExecutor.
namespace Java.Util.Concurrent
{
	public interface IExecutor : Android.Runtime.IJavaObject { void Execute(Java.Lang.IRunnable command); }
}
