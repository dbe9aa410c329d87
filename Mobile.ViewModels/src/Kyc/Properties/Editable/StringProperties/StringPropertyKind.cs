namespace Mobile.ViewModels.Kyc.Properties.Editable.StringProperties
{
    /// <summary>What a profile text field holds, which decides its keyboard and text direction.</summary>
    public enum StringPropertyKind
    {
        Regular,
        Name,
        Email,
        Numeric,
        Password
    }
}
