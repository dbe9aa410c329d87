using System;
using System.Collections.Generic;
using Firebase.Messaging;
using Mobile.Infrastructure.Pushes.Messages;

namespace Mobile.Droid.miriNex.Infrastructure.Pushes
{
    /// <summary>
    /// The app's receiver of push messages; one instance, resolvable by its own type for the Firebase service.
    /// It hands each message's data on to its listeners.
    /// </summary>
    public class PushReceiver : IPushReceiver
    {
        public event Action<IDictionary<string, string>> MessageReceived;

        public void OnMessageReceived(RemoteMessage message) => MessageReceived?.Invoke(message.Data);
    }
}
