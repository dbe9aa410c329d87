namespace Mobile.ViewModels.Services.Navigation
{
    /// <summary>The second icon of a menu item, after its title (none when null).</summary>
    public enum MenuAdditionalIconType
    {
        /// <summary>The item leads to an account that is not verified yet (an arrow to go on).</summary>
        NonVerified
    }
}
