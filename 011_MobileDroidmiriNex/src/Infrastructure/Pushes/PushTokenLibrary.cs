using System.Threading.Tasks;
using Android.Gms.Extensions;
using Firebase.Messaging;
using Mobile.Infrastructure.Pushes.Token;

namespace Mobile.Droid.miriNex.Infrastructure.Pushes
{
    /// <summary>
    /// The device tokens of the platform's push service (Firebase messaging).
    /// </summary>
    public class PushTokenLibrary : IPushTokenLibrary
    {
        public async Task<string> GetTokenAsync() => (await FirebaseMessaging.Instance.GetToken())?.ToString();
    }
}
