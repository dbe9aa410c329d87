namespace Mobile.Infrastructure.Application.States
{
    /// <summary>
    /// Active while one of the app's activities is visible.
    /// </summary>
    public interface IForegroundApplicationState : IApplicationState
    {
    }
}
