namespace Common.Domain.CId.Authentication;

/// <summary>
/// How the user signed in to cId.
/// </summary>
public enum CIdAuthMethod
{
    Regular,
    Facebook,
    Google,
    Apple,
    OAuth,
}
