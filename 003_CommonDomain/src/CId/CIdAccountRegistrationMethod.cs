namespace Common.Domain.CId
{
    /// <summary>
    /// How a CId account was registered: with e-mail and password, or through a Google or Facebook sign-in.
    /// </summary>
    public enum CIdAccountRegistrationMethod
    {
        Email,
        Google,
        Facebook
    }
}
