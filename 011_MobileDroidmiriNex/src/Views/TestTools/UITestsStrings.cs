/*
 * Label prefixes for bytes sent, bytes received and total megabytes used.
 */
namespace Mobile.Droid.miriNex.Views.TestTools
{
	public static class UITestsStrings
	{
		public const string BytesSent = "Bytes Sent: ";
		public const string BytesReceived = "Bytes Received: ";
		public const string TotalMbUsed = "Total MB used: ";
	}
}
