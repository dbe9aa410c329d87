using System.Collections.Generic;

namespace Mobile.Infrastructure.Conversion
{
    /// <summary>
    /// Receives the parameters of a Branch deep-link session once the app's container is initialized.
    /// </summary>
    public interface IBranchParametersListener
    {
        void OnBranchParametersReceived(Dictionary<string, object> parameters);
    }
}
