/*
 * Holds the signed-in user's profile values, set in the constructor and later replaced wholesale
 * by Update. The ribbon rule from the rules root is kept only when it is explicitly enabled and
 * has a non-blank title; otherwise the property stays null.
 */
using System;
using Common.Domain.CId.Account.InAppRules;

namespace Common.Domain.CId.Account;

public class CIdUserProfile : ICIdUserProfile
{
    public CIdUserProfile(long userId, string email, string nickname, string authToken, bool isEmailConfirmed,
        DateTime registrationDateInUtc, string preferredLanguage, TimeSpan? timezoneShift,
        CIdUserProfileRulesRoot rulesRoot, bool saveAuthToken)
    {
        UserId = userId;
        Email = email;
        Nickname = nickname;
        AuthToken = authToken;
        IsEmailConfirmed = isEmailConfirmed;
        RegistrationDateInUtc = registrationDateInUtc;
        PreferredLanguage = preferredLanguage;
        TimezoneShift = timezoneShift;
        SaveAuthToken = saveAuthToken;
        // Any null link in this chain, or a null Enabled value, leaves the ribbon rule null.
        if (rulesRoot?.Rules?.RibbonRule?.Enabled != null)
        {
            // Example: with Enabled true and Title set to spaces only, no rule is stored; with
            // Enabled true and Title "Offer", the rule is kept.
            if (rulesRoot.Rules.RibbonRule.Enabled.Value && !string.IsNullOrWhiteSpace(rulesRoot.Rules.RibbonRule.Title))
            {
                CIdUserProfileRibbonRule = rulesRoot.Rules?.RibbonRule;
            }
        }
    }

    // this is not part of messages! don't remove
    public CIdUserProfileRibbonRule CIdUserProfileRibbonRule { get; private set; }

    public long UserId { get; }
    public string Email { get; private set; }
    public string Nickname { get; private set; }
    public string AuthToken { get; private set; }
    public bool IsEmailConfirmed { get; private set; }
    public DateTime RegistrationDateInUtc { get; private set; }
    public string PreferredLanguage { get; private set; }
    public TimeSpan? TimezoneShift { get; private set; }
    public bool SaveAuthToken { get; private set; }

    /// <summary>
    /// Copies every field except UserId, so the identity never changes. The ribbon rule copied here
    /// has already passed the constructor's filter. No change event is raised.
    /// </summary>
    public void Update(CIdUserProfile newProfile)
    {
        Email = newProfile.Email;
        Nickname = newProfile.Nickname;
        AuthToken = newProfile.AuthToken;
        IsEmailConfirmed = newProfile.IsEmailConfirmed;
        RegistrationDateInUtc = newProfile.RegistrationDateInUtc;
        PreferredLanguage = newProfile.PreferredLanguage;
        TimezoneShift = newProfile.TimezoneShift;
        CIdUserProfileRibbonRule = newProfile.CIdUserProfileRibbonRule;
        SaveAuthToken = newProfile.SaveAuthToken;
    }
}
