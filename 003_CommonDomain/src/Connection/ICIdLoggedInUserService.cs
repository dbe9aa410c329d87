/*
 * Exposes the logged-in CId user profile and signals profile updates.
 */
using Common.Domain.CId.Account;
using System;

namespace Common.Domain.Connection
{
    public interface ICIdLoggedInUserService
    {
        ICIdUserProfile LoggedInUser { get; }
        event Action ProfileUpdated;
    }
}
