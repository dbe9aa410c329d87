namespace Mobile.Infrastructure.Application
{
    /// <summary>The installed app's version name.</summary>
    public interface IApplicationVersionProvider
    {
        string Version { get; }
    }
}
