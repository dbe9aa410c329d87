// Stand-in for the identity hub server: what a run of the app can read of the hub's state.
using System.Linq;

namespace CIdHub
{
    public sealed partial class HubServer
    {
        /// <summary>The e-mails of the users who hold an auth token: signed in, and not signed out since.</summary>
        public string[] SignedIn()
        {
            lock (_lock)
                return _authTokens.Values.Select(u => u.Email).Distinct().ToArray();
        }
    }
}
