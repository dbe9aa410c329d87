namespace Common.Domain.CId.Configurations;

/// <summary>The pages of the partner web site that the invite app shows.</summary>
public enum UrlType
{
    Partners,
    Settings,
    AffiliateSignupAndBalance,
}
