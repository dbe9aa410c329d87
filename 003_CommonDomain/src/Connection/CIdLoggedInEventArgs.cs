/*
 * Event data for a CId login: the user's profile, the method used, and whether the account was
 * newly created.
 */
using Common.Domain.CId.Account;

namespace Common.Domain.Connection
{
    public class CIdLoggedInEventArgs
    {
        public CIdLoggedInEventArgs(ICIdUserProfile userProfile, CIdLoginMethod loginMethod, bool isNewlyCreated)
        {
            UserProfile = userProfile;
            LoginMethod = loginMethod;
            IsNewlyCreated = isNewlyCreated;
        }

        public ICIdUserProfile UserProfile { get; }
        public CIdLoginMethod LoginMethod { get; }
        public bool IsNewlyCreated { get; }
    }
}
