using Android.Content;

namespace Mobile.Droid.miriNex.Services
{
    /// <summary>
    /// Reads what the app was launched with: a link to open (a VIEW intent's data), or content that
    /// another app shares with it (a SEND intent's stream).
    /// </summary>
    public static class HandleIntentService
    {
        public sealed class HandleIntentResult
        {
            public HandleIntentResult(string launchUri)
            {
                LaunchUri = launchUri;
            }

            /// <summary>
            /// Null when the intent names no link.
            /// </summary>
            public string LaunchUri { get; }
        }

        public static HandleIntentResult HandleIntent(Intent intent)
        {
            var launchUri = intent?.Action == Intent.ActionView ? intent.Data?.ToString() : null;
            return new HandleIntentResult(launchUri);
        }

        /// <summary>
        /// The shared content's URI, or null when the intent shares nothing.
        /// </summary>
        public static string HandleIntentActionSend(Intent intent)
        {
            if (intent?.Action != Intent.ActionSend)
            {
                return null;
            }

            return (intent.GetParcelableExtra(Intent.ExtraStream) as Android.Net.Uri)?.ToString();
        }
    }
}
