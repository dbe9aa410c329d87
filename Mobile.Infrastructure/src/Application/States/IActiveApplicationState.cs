namespace Mobile.Infrastructure.Application.States
{
    /// <summary>
    /// Active while the app is in the foreground and for a grace period after it leaves it.
    /// </summary>
    public interface IActiveApplicationState : IApplicationState
    {
    }
}
