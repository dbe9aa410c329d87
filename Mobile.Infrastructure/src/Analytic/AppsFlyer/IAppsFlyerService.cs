using System.Collections.Generic;

namespace Mobile.Infrastructure.Analytic.AppsFlyer
{
    /// <summary>
    /// Starts AppsFlyer attribution when the build uses it.
    /// </summary>
    public interface IAppsFlyerService
    {
        void InitializeIfNeeded();
    }

    /// <summary>
    /// The device's AppsFlyer id; null when AppsFlyer is not the attribution system.
    /// </summary>
    public interface IAppsFlyerIdProvider
    {
        string Get();
    }

    /// <summary>
    /// Receives the install's conversion (attribution) parameters, values as text.
    /// </summary>
    public interface IAppsFlyerParametersListener
    {
        void OnAppsFlyerParametersReceived(Dictionary<string, string> parameters);
    }
}
