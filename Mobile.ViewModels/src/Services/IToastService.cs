namespace Mobile.ViewModels.Services
{
    /// <summary>
    /// Short messages over the screen.
    /// </summary>
    public interface IToastService
    {
    }
}
