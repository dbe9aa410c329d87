// Stand-in for Mono.Android's Java.Net exceptions.
namespace Java.Net
{
	public class SocketException : Java.IO.IOException { public SocketException(string message) : base(message) { } }
	public class UnknownHostException : Java.IO.IOException { public UnknownHostException(string message) : base(message) { } }
}
