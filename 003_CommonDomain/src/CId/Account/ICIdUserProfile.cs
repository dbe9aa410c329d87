/*
 * Read-only profile data of the signed-in user, including the auth token and whether it should be
 * saved; the timezone shift may be absent.
 */
using System;

namespace Common.Domain.CId.Account;

/// <summary>The signed-in cId user's profile, read-only.</summary>
public interface ICIdUserProfile
{
    long UserId { get; }
    string Email { get; }
    string Nickname { get; }
    string AuthToken { get; }
    bool IsEmailConfirmed { get; }
    DateTime RegistrationDateInUtc { get; }
    string PreferredLanguage { get; }
    TimeSpan? TimezoneShift { get; }
    bool SaveAuthToken { get; }
}
