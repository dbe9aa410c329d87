namespace Mobile.Infrastructure.Analytic.CustomInAppEvents
{
    /// <summary>
    /// Takes the dynamic link the app was opened with, for the in-app events that report it.
    /// </summary>
    public interface IFirebaseDynamicLinksSetter
    {
        string Link { set; }
    }
}
