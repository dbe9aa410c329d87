namespace Mobile.Infrastructure.Pushes
{
    /// <summary>
    /// Starts push handling (token registration, incoming messages) before the first navigation.
    /// </summary>
    public interface IPushSystemBootstrapper
    {
        void Start();
    }
}
